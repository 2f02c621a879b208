/*
 * Drives one card on the eight-slot board. Start fills the card's UI from its CardData, builds an
 * eight-entry cache of the board, takes the current puzzle from GameFlowData and sets cost and
 * damage from the name. When a slot receives the card, PlacementEffect flips other cards, or this
 * one, according to the card's name. Later, BattleEffect changes mana, alert and damage in
 * GameFlowData and hands control back to the puzzle with startTurn. Both effects first rebuild the
 * board cache from the current terrain slots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace renveNia
{
    public class Card : MonoBehaviour
    {
        Image cardImage;

        Text descriptionPlacementEffectText;
        Text descriptionBattleEffectText;
        Text cardName;

        /// <summary>
        /// Both are set only by initCostAndDamageFromName: cost is the mana a battle effect spends,
        /// and damage is added to GameFlowData's total, sometimes once per counted card.
        /// </summary>
        int damage;
        int cost; 


        /// <summary>
        /// Slot index from 0 to 7, written by CardsSlot; every neighbour lookup indexes
        /// cardsOnField with it.
        /// </summary>
        [SerializeField]
        private int position;
        /// <summary>
        /// Changed through flip or SetIsFlipped; several battle effects count cards by this flag.
        /// </summary>
        [SerializeField]
        private bool isFlipped;
        public GameAudio gameAudio;

        /// <summary>
        /// Set to true by CardsSlot once the card is placed; CardsControl ignores all input while
        /// it is true.
        /// </summary>
        private bool isLocked;
        /// <summary>
        /// Each index matches a slot position, and empty slots hold null. The list is rebuilt from
        /// the terrain at the start of each effect, so it is only current inside those calls.
        /// </summary>
        public List<Card> cardsOnField;

        [SerializeField]
        public CardData _cardData;
        [SerializeField]
        public GameFlowData _gameFlowData;
        /// <summary>
        /// Overwritten in Start with the puzzle at GameFlowData's current index.
        /// </summary>
        [SerializeField]
        public PuzzleData _puzzleData;

        // Start is called before the first frame update

        void Start()
        {
            Debug.Log(gameObject.transform.childCount);
            // The text children are found by index under CardEffectImagePanel: 0 is the name, 2
            // the placement text and 1 the battle text, so reordering them in the prefab changes
            // which text each field shows.
            cardName = gameObject.transform.Find("CardEffectImagePanel").GetChild(0).GetComponent<Text>();
            descriptionPlacementEffectText = gameObject.transform.Find("CardEffectImagePanel").GetChild(2).GetComponent<Text>();
            descriptionBattleEffectText = gameObject.transform.Find("CardEffectImagePanel").GetChild(1).GetComponent<Text>();
            cardImage = gameObject.transform.Find("CardImage").GetComponent<Image>();

            cardImage.sprite = _cardData.CardImage;
            cardName.text = _cardData.cardName;
            descriptionPlacementEffectText.text = _cardData.onPlacementEffectDescription;
            descriptionBattleEffectText.text = _cardData.onBattleEffectDescription;

            cardsOnField = new List<Card>();
            gameAudio = GetComponent<GameAudio>();

            // Takes the puzzle that is current when this card starts; every startTurn call in
            // BattleEffect goes to this instance.
            _puzzleData = _gameFlowData.puzzles[_gameFlowData.GetCurrentIndex()];

            
            // The list gets eight null entries so that the effects can assign cardsOnField[0] to
            // cardsOnField[7] by index, since a List indexer can only write an element that
            // already exists.
            for (int j = 0; j <= 7; j++)
            {
                cardsOnField.Add(null);

            }


            // This must run after cardName.text is set above, because the method switches on that
            // text.
            initCostAndDamageFromName();

        }

        /// <summary>
        /// Hides children 0 and 1, shows child 2 and sets faceDown to true.
        /// </summary>
        public void changeCardSpriteToBack()
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            GetComponent<Animator>().SetBool("faceDown", true);

        }

        /// <summary>
        /// Undoes each step of changeCardSpriteToBack.
        /// </summary>
        public void changeCardSpriteToFace()
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            GetComponent<Animator>().SetBool("faceDown", false);

        }

        // Update is called once per frame
        void Update()
        {

            
        }

        /// <summary>
        /// Applies the card's placement effect to the board. With noEffect set to true, the method
        /// only refreshes the board cache, and ALL OVER AGAIN, AT THE RIGHT MOMENT and NO TIME TO
        /// WASTE have no placement effect at all. BattleEffect also calls this method on neighbours
        /// with false, so that they replay their placement effects.
        /// </summary>
        public void PlacementEffect(bool noEffect)
        {

            // The terrain needs at least eight slots, each with a CardsSlot, and only indices 0 to
            // 7 are read.
            List<GameObject> cardSlots = _gameFlowData.GetCurrentTerrainSlot();


            
            // CardsSlot.PlaceCard stores this card in its slot before calling here, so the cache
            // holds this card at its own position.
            for (int i=0; i <= 7; i++) {
                cardsOnField[i] = cardSlots[i].GetComponent<CardsSlot>().GetCardOnMe();
            }

            if (noEffect)
            {
               
            }
            else
            {
                // Switches on the asset's name, while BattleEffect and initCostAndDamageFromName
                // switch on the displayed text that Start copied from it.
                switch (_cardData.cardName)
                {
                    case "ALL OVER AGAIN":
                        break;
                    case "AT THE RIGHT MOMENT":
                        break;
                    case "NO TIME TO WASTE":
                        break;
                    case "ACROBATICS":
                        // Flips every occupied slot, this card included, since it already sits in
                        // its own slot.
                        foreach (Card card in cardsOnField)
                        {
                            // if (card) uses Unity's object bool conversion, which is false for
                            // null and for destroyed objects.
                            if (card)
                            {
                                card.flip();
                            }
                        }                            
                        break;
                    // Flips the left and right neighbours; the bounds checks skip the missing side
                    // at position 0 or 7.
                    case "BACKFLIP":
                        if (getPosition() > 0)
                        {
                            Card cardLeft = cardsOnField[getPosition() - 1];
                            if (cardLeft != null)
                            {
                                cardLeft.flip();
                            }
                        }
                        if (getPosition() < cardsOnField.Count-1)
                        {
                            Card cardRight = cardsOnField[getPosition() + 1];
                            if (cardRight != null)
                            {
                                cardRight.flip();
                            }
                        }
                        break;
                    // Makes the same whole-board flip as ACROBATICS.
                    case "BARRICATE THE DOOR":
                        foreach (Card card in cardsOnField)
                        {
                            if (card)
                            {
                                card.flip();
                            }
                        }
                        break;
                    // Flips only cards whose isFlipped is false, so every occupied slot ends with
                    // isFlipped true.
                    case "CHECK THE ROOM!":
                        foreach (Card card in cardsOnField)
                        {
                            if (card!=null)
                            {
                                if (!card.isFlipped)
                                {
                                    card.flip();
                                }
                            }
                            
                        }
                        break;
                    // DIVERSION, FASTER! and TINY EXPLOSIVE flip only this card.
                    case "DIVERSION":
                        flip();
                        break;
                    case "FASTER!":
                        flip();
                        break;
                    // Flips up to two cards to the left: at position 1 only slot 0 flips, and at
                    // position 0 nothing flips.
                    case "FINISHER!":
                        if (getPosition() > 0)
                        {
                            Card cardLeft = cardsOnField[getPosition() - 1];
                            if (cardLeft != null)
                            {
                                cardLeft.flip();
                            }
                        }
                        if (getPosition() > 1)
                        {
                            Card cardLeft = cardsOnField[getPosition() - 2];
                            if (cardLeft != null)
                            {
                                cardLeft.flip();
                            }
                        }
                        break;
                    // Flips every card to the right; at position 5, for example, slots 6 and 7
                    // flip.
                    case "FOCUS":
                        for(int i = getPosition() + 1; i <= 7; i++)
                        {
                            if (cardsOnField[i])
                            {
                                cardsOnField[i].flip();
                            }
                        }
                        break;
                    // Flips every other card, because the position comparison excludes this card.
                    case "FROM THE SHADOWS":
                        foreach (Card card in cardsOnField)
                        {
                            if (card && card.getPosition()!=this.getPosition())
                            {
                                card.flip();
                            }
                        }
                        break;
                    // Makes the same whole-board flip as ACROBATICS.
                    case "GOOD OLD PISTOL":
                        foreach (Card card in cardsOnField)
                        {
                            if (card)
                            {
                                card.flip();
                            }
                        }
                        break;
                    // Adds 1 damage directly and flips nothing.
                    case "LASER BEAM":
                        _gameFlowData.addDamage(1);
                        break;
                    // Like CHECK THE ROOM!, it leaves every occupied slot with isFlipped true.
                    case "PISTOL SHOT":
                        foreach (Card card in cardsOnField)
                        {
                            if (card)
                            {
                                if (!card.isFlipped)
                                {
                                    card.flip();
                                }
                            }

                        }
                        break;
                    case "PRECISE SHOT":
                        if (getPosition() > 0)
                        {
                            Card cardLeft = cardsOnField[getPosition() - 1];
                            if (cardLeft != null)
                            {
                                cardLeft.flip();
                            }
                        }
                        break;
                    // Flips only cards whose isFlipped is true, so every occupied slot ends with
                    // isFlipped false.
                    case "SABOTAGE":
                        foreach (Card card in cardsOnField)
                        {
                            if (card)
                            {
                                if (card.isFlipped)
                                {
                                    card.flip();
                                }
                            }

                        }
                        break;
                    // Flips every card except this one, like FROM THE SHADOWS.
                    case "SLEIGHT OF HAND":
                            foreach (Card card in cardsOnField)
                            {
                                if (card && card.getPosition() != this.getPosition())
                                {
                                    card.flip();
                                }
                            }
                            break;
                    // Flips the same neighbours as BACKFLIP.
                    case "SPOTTED!":
                        if (getPosition() > 0)
                        {
                            Card cardLeft = cardsOnField[getPosition() - 1];
                            if (cardLeft != null)
                            {
                                cardLeft.flip();
                            }
                        }
                        if (getPosition()+1 < cardsOnField.Count)
                        {
                            Card cardRight = cardsOnField[getPosition() + 1];
                            if (cardRight != null)
                            {
                                cardRight.flip();
                            }
                        }
                        break;
                    // Flips every card to the left, walking down from position - 1 to slot 0.
                    case "THEY ARE CLOSE!":
                        for (int i = getPosition() - 1; i >= 0; i--)
                        {
                            if (cardsOnField[i])
                            {
                                cardsOnField[i].flip();
                            }
                        }
                        break;
                    case "TINY EXPLOSIVE":
                        flip();
                        break;
                    // An unknown name only produces the log message.
                    default:
                        print("Card not recognized");
                        break;
                }

            }
            

            
        }

        /// <summary>
        /// Runs this card's battle effect. After refreshing the board cache it switches on the
        /// displayed name and updates GameFlowData. Nearly every case ends with
        /// _puzzleData.startTurn(position + 1), which hands control back to the puzzle at the next
        /// slot. SPOTTED! with enough mana and ALL OVER AGAIN pass 0 instead, and an unrecognized
        /// name never calls startTurn.
        /// </summary>
        public void BattleEffect()
        {
            Debug.Log("[" + cardName.text + "] battleEffect()");
            // Clears the EffectActivation animator bool before any effect runs.
            ResetAnimatorSizeUp();

            List<GameObject> cardSlots = _gameFlowData.GetCurrentTerrainSlot();


            
            for (int i = 0; i <= 7; i++)
            {
                cardsOnField[i] = cardSlots[i].GetComponent<CardsSlot>().GetCardOnMe();
                if (cardsOnField[i])
                {
                    Debug.Log(cardsOnField[i].cardName.text);
                }
            }
            



            // Switches on the text shown on the card, which Start copied from _cardData.cardName.
            switch (cardName.text)
            {
                // FOCUS, like DIVERSION, gives 2 mana at no cost.
                case "FOCUS":
                    _gameFlowData.addMana(2);
                    _puzzleData.startTurn(position + 1);
                    break;
                // Spends cost only if mana covers it, and otherwise adds no damage. With 3 mana,
                // TINY EXPLOSIVE (cost 2, damage 2) leaves 1 mana and adds 2 damage; with 1 mana
                // nothing changes.
                case "GOOD OLD PISTOL":
                    if (_gameFlowData.getCurrentMana() >= cost)
                    {
                        _gameFlowData.subMana(cost);
                        _gameFlowData.addDamage(damage);
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                case "TINY EXPLOSIVE":
                    if (_gameFlowData.getCurrentMana() >= cost)
                    {
                        _gameFlowData.subMana(cost);
                        _gameFlowData.addDamage(damage);
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                case "DIVERSION":
                    _gameFlowData.addMana(2);
                    _puzzleData.startTurn(position + 1);
                    break;
                // Alert rises by 1 even when mana is short; with at least 1 mana, the card spends
                // 1 and adds 2 damage.
                case "FINISHER!":
                    _gameFlowData.addAlert(1);
                    if (_gameFlowData.getCurrentMana() >= cost)
                    {
                        _gameFlowData.subMana(cost);
                        _gameFlowData.addDamage(damage);
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                case "FROM THE SHADOWS":
                    // Requires cost + 1, which is 2 mana, but spends only cost, which is 1.
                    if (_gameFlowData.getCurrentMana() >= cost + 1)
                    {
                        _gameFlowData.subMana(cost);
                        int flipAmount = 0;
                        // Recounts from the slots the cards whose isFlipped is true, this card
                        // included, and adds damage (1) for each, so three such cards add 3.
                        for (int i = 0; i <= 7; i++)
                        {
                            cardsOnField[i] = cardSlots[i].GetComponent<CardsSlot>().GetCardOnMe();
                            if (cardsOnField[i])
                            {
                                if (cardsOnField[i].isFlipped)
                                {
                                    flipAmount += 1;                                    
                                }
                                
                            }

                        }

                        Debug.Log("from shadow end damage:" + (damage * flipAmount).ToString());
                        _gameFlowData.addDamage(damage * flipAmount);
                       
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                // Flips the right neighbour, then the left neighbour, then this card; the
                // Debug.Log calls only trace the result.
                case "PISTOL SHOT":
                    {
                        if (getPosition()<cardsOnField.Count-1)
                        {
                            Card cardRight = cardsOnField[getPosition() + 1];
                            if (cardRight != null)
                            {
                                cardRight.flip();
                            }
                            Debug.Log("AFTER FLIP RIGHT");
                        }
                        if (getPosition()>0)
                        {
                            Card cardLeft = cardsOnField[getPosition() - 1];
                            if (cardLeft != null)
                            {
                                cardLeft.flip();
                            }
                            Debug.Log("AFTER FLIP LEFT");
                        }
                        flip();
                        Debug.Log("AFTER FLIP THIS");
                        if (getPosition() + 1 < cardsOnField.Count && cardsOnField[getPosition() + 1] != null)
                        {
                            Debug.Log(cardsOnField[getPosition() + 1].GetIsFlipped());
                        }

                        _puzzleData.startTurn(position + 1);
                    }
                    
                    break;
                case "SPOTTED!":
                    // defeat() restarts the puzzle through GameFlowData, but this method does not
                    // return, so the rest of the case still runs afterwards.
                    if (_gameFlowData.getAlert()>0)
                    {
                        _gameFlowData.defeat();
                    }
                    // With 2 or more mana, the card spends 2, raises alert by 1 and restarts the
                    // turn from slot 0; otherwise play continues at the next slot.
                    if (_gameFlowData.getCurrentMana() >= cost)
                    {
                        _gameFlowData.subMana(cost);
                        _gameFlowData.addAlert(1);
                        _puzzleData.startTurn(0);
                    }
                    else
                    {
                        _puzzleData.startTurn(position + 1);
                    }
                    
                    break;
                // At positions below 7, the right neighbour replays its placement effect and is
                // then flipped.
                case "ACROBATICS":
                    if (getPosition() < 7)
                    {
                        Card cardRight = cardsOnField[getPosition() + 1];
                        if (cardRight != null)
                        {
                            // The replay rebuilds the neighbour's own cache and can flip other
                            // cards, this one included, before the neighbour itself flips.
                            cardRight.PlacementEffect(false);
                            cardRight.flip();
                        }
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                // Does the same as ACROBATICS for both neighbours, left first.
                case "BACKFLIP":
                    if (getPosition() > 0)
                    {
                        Card cardLeft = cardsOnField[getPosition() - 1];
                        if (cardLeft != null)
                        {
                            cardLeft.PlacementEffect(false);
                            cardLeft.flip();
                        }
                    }
                    if (getPosition() < 7)
                    {
                        Card cardRight = cardsOnField[getPosition() + 1];
                        if (cardRight != null)
                        {
                            cardRight.PlacementEffect(false);
                            cardRight.flip();
                        }
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                // Any alert already raised calls defeat, and then alert rises by 1 and this card
                // flips.
                case "LASER BEAM":
                    if (_gameFlowData.getAlert() > 0)
                    {
                        _gameFlowData.defeat();
                    }
                    _gameFlowData.addAlert(1);
                    flip();

                    _puzzleData.startTurn(position + 1);
                    break;
                // Adds 1 damage per card whose isFlipped is true, so 4 such cards add 4; empty
                // slots are not counted.
                case "PRECISE SHOT":
                    int flippedAmount = 0;

                    for (int i = 0; i <= 7; i++)
                    {
                        cardsOnField[i] = cardSlots[i].GetComponent<CardsSlot>().GetCardOnMe();
                        if (cardsOnField[i])
                        {
                            if (cardsOnField[i].isFlipped)
                            {
                                flippedAmount += 1;
                            }

                        }

                    }
                    _gameFlowData.addDamage(damage * flippedAmount);

                    _puzzleData.startTurn(position + 1);
                    break;
                // The right neighbour replays its placement effect without being flipped.
                case "SABOTAGE":
                    if (getPosition() < 7)
                    {
                        Card cardRight = cardsOnField[getPosition() + 1];
                        if (cardRight != null)
                        {
                            cardRight.PlacementEffect(false);
                        }
                    }

                    _puzzleData.startTurn(position + 1);
                    break;
                // Restarts the turn at slot 0; this card flips only after startTurn returns.
                case "ALL OVER AGAIN":
                    _puzzleData.startTurn(0);
                    flip();
                    break;
                // Adds 1 damage per occupied slot whose isFlipped is false; with 5 cards placed
                // and 2 of them flipped, it adds 3.
                case "AT THE RIGHT MOMENT":
                    int unflippedAmount = 0;

                    for (int i = 0; i <= 7; i++)
                    {
                        cardsOnField[i] = cardSlots[i].GetComponent<CardsSlot>().GetCardOnMe();
                        if (cardsOnField[i])
                        {
                            if (!cardsOnField[i].isFlipped)
                            {
                                unflippedAmount += 1;
                            }

                        }
                    }
                    _gameFlowData.addDamage(damage * unflippedAmount);

                    _puzzleData.startTurn(position + 1);
                    break;
                // Has an effect only once alert has reached 2, and then it gives 2 mana and flips
                // this card.
                case "BARRICATE THE DOOR":
                    if (_gameFlowData.getAlert() >= 2)
                    {
                        _gameFlowData.addMana(2);
                        flip();
                    }
                    _puzzleData.startTurn(position + 1);

                    break;
                // Mana and alert each rise by 1 before the comparison, so starting from 0 and 0
                // both become 1, they match, and the left neighbour flips.
                case "CHECK THE ROOM!":

                    _gameFlowData.addMana(1);
                    _gameFlowData.addAlert(1);

                    if ((getPosition()>0)&&(_gameFlowData.getAlert() == _gameFlowData.getCurrentMana()))
                    {
                        Card cardLeft = cardsOnField[getPosition() - 1];
                        if (cardLeft != null)
                        {
                            cardLeft.flip();
                        }
                            
                    }

                    _puzzleData.startTurn(position + 1);
                    break;
                // Raises alert by 2 and flips this card.
                case "FASTER!":
                    _gameFlowData.addAlert(2);
                    flip();
                    _puzzleData.startTurn(position + 1);

                    break;
                // At positions below 7, the right neighbour replays its placement effect, turn
                // progress is set to the next slot and this card flips; startTurn then runs in
                // every case.
                case "NO TIME TO WASTE":
                    if (getPosition() < 7)
                    {
                        Card cardRight = cardsOnField[getPosition() + 1];
                        if (cardRight != null)
                        {
                            cardRight.PlacementEffect(false);
                        }
                        _puzzleData.setTurnProgress(getPosition() + 1);
                        flip();
                        
                    }
                    _puzzleData.startTurn(position + 1);
                    break;
                // Adds damage (3) only when alert equals mana, for example 2 and 2.
                case "SLEIGHT OF HAND":
                    if (_gameFlowData.getAlert() == _gameFlowData.getCurrentMana())
                    {
                        _gameFlowData.addDamage(damage);
                    }
                    
                    _puzzleData.startTurn(position + 1);

                    break;
                // Both neighbours replay their placement effects, and then the puzzle is lost
                // unless mana plus alert is at least 8; 3 mana and 4 alert total 7 and call
                // defeat.
                case "THEY ARE CLOSE!":
                    if (getPosition()>0)
                    {
                        Card cardLeft = cardsOnField[getPosition() - 1];
                        if (cardLeft != null)
                        {
                            cardLeft.PlacementEffect(false);
                        }
                    }
                    if (getPosition() < 7)
                    {
                        Card cardRight = cardsOnField[getPosition() + 1];
                        if (cardRight != null)
                        {
                            cardRight.PlacementEffect(false);
                        }
                            
                    }
                    if ((_gameFlowData.getCurrentMana() + _gameFlowData.getAlert())<8)
                    {
                        _gameFlowData.defeat();
                    }

                    _puzzleData.startTurn(position + 1);


                    break;
                default:
                    print("Card not recognized");
                    break;
            }

        }

        /// <summary>
        /// Sets cost and damage from the displayed name, and most cards get 0 for both. An
        /// unrecognized name leaves them unchanged, which is 0 on a fresh component.
        /// </summary>
        public void initCostAndDamageFromName()
        {
            switch (cardName.text)
            {
                case "FOCUS":
                    cost = 0;
                    damage = 0;
                    break;
                case "GOOD OLD PISTOL":
                    cost = 1;
                    damage = 1;
                    break;
                case "TINY EXPLOSIVE":
                    cost = 2;
                    damage = 2;
                    break;
                case "DIVERSION":
                    cost = 0;
                    damage = 0;
                    break;
                case "FINISHER!":
                    cost = 1;
                    damage = 2;
                    break;
                case "FROM THE SHADOWS":
                    cost = 1;
                    damage = 1;
                    break;
                case "PISTOL SHOT":
                    cost = 0;
                    damage = 0;
                    break;
                case "SPOTTED!":
                    cost = 2;
                    damage = 0;
                    break;
                case "ACROBATICS":
                    cost = 0;
                    damage = 0;
                    break;
                case "BACKFLIP":
                    cost = 0;
                    damage = 0;
                    break;
                case "LASER BEAM":
                    cost = 0;
                    damage = 0;
                    break;
                case "PRECISE SHOT":
                    cost = 0;
                    damage = 1;
                    break;
                case "SABOTAGE":
                    cost = 0;
                    damage = 0;
                    break;
                case "ALL OVER AGAIN":
                    cost = 0;
                    damage = 0;
                    break;
                case "AT THE RIGHT MOMENT":
                    cost = 0;
                    damage = 1;
                    break;
                case "BARRICATE THE DOOR":
                    cost = 0;
                    damage = 0;
                    break;
                case "CHECK THE ROOM!":
                    cost = 0;
                    damage = 0;
                    break;
                case "FASTER!":
                    cost = 0;
                    damage = 0;
                    break;
                case "NO TIME TO WASTE":
                    cost = 0;
                    damage = 0;
                    break;
                case "SLEIGHT OF HAND":
                    cost = 0;
                    damage = 3;
                    break;
                case "THEY ARE CLOSE!":
                    cost = 0;
                    damage = 0;
                    break;
                default:
                    print("Card not recognized");
                    break;
            }
        }

    


        public bool GetIsFlipped() { return isFlipped; }

        public void SetIsFlipped(bool value) { isFlipped = value; }

        /// <summary>
        /// CardsControl checks this before acting on any pointer or drag event.
        /// </summary>
        public bool GetIsLocked() { return isLocked; }

        public void SetIsLocked(bool value) { isLocked = value; }

        /// <summary>
        /// Returns the position last set by CardsSlot; the neighbour lookups assume it lies between
        /// 0 and 7.
        /// </summary>
        public int getPosition()
        {
            return position;
        }

        public void setPosition(int _position)
        {
            position = _position;
        }

        /// <summary>
        /// Toggles isFlipped and fires exactly one trigger: flipTrigger when the flag becomes true,
        /// flipTriggerReverse when it becomes false. Two calls restore the flag but play both
        /// animations.
        /// </summary>
        public void flip()
        {
            isFlipped = !isFlipped;
            if (isFlipped)
            {
                gameObject.GetComponent<Animator>().SetTrigger("flipTrigger");

            }
            if (!isFlipped)
            {
                gameObject.GetComponent<Animator>().SetTrigger("flipTriggerReverse");
            }
        }

        public void ResetAnimatorSizeUp()
        {
            gameObject.GetComponent<Animator>().SetBool("EffectActivation", false);
        }



    }
}
