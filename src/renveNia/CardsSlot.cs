/*
 * Represents one board slot with a fixed index, holding at most one card. Dropping a dragged card
 * on an empty slot sets the card's position, plays its place sound, runs its placement effect
 * through PlaceCard, locks it and snaps it onto the slot. AddCard places a card without any
 * effect, and the card effects read the board through GetCardOnMe.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace renveNia
{
    public class CardsSlot : MonoBehaviour, IDropHandler
    {
        private Card cardOnMe;


        [SerializeField] private Canvas canvas;

        [SerializeField]
        public int positionOnTerrain;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }


        /// <summary>
        /// Unlike PlaceCard, this replaces any card already held and runs no placement effect.
        /// </summary>
        public void AddCard(GameObject card)
        {
            cardOnMe = card.GetComponent<Card>();
            cardOnMe.setPosition(positionOnTerrain);
            cardOnMe.SetIsLocked(true);
        }


        public bool HasCard()
        {

            if (cardOnMe != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        } 

        /// <summary>
        /// Only forgets the reference; the card keeps its position and its lock.
        /// </summary>
        public void RemoveCard() {  
            cardOnMe = null; 
        }

        public void PlaceCard(Card card,bool noEffect)
        {

            if (cardOnMe == null)
            {
                // cardOnMe is set before the effect runs, so the card finds itself in its own
                // slot.
                cardOnMe = card;
                card.PlacementEffect(noEffect);
            }

        }

        public Card GetCardOnMe()
        {
            return cardOnMe;
        }

        public void OnDrop(PointerEventData eventData)
        {
            Debug.Log("OnDrop");
            if (eventData.pointerDrag != null && cardOnMe == null)
            {
                Card card = eventData.pointerDrag.GetComponent<Card>();
                // The position must be set before PlaceCard, because the placement effect reads it
                // for neighbour lookups.
                card.setPosition(positionOnTerrain);
                // The dragged object needs a GameAudio component.
                eventData.pointerDrag.GetComponent<GameAudio>().playPlace();

                PlaceCard(card,false);
                card.SetIsLocked(true);

                eventData.pointerDrag.GetComponent<RectTransform>().transform.position = GetComponent<RectTransform>().transform.position;
            }
        }
    }
}
