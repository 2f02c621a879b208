using System.Linq;
using System.Reflection;
using renveNia;
using UnityEngine;
using Xunit;

// The engine's objects and the game's assets are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The BattleGround scene as the example builds it, and ways to set up its board.</summary>
static class Board
{
    /// <summary>Loads BattleGround; its GameManager starts the flow and deals puzzle 0.</summary>
    public static GameFlowData Battle()
    {
        Scenes.Load("BattleGround");
        return GameObject.Find("GameManager").GetComponent<GameManager>()._gameFlowData;
    }

    /// <summary>BattleGround with puzzle 0's hand replaced by these cards, dealt afresh.</summary>
    public static GameFlowData Deal(params string[] cardNames)
    {
        GameFlowData flow = Battle();
        flow.puzzles[0].cards = cardNames.Select(name => Scenes.CardPrefab(flow, name, "", "")).ToList();
        flow.RestartPuzzle();
        Engine.RunFrame();
        return flow;
    }

    /// <summary>The first card of that name still in hand, not yet seated.</summary>
    public static Card InHand(string cardName)
    {
        foreach (Transform child in GameObject.Find("Hand").transform)
        {
            Card card = child.GetComponent<Card>();
            if (card._cardData.cardName == cardName && !card.GetIsLocked())
            {
                return card;
            }
        }
        return null;
    }

    public static CardsSlot Slot(GameFlowData flow, int position)
    {
        return flow.GetCurrentTerrainSlot()[position].GetComponent<CardsSlot>();
    }

    /// <summary>Seats a card from the hand without its placement effect, optionally face down.</summary>
    public static Card Seat(GameFlowData flow, int position, string cardName, bool faceDown = false)
    {
        Card card = InHand(cardName);
        Slot(flow, position).AddCard(card.gameObject);
        card.SetIsFlipped(faceDown);
        return card;
    }

    /// <summary>The damage done so far, which only CheckGame reads.</summary>
    public static int Damage(GameFlowData flow)
    {
        return (int)typeof(GameFlowData).GetField("dmgDone", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(flow);
    }
}
