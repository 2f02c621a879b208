/*
 * Drives the game through the example's scenes and moves and checks each result. Each test loads a
 * scene through Scenes.Load or Board, then acts with Program.Play, direct handler calls or
 * Engine.RunFrame. It reads the board, the flow's mana, alert and damage, the animator's
 * parameters and the audio source's played list. Tests share the static object list and scene
 * state, so each one starts by loading a scene, and that load destroys the previous test's root
 * objects.
 */
using renveNia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the design.</summary>
public class JobTests
{
    [Fact]
    public void Menus_TapMovesOneSceneAtATime()
    {
        Scenes.Load("Front page");
        // The scene change shows only after RunFrame, because LoadScene waits for the next frame;
        // the new menu scene builds its own Menus, which the second tap finds.
        Assert.True(Program.Play("tap"));
        Engine.RunFrame();
        Assert.Equal("TEXT TUTORIAL", SceneManager.GetActiveScene().name);
        Assert.True(Program.Play("tap"));
        Engine.RunFrame();
        Assert.Equal("BattleGround", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Start_DealsPuzzleZeroAndShowsItsObjective()
    {
        GameFlowData flow = Board.Battle();

        Assert.Equal(0, flow.GetCurrentIndex());
        Assert.Equal(8, flow.GetCurrentTerrainSlot().Count);
        // Slots are grandchildren of Canvas: Canvas holds the terrain copy, which holds the slots.
        Assert.Equal(GameObject.Find("Canvas").transform, flow.GetCurrentTerrainSlot()[0].transform.parent.parent);
        Assert.NotNull(Board.InHand("FOCUS"));
        Assert.NotNull(Board.InHand("GOOD OLD PISTOL"));
        // The objective text is filled by GameManager.Update during the load's frame.
        Assert.Equal("Deal 1 damage", GameObject.Find("Objective").GetComponent<Text>().text);
    }

    [Fact]
    public void Card_ShowsItsDataAndTakesCostAndDamageFromItsName()
    {
        GameFlowData flow = Board.Battle();
        Card pistol = Board.InHand("GOOD OLD PISTOL");
        Transform panel = pistol.transform.Find("CardEffectImagePanel");

        Assert.Equal("GOOD OLD PISTOL", panel.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(pistol._cardData.onBattleEffectDescription, panel.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(pistol._cardData.onPlacementEffectDescription, panel.GetChild(2).GetComponent<Text>().text);
        Assert.Same(pistol._cardData.CardImage, pistol.transform.Find("CardImage").GetComponent<Image>().sprite);

        // Starting from 3 mana, the pistol is expected to cost 1 and deal 1; Deal later gives
        // cards empty texts and still expects effects, so they follow the card's name.
        flow.addMana(3);
        pistol.BattleEffect();
        Assert.Equal(2, flow.getCurrentMana());
        Assert.Equal(1, Board.Damage(flow));
    }

    [Fact]
    public void Hand_PressEnlargesAndRaisesTheCard_DragMovesItByTheScaledDelta_LockedItStays()
    {
        // FOCUS is dealt first, at index 0 of six; pressing it is expected to move it to index 5,
        // the last.
        Board.Deal("FOCUS", "DIVERSION", "DIVERSION", "DIVERSION", "DIVERSION", "DIVERSION");
        GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor = 2;
        Card focus = Board.InHand("FOCUS");
        CardsControl control = focus.GetComponent<CardsControl>();
        RectTransform rect = focus.GetComponent<RectTransform>();
        Vector3 size = rect.localScale;
        Vector2 start = rect.anchoredPosition;
        PointerEventData pointer = new PointerEventData { pointerDrag = focus.gameObject, delta = new Vector2(10, 4) };

        control.OnPointerDown(pointer);
        // 1.1 is 1 plus the 10 percent that CardPrefab sets.
        Assert.Equal(size * 1.1f, rect.localScale);
        Assert.Same(focus.transform, GameObject.Find("Hand").transform.GetChild(5));
        control.OnPointerUp(pointer);
        Assert.Equal(size, rect.localScale);

        control.OnBeginDrag(pointer);
        Assert.False(focus.GetComponent<CanvasGroup>().blocksRaycasts);
        control.OnDrag(pointer);
        Assert.Equal(start + new Vector2(5, 2), rect.anchoredPosition);
        control.OnEndDrag(pointer);
        Assert.True(focus.GetComponent<CanvasGroup>().blocksRaycasts);

        // A locked card is expected to ignore press and drag: no resize, raycasts still blocked,
        // position still the earlier (5, 2) offset.
        focus.SetIsLocked(true);
        control.OnPointerDown(pointer);
        control.OnBeginDrag(pointer);
        control.OnDrag(pointer);
        Assert.Equal(size, rect.localScale);
        Assert.True(focus.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Equal(start + new Vector2(5, 2), rect.anchoredPosition);
    }

    [Fact]
    public void Drop_SeatsTheCardWithItsSoundEffectLockAndSlotPosition()
    {
        GameFlowData flow = Board.Battle();
        Card pistol = Board.InHand("GOOD OLD PISTOL");
        CardsSlot slot = Board.Slot(flow, 1);

        // A drop with pointerDrag set is enough to seat the card; no drag events are sent first.
        slot.OnDrop(new PointerEventData { pointerDrag = pistol.gameObject });

        Assert.Same(pistol, slot.GetCardOnMe());
        Assert.Equal(1, pistol.getPosition());
        Assert.Equal(new[] { pistol.GetComponent<GameAudio>().place }, pistol.GetComponent<AudioSource>().played);
        // The pistol's placement flips every card, itself too, so it ends face down, yet only the
        // place clip is expected.
        Assert.True(pistol.GetIsFlipped());
        Assert.True(pistol.GetIsLocked());
        Assert.Equal(slot.transform.position, pistol.transform.position);
    }

    [Fact]
    public void PlacementEffects_FlipNeighboursOneSideOrAll_LaserBeamDamages()
    {
        GameFlowData flow = Board.Deal("DIVERSION", "DIVERSION", "DIVERSION", "BACKFLIP", "FOCUS", "ACROBATICS", "LASER BEAM");
        // Seat skips placement effects, so these three start face up at slots 0, 2 and 5.
        Card left = Board.Seat(flow, 0, "DIVERSION");
        Card right = Board.Seat(flow, 2, "DIVERSION");
        Card far = Board.Seat(flow, 5, "DIVERSION");

        // BACKFLIP at 1 is expected to flip its neighbours at 0 and 2 only; FOCUS at 4 then flips
        // 5; ACROBATICS at 6 flips everything including itself back.
        Program.Play("drag 1 BACKFLIP");
        Assert.Equal(new[] { true, true, false }, new[] { left.GetIsFlipped(), right.GetIsFlipped(), far.GetIsFlipped() });

        Program.Play("drag 4 FOCUS");
        Assert.Equal(new[] { true, true, true }, new[] { left.GetIsFlipped(), right.GetIsFlipped(), far.GetIsFlipped() });

        Program.Play("drag 6 ACROBATICS");
        Assert.Equal(new[] { false, false, false }, new[] { left.GetIsFlipped(), right.GetIsFlipped(), far.GetIsFlipped() });
        Assert.True(Board.Slot(flow, 6).GetCardOnMe().GetIsFlipped());

        Program.Play("drag 7 LASER BEAM");
        Assert.Equal(1, Board.Damage(flow));
    }

    [Fact]
    public void Fight_ResolvesTheBattleEffectsInSlotOrder()
    {
        GameFlowData flow = Board.Battle();
        Program.Play("drag 1 GOOD OLD PISTOL");
        Program.Play("drag 0 FOCUS");

        // Trace: the pistol flips itself face down, then FOCUS at 0 flips it face up; the turn
        // gives 2 mana, the pistol pays 1 and deals 1. startTurn is called without CheckGame, so
        // the damage is not reset.
        flow.puzzles[0].startTurn(0);

        Assert.Equal(1, flow.getCurrentMana());
        Assert.Equal(1, Board.Damage(flow));
    }

    [Fact]
    public void Result_LossRestartsWinDealsTheNextPuzzleFinalWinLoadsVictory()
    {
        GameFlowData flow = Board.Battle();
        // FOCUS alone gives mana but no damage, so the loss restarts puzzle 0 with an empty board
        // and 0 mana.
        PlayThenRunAFrame("drag 0 FOCUS", "fight");
        Assert.Equal(0, flow.GetCurrentIndex());
        Assert.Null(Board.Slot(flow, 0).GetCardOnMe());
        Assert.Equal(0, flow.getCurrentMana());

        PlayThenRunAFrame("drag 1 GOOD OLD PISTOL", "drag 0 FOCUS", "fight");
        // A win moves to puzzle 1 with mana, alert and damage at 0 and its four cards in hand.
        Assert.Equal(1, flow.GetCurrentIndex());
        Assert.Equal(new[] { 0, 0, 0 }, new[] { flow.getCurrentMana(), flow.getAlert(), Board.Damage(flow) });
        Assert.Equal("Deal 4 damage", GameObject.Find("Objective").GetComponent<Text>().text);
        Assert.Equal(4, GameObject.Find("Hand").transform.childCount);

        // Too little damage restarts the puzzle, and what the lost attempt dealt does not count.
        PlayThenRunAFrame("drag 0 DIVERSION", "drag 1 TINY EXPLOSIVE", "drag 2 ACROBATICS", "fight");
        // Trace: DIVERSION and TINY EXPLOSIVE flip themselves down, ACROBATICS flips them up and
        // itself down; the turn gives 2 mana and 2 damage, short of 4.
        Assert.Equal(new[] { 1, 0 }, new[] { flow.GetCurrentIndex(), Board.Damage(flow) });

        // ALL OVER AGAIN at 3 sets progress back to 0 and flips itself, so slots 0 and 1 play
        // twice for 4 damage; winning the last puzzle loads Victory Screen.
        PlayThenRunAFrame("drag 0 DIVERSION", "drag 1 TINY EXPLOSIVE", "drag 2 ACROBATICS", "drag 3 ALL OVER AGAIN", "fight");
        Assert.Equal("Victory Screen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Flip_TogglesAndFiresItsTrigger_AnimationHandlersSetWhatTheyName()
    {
        Board.Battle();
        Card focus = Board.InHand("FOCUS");
        Animator animator = focus.GetComponent<Animator>();
        CardsControl control = focus.GetComponent<CardsControl>();

        focus.flip();
        Assert.True(focus.GetIsFlipped());
        // The stub's Animator keeps a trigger true once set, so the test can read it.
        Assert.True(animator.GetBool("flipTrigger"));
        focus.flip();
        Assert.False(focus.GetIsFlipped());
        Assert.True(animator.GetBool("flipTriggerReverse"));

        focus.changeCardSpriteToBack();
        // Indices 0 to 2 are CardImage, the effect panel and Back, in CardPrefab's order.
        Assert.Equal(new[] { false, false, true }, new[] { Active(focus, 0), Active(focus, 1), Active(focus, 2) });
        Assert.True(animator.GetBool("faceDown"));
        focus.changeCardSpriteToFace();
        Assert.Equal(new[] { true, true, false }, new[] { Active(focus, 0), Active(focus, 1), Active(focus, 2) });
        Assert.False(animator.GetBool("faceDown"));

        control.changeCardSprite();
        Assert.True(animator.GetBool("flip"));
        control.setFlipToFalse();
        Assert.False(animator.GetBool("flip"));
        animator.SetBool("flipReverse", true);
        control.setFlipReverseToFalse();
        Assert.False(animator.GetBool("flipReverse"));
        animator.SetBool("EffectActivation", true);
        focus.ResetAnimatorSizeUp();
        Assert.False(animator.GetBool("EffectActivation"));
    }

    [Fact]
    public void Sounds_GameAudioPlaysEachOfItsClips()
    {
        Board.Battle();
        GameAudio gameAudio = Board.InHand("FOCUS").GetComponent<GameAudio>();

        gameAudio.playPlace();
        gameAudio.playFlip();
        gameAudio.playHit();
        gameAudio.playMana();
        gameAudio.playAlert();

        // The played list is compared in call order, so any swapped clip fails.
        Assert.Equal(new[] { gameAudio.place, gameAudio.flip, gameAudio.hit, gameAudio.mana, gameAudio.alert },
            gameAudio.GetComponent<AudioSource>().played);
    }

    private static void PlayThenRunAFrame(params string[] moves)
    {
        foreach (string move in moves)
        {
            // Every move must be readable; the frame after them applies any scene load and runs
            // Update.
            Assert.True(Program.Play(move));
        }
        Engine.RunFrame();
    }

    private static bool Active(Card card, int child)
    {
        return card.transform.GetChild(child).gameObject.activeInHierarchy;
    }
}
