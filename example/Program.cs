// The example: starts the game at its first scene, then reads typed moves from standard input,
// one a line, plays each as the engine's event system would, runs a frame and shows the board.
using System;
using renveNia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Load("Front page");
        Show();
        string move;
        while ((move = Console.ReadLine()) != null)
        {
            if (!Play(move.Trim()))
            {
                Console.WriteLine("Can't read the move: " + move);
                continue;
            }
            Engine.RunFrame();
            Show();
        }
    }

    /// <summary>
    /// Plays `tap`, `drag SLOT CARD NAME` or `fight` in the current scene; false, with nothing
    /// done, for a move that can't be read there.
    /// </summary>
    public static bool Play(string move)
    {
        GameObject menus = GameObject.Find("Menus");
        if (move == "tap" && menus)
        {
            menus.GetComponent<Menus>().OnPointerDown(new PointerEventData());
            return true;
        }
        GameManager manager = GameObject.Find("GameManager")?.GetComponent<GameManager>();
        if (move == "fight" && manager)
        {
            manager.Fight();
            return true;
        }
        string[] words = move.Split(' ', 3);
        if (words[0] != "drag" || !manager || words.Length < 3 || !int.TryParse(words[1], out int slot) || slot < 0 || slot > 7)
        {
            return false;
        }
        foreach (Transform inHand in GameObject.Find("Hand").transform)
        {
            Card card = inHand.GetComponent<Card>();
            if (card._cardData.cardName == words[2] && !card.GetIsLocked())
            {
                Drag(card.gameObject, manager._gameFlowData.GetCurrentTerrainSlot()[slot]);
                return true;
            }
        }
        return false;
    }

    /// <summary>The events of a drag from the hand onto a slot, in the event system's order.</summary>
    private static void Drag(GameObject card, GameObject slot)
    {
        CardsControl control = card.GetComponent<CardsControl>();
        Vector3 from = card.transform.position;
        Vector3 to = slot.transform.position;
        PointerEventData pointer = new PointerEventData { pointerDrag = card, delta = new Vector2(to.x - from.x, to.y - from.y) };
        control.OnPointerDown(pointer);
        control.OnBeginDrag(pointer);
        control.OnDrag(pointer);
        control.OnPointerUp(pointer);
        slot.GetComponent<CardsSlot>().OnDrop(pointer);
        control.OnEndDrag(pointer);
    }

    private static void Show()
    {
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        GameManager manager = GameObject.Find("GameManager")?.GetComponent<GameManager>();
        if (!manager)
        {
            return;
        }
        GameFlowData flow = manager._gameFlowData;
        Console.WriteLine("Objective: " + manager.objectiveText.text);
        foreach (GameObject slot in flow.GetCurrentTerrainSlot())
        {
            Card card = slot.GetComponent<CardsSlot>().GetCardOnMe();
            string shown = card ? card._cardData.cardName + (card.GetIsFlipped() ? ", face down" : ", face up") : "empty";
            Console.WriteLine("  slot " + slot.GetComponent<CardsSlot>().positionOnTerrain + ": " + shown);
        }
        Console.WriteLine("Mana: " + flow.getCurrentMana() + ", alert: " + flow.getAlert());
    }
}
