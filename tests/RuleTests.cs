/*
 * Tests the card rules by dealing named cards through the Board helper, seating them in numbered
 * slots, and then either running a turn with puzzles[0].startTurn(0) or playing text commands
 * through Program.Play. The outcome is read back as damage, mana, alert, flipped state and which
 * slots still hold a card.
 */
using renveNia;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void Turn_PlaysSlotsInOrderAndSkipsEmptyAndFaceDownSlots()
    {
        GameFlowData flow = Board.Deal("GOOD OLD PISTOL", "FOCUS", "DIVERSION");
        Board.Seat(flow, 0, "GOOD OLD PISTOL");
        Board.Seat(flow, 2, "FOCUS");
        Board.Seat(flow, 3, "DIVERSION", faceDown: true);

        // Slot 1 is left empty, so the expected results also check that the turn steps past a gap.
        flow.puzzles[0].startTurn(0);

        // The pistol plays before FOCUS gives mana, and the face-down DIVERSION gives none.
        Assert.Equal(0, Board.Damage(flow));
        Assert.Equal(2, flow.getCurrentMana());
    }

    [Fact]
    public void Turn_AllOverAgainRestartsItOnce()
    {
        GameFlowData flow = Board.Deal("DIVERSION", "ALL OVER AGAIN");
        Board.Seat(flow, 0, "DIVERSION");
        Card again = Board.Seat(flow, 1, "ALL OVER AGAIN");

        flow.puzzles[0].startTurn(0);

        // With one DIVERSION seated, mana of 4 means the slots were played twice, and a flipped
        // ALL OVER AGAIN means the second pass did not restart again.
        Assert.Equal(4, flow.getCurrentMana());
        Assert.True(again.GetIsFlipped());
    }

    [Fact]
    public void Turn_SpottedRestartsItAtACostThenMeetsItsAlertAndLoses()
    {
        GameFlowData flow = Board.Deal("FOCUS", "SPOTTED!");
        Board.Seat(flow, 0, "FOCUS");
        Board.Seat(flow, 1, "SPOTTED!");

        flow.puzzles[0].startTurn(0);

        // The test treats an emptied slot 0 and SPOTTED! back in hand as the signs of a lost
        // puzzle.
        Assert.Null(Board.Slot(flow, 0).GetCardOnMe());
        Assert.NotNull(Board.InHand("SPOTTED!"));
    }

    [Fact]
    public void Defeat_LaserBeamWithAlertRestartsThePuzzle()
    {
        GameFlowData flow = Board.Deal("LASER BEAM");
        Board.Seat(flow, 0, "LASER BEAM");
        flow.puzzles[0].startTurn(0);
        Assert.NotNull(Board.Slot(flow, 0).GetCardOnMe());
        Assert.Equal(1, flow.getAlert());

        // Turning the card face up again lets the second turn play it while alert is already 1.
        Board.Slot(flow, 0).GetCardOnMe().SetIsFlipped(false);
        flow.puzzles[0].startTurn(0);
        Assert.Null(Board.Slot(flow, 0).GetCardOnMe());
    }

    [Fact]
    public void Defeat_TheyAreCloseBelowEightRestartsThePuzzle()
    {
        GameFlowData flow = Board.Deal("THEY ARE CLOSE!");
        Board.Seat(flow, 0, "THEY ARE CLOSE!");
        flow.addMana(4);
        flow.addAlert(4);
        // With mana and alert at 4 each, the card stays seated; after alert drops to 3, the next
        // turn empties slot 0.
        flow.puzzles[0].startTurn(0);
        Assert.NotNull(Board.Slot(flow, 0).GetCardOnMe());

        flow.subAlert(1);
        flow.puzzles[0].startTurn(0);
        Assert.Null(Board.Slot(flow, 0).GetCardOnMe());
    }

    [Fact]
    public void Drop_AnOccupiedSlotRefusesTheCard()
    {
        GameFlowData flow = Board.Battle();
        // Slot 1 is filled first, so FOCUS is dropped onto an occupied slot.
        Program.Play("drag 1 GOOD OLD PISTOL");
        Card focus = Board.InHand("FOCUS");

        Board.Slot(flow, 1).OnDrop(new PointerEventData { pointerDrag = focus.gameObject });

        // A refused drop must leave the seated card, the lock on FOCUS and its sound unchanged.
        Assert.NotSame(focus, Board.Slot(flow, 1).GetCardOnMe());
        Assert.False(focus.GetIsLocked());
        Assert.Empty(focus.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void PlacementEffects_StopAtTheFirstAndLastSlots()
    {
        GameFlowData flow = Board.Deal("DIVERSION", "DIVERSION", "BACKFLIP", "BACKFLIP");
        Card second = Board.Seat(flow, 1, "DIVERSION");
        Card seventh = Board.Seat(flow, 6, "DIVERSION");

        // Slots 0 and 7 are the two ends, so each BACKFLIP here has only one neighbour, slot 1 or
        // slot 6, to flip.
        Assert.True(Program.Play("drag 0 BACKFLIP"));
        Assert.True(Program.Play("drag 7 BACKFLIP"));

        Assert.True(second.GetIsFlipped());
        Assert.True(seventh.GetIsFlipped());
    }

    [Theory]
    [InlineData("FROM THE SHADOWS", 3)]
    [InlineData("PRECISE SHOT", 3)]
    [InlineData("AT THE RIGHT MOMENT", 2)]
    public void Damage_CountsFlippedOrFaceUpCards(string cardName, int damage)
    {
        GameFlowData flow = Board.Deal(cardName, "DIVERSION", "DIVERSION", "DIVERSION", "DIVERSION");
        for (int slot = 0; slot <= 2; slot++)
        {
            // Three face-down cards and one face-up card give each tested card its own count to
            // match.
            Board.Seat(flow, slot, "DIVERSION", faceDown: true);
        }
        Board.Seat(flow, 3, "DIVERSION");
        Card card = Board.Seat(flow, 7, cardName);
        flow.addMana(2);

        // BattleEffect is called directly, outside any turn, so only this card's damage is
        // counted.
        card.BattleEffect();

        Assert.Equal(damage, Board.Damage(flow));
    }
}
