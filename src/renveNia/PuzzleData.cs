using System.Collections.Generic;
using UnityEngine;

namespace renveNia
{
    /// <summary>
    /// One puzzle: its objective, the terrain it is played on and the cards that solve it. It deals
    /// and clears its board and runs a turn over the terrain's slots.
    /// </summary>
    [CreateAssetMenu(fileName = "newPuzzleData", menuName = "Data/puzzle")]
    public class PuzzleData : ScriptableObject
    {
        public string objectiveMessage;
        public int damageToWin;

        // A prefab whose children are the eight CardsSlot objects in slot order.
        public GameObject terrain;
        // The card prefabs dealt to the hand.
        public List<GameObject> cards;

        private GameObject currentTerrain;
        private List<GameObject> cardsDealt = new List<GameObject>();

        private int turnProgress;
        private bool turnRunning;

        public int GetDamageToWin() { return damageToWin; }

        public void InitializePuzzle()
        {
            currentTerrain = Instantiate(terrain, GameObject.Find("Canvas").transform);
            Transform hand = GameObject.Find("Hand").transform;
            foreach (GameObject card in cards)
            {
                cardsDealt.Add(Instantiate(card, hand));
            }
        }

        public void ClearBoard()
        {
            Destroy(currentTerrain);
            foreach (GameObject card in cardsDealt)
            {
                Destroy(card);
            }
            cardsDealt.Clear();
        }

        public List<GameObject> GetCurrentTerrain()
        {
            List<GameObject> slots = new List<GameObject>();
            foreach (Transform slot in currentTerrain.transform)
            {
                slots.Add(slot.gameObject);
            }
            return slots;
        }

        /// <summary>
        /// Runs the turn from slot. A card's BattleEffect calls this again with the slot that plays
        /// next; while the turn runs, that call only moves the progress, so nothing nests. The
        /// terrain is read again at each slot, because a defeat deals a fresh board mid-turn.
        /// </summary>
        public void startTurn(int slot)
        {
            turnProgress = slot;
            if (turnRunning)
            {
                return;
            }
            turnRunning = true;
            while (turnProgress < GetCurrentTerrain().Count)
            {
                Card card = GetCurrentTerrain()[turnProgress].GetComponent<CardsSlot>().GetCardOnMe();
                // The next slot, unless the card names another. A card no case knows names none.
                turnProgress += 1;
                if (card && !card.GetIsFlipped())
                {
                    card.BattleEffect();
                }
            }
            turnRunning = false;
        }

        public void setTurnProgress(int slot)
        {
            turnProgress = slot;
        }
    }
}
