// The engine's part (the Unity engine is not here): builds each scene's objects as loading that
// scene would, with the prefabs and assets that the editor would hold. Art and sound are blank.
using System.Collections.Generic;
using System.Reflection;
using renveNia;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// A static constructor runs before the first call into Scenes, so Build is subscribed once and
    /// in time for the first load; loading a scene again rebuilds it without adding a second
    /// handler.
    /// </summary>
    static Scenes()
    {
        SceneManager.sceneLoaded += Build;
    }

    /// <summary>Loads a scene as the engine does at launch: it is built and its first frame runs.</summary>
    public static void Load(string sceneName)
    {
        // LoadScene only records the name; RunFrame then destroys the old scene's root objects,
        // calls Build and runs Start and Update, so the scene is in play when Load returns.
        SceneManager.LoadScene(sceneName);
        Engine.RunFrame();
    }

    private static void Build(Scene scene)
    {
        // Any other name, such as Victory Screen, gets no objects: only the active scene's name
        // changes.
        if (scene.name == "Front page" || scene.name == "TEXT TUTORIAL")
        {
            new GameObject("Menus").AddComponent<Menus>();
        }
        if (scene.name == "BattleGround")
        {
            BuildBattleGround();
        }
    }

    private static void BuildBattleGround()
    {
        // Canvas and its Hand child are found by name when a puzzle is dealt, and Program and
        // Board look through Hand's children for cards.
        Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
        // A test sets this to 2 and expects a drag delta of (10, 4) to move a card by (5, 2).
        canvas.scaleFactor = 1;
        Child(canvas.gameObject, "Hand");
        Text objective = Child(canvas.gameObject, "Objective").AddComponent<Text>();

        GameFlowData flow = ScriptableObject.CreateInstance<GameFlowData>();
        // One inactive terrain prefab serves both puzzles; each deal instantiates a fresh, active
        // copy under Canvas.
        GameObject terrain = Terrain();
        flow.puzzles = new List<PuzzleData>
        {
            Puzzle("Deal 1 damage", 1, terrain,
                CardPrefab(flow, "FOCUS", "Flips every card to its right.", "Gain 2 mana."),
                CardPrefab(flow, "GOOD OLD PISTOL", "Flips every card, itself too.", "Pay 1 mana: deal 1 damage.")),
            Puzzle("Deal 4 damage", 4, terrain,
                CardPrefab(flow, "DIVERSION", "Flips itself.", "Gain 2 mana."),
                CardPrefab(flow, "TINY EXPLOSIVE", "Flips itself.", "Pay 2 mana: deal 2 damage."),
                CardPrefab(flow, "ACROBATICS", "Flips every card, itself too.", "The card to its right plays its placement effect and flips."),
                CardPrefab(flow, "ALL OVER AGAIN", "None.", "Plays the turn again from the first slot, then flips itself.")),
        };

        // Build runs inside RunFrame ahead of its Start pass, so both fields are set before
        // GameManager.Start uses the flow.
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager._gameFlowData = flow;
        manager.objectiveText = objective;
    }

    private static PuzzleData Puzzle(string objective, int damageToWin, GameObject terrain, params GameObject[] cards)
    {
        PuzzleData puzzle = ScriptableObject.CreateInstance<PuzzleData>();
        puzzle.objectiveMessage = objective;
        puzzle.damageToWin = damageToWin;
        puzzle.terrain = terrain;
        puzzle.cards = new List<GameObject>(cards);
        return puzzle;
    }

    /// <summary>The terrain prefab: eight slots, positionOnTerrain 0 to 7, side by side.</summary>
    private static GameObject Terrain()
    {
        GameObject terrain = Prefab("Terrain");
        for (int i = 0; i <= 7; i++)
        {
            GameObject slot = Child(terrain, "Slot " + i);
            // Slots sit 100 apart on x, e.g. slot 3 at (300, 200, 0); Program.Drag takes slot
            // minus card position as the drag delta.
            slot.transform.position = new Vector3(100 * i, 200, 0);
            slot.AddComponent<CardsSlot>().positionOnTerrain = i;
        }
        return terrain;
    }

    /// <summary>A card prefab with what Card and CardsControl look up, and its CardData.</summary>
    public static GameObject CardPrefab(GameFlowData flow, string cardName, string placementText, string battleText)
    {
        CardData data = ScriptableObject.CreateInstance<CardData>();
        data.cardName = cardName;
        data.onPlacementEffectDescription = placementText;
        data.onBattleEffectDescription = battleText;
        data.CardImage = new Sprite();

        // While the prefab is inactive, AddComponent sends no Awake and RunFrame skips its
        // scripts; only dealt copies wake and run.
        GameObject card = Prefab(cardName);
        card.AddComponent<CanvasGroup>();
        card.AddComponent<Animator>();
        card.AddComponent<AudioSource>();
        // Each clip is a separate object, so a test comparing the played list by reference can
        // tell the five apart.
        GameAudio gameAudio = card.AddComponent<GameAudio>();
        gameAudio.place = new AudioClip();
        gameAudio.flip = new AudioClip();
        gameAudio.hit = new AudioClip();
        gameAudio.mana = new AudioClip();
        gameAudio.alert = new AudioClip();
        Card script = card.AddComponent<Card>();
        script._cardData = data;
        script._gameFlowData = flow;
        // Set as the inspector would set the private serialized field: 10 percent larger when held.
        typeof(CardsControl).GetField("percentageSizeIncrease", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(card.AddComponent<CardsControl>(), 10f);

        // Child order matters: tests read CardImage, the panel and Back as children 0 to 2, and
        // the panel's texts as Name, Battle effect, Placement effect; Back starts hidden so a
        // dealt card shows its face.
        Child(card, "CardImage").AddComponent<Image>();
        GameObject panel = Child(card, "CardEffectImagePanel");
        Child(panel, "Name").AddComponent<Text>();
        Child(panel, "Battle effect").AddComponent<Text>();
        Child(panel, "Placement effect").AddComponent<Text>();
        GameObject back = Child(card, "Back");
        back.AddComponent<Image>();
        back.SetActive(false);
        return card;
    }

    /// <summary>Prefabs stay out of play until they are instantiated.</summary>
    private static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // SetParent appends, so children keep creation order and the terrain's slots list as 0 to
        // 7.
        child.transform.SetParent(parent.transform);
        return child;
    }
}
