/*
 * Inspector-created asset holding a card's name, its two effect descriptions and its image, which
 * Card copies onto its UI.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "newCardData", menuName = "Data/Card")]
public class CardData : ScriptableObject {
    public string cardName;

    [TextArea(20, 20)]
        public string onPlacementEffectDescription;
    [TextArea(20, 20)]
        public string onBattleEffectDescription;

    public Sprite CardImage;
}
