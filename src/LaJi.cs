/*
 * Turns one item into a draggable UI element and reports it when it is released over a bin. The
 * pointer handlers move the RectTransform in canvas-local coordinates. The 2D trigger callbacks
 * track which bin, tagged "tong", the item is currently over and make that bin animate. On pointer
 * up over a bin, GameController.DropLaJi judges the drop. An item that belongs to a group removes
 * itself from that group when it is dropped, which is how the group learns its stage is finished.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LaJi : LaJiStage, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler
{
    /// <summary>
    /// The gap between the item's anchored position and the pointer at press time. It keeps the
    /// item from jumping so that its center sits under the finger.
    /// </summary>
    Vector2 offset = Vector2.zero;
    RectTransform imgRect;

    /// <summary>
    /// The bin the item is currently over. It is set on trigger enter and cleared on trigger exit.
    /// </summary>
    LaJiTong laJiTong;

    public LaJiDataItem laJiData;
    public LaJiGroup laJiGroup;

    public Image image;

    public void SetLaJiData(LaJiDataItem data)
    {
        laJiData = data;
        image.sprite = GameController.Instance.GetSpriteByName(laJiData.imageName);
        image.SetNativeSize();
        
    }

    public void SetLaJiGroup(LaJiGroup group)
    {
        laJiGroup = group;
    }

    public void DropSelf()
    {
        // A single item has no group, so it is only destroyed.
        if (laJiGroup != null)
        {
            laJiGroup.RemoveItem(this);
        }
        Destroy(gameObject);
    }

    public bool IsFinishStage()
    {
        // True for a single item. For a grouped item, true only once the group's list is empty.
        return laJiGroup == null || laJiGroup.IsFinishStage();
    }
    private void Start()
    {
        imgRect = GetComponent<RectTransform>();
    }


    private void OnTriggerEnter2D(Collider2D collider2D)
    {
        if (collider2D.tag == "tong")
        {
            laJiTong = collider2D.GetComponent<LaJiTong>();
            laJiTong.LaJiEnter();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 screenPoint = eventData.position;
        Vector2 localPos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasMgr.Instance.canvas, screenPoint, eventData.enterEventCamera, out localPos))
        {
            // Example: if the item sits at (100, 0) and is pressed at (80, 10), the offset is (20,
            // -10), so dragging to (50, 50) places it at (70, 40).
            offset = imgRect.anchoredPosition - localPos;
        }
    }

    private void OnTriggerExit2D(Collider2D collider2D)
    {
        if (collider2D.tag == "tong")
        {
            laJiTong = collider2D.GetComponent<LaJiTong>();
            laJiTong.LaJiExit();
            laJiTong = null;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 screenPoint = eventData.position;
        Vector2 localPos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(CanvasMgr.Instance.canvas, screenPoint, eventData.enterEventCamera, out localPos))
        {
            imgRect.anchoredPosition = offset + localPos;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        offset = Vector2.zero;
        // Released away from any bin, the item stays where it was dropped and nothing is reported.
        if (laJiTong != null)
        {
            GameController.Instance.DropLaJi(laJiTong.laJiType, this);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        offset = Vector2.zero;
    }
}
