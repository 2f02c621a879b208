/*
 * Lets the player drag a card across the UI canvas and enlarges it while pressed, with every input
 * handler doing nothing once the card's renveNia.Card reports it locked. Awake caches the
 * components and both scales, and the drag handlers move the card by the pointer delta. They also
 * turn raycast blocking off and on so that a slot underneath can receive the drop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardsControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler, IDragHandler{

    
    
    [SerializeField] private Canvas canvas;
    private RectTransform rectTransform;
 
    [SerializeField] private float percentageSizeIncrease;
    private CanvasGroup canvasGroup;

    private Vector3 originalSize;
    private Vector3 selectedSize;

    private Animator animator;
    private renveNia.Card card;

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        originalSize = rectTransform.localScale;
        // The factor is 1 plus the percentage over 100, so percentageSizeIncrease of 20 turns a
        // scale of 1 into 1.2; Awake reads the field once, so it must be set in the Inspector.
        selectedSize = rectTransform.localScale * (1 + 0.01f*percentageSizeIncrease);
        animator = GetComponent<Animator>();
        card = GetComponent<renveNia.Card>();
        // Replaces any Inspector value with the canvas on the object named "Canvas"; OnDrag uses
        // its scaleFactor.
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!card.GetIsLocked())
        {
            // With raycasts off, the pointer ray passes through the card to the slot below, so
            // that slot's OnDrop can fire.
            canvasGroup.blocksRaycasts = false;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!card.GetIsLocked())
        {
            // The delta is in screen pixels; dividing by the canvas scale factor converts it to
            // canvas units so the card stays under the pointer.
            rectTransform.anchoredPosition += eventData.delta / canvas.scaleFactor;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!card.GetIsLocked())
        {
            // Unity's input module runs the drop handler before end drag, so a card that a slot
            // locks during OnDrop does not reach this line.
            canvasGroup.blocksRaycasts = true;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!card.GetIsLocked())
        {
            // Moving to the last sibling index draws the card above its siblings.
            gameObject.transform.SetSiblingIndex(transform.parent.childCount - 1);
            rectTransform.localScale = selectedSize;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!card.GetIsLocked())
        {
            rectTransform.localScale = originalSize;
        }
    }

   
    public void changeCardSprite()
    {

        Debug.Log("Sprite change");
        // The bool stays true until setFlipToFalse clears it.
        animator.SetBool("flip", true);

    }
    public void setFlipToFalse()
    {
        animator.SetBool("flip", false);
    }
    public void setFlipReverseToFalse()
    {
        animator.SetBool("flipReverse", false);
    }


}
