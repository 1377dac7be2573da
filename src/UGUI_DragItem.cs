/*
 * Turns pointer input on a column slot into a drag of the one shared copy held by
 * ViewColumnSystem.dragMoveItem. A press checks the sibling UGUI_Drag's canDrag, calls setClick,
 * and records the pointer and the copy's start position. Each drag moves the copy by the pointer
 * offset, clamped to moveArea, and release calls dragUp. isDragging gates both drag and release,
 * so a refused press produces neither.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 栏位上的拖动组件: 按下时 (栏位可拖动) 通知 setClick，拖动时移动 ViewColumnSystem 的拖动副本，
/// 抬起时通知 dragUp (dragUp 按副本的位置判断合成、交换或出售)
/// </summary>
public class UGUI_DragItem : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    //本次按下是否开始了拖动
    private bool isDragging = false;

    //按下时的指针位置与副本位置
    private Vector2 startPointer;
    private Vector3 startPosition;

    void Awake()
    {
        UGUI_Drag owner = getDragOwner();
        if (owner != null && owner.selfDragItem == null)
        {
            owner.selfDragItem = this;
        }
    }

    public UGUI_Drag getDragOwner()
    {
        return GetComponent<UGUI_Drag>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isDragging = false;
        UGUI_Drag owner = getDragOwner();
        if (owner == null || owner.dragInterface == null || !owner.canDrag())
        {
            return;
        }
        owner.dragInterface.setClick(this);
        isDragging = true;
        startPointer = eventData.position;
        // Read after setClick, so a position set there becomes the drag's starting point.
        startPosition = ViewColumnSystem.Instance().dragMoveItem.transform.localPosition;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!isDragging)
        {
            return;
        }
        ViewColumnSystem system = ViewColumnSystem.Instance();
        Transform moveTransform = system.dragMoveItem.transform;

        // 屏幕上的移动量换算到副本父节点的坐标 (除以父节点的缩放)
        Vector2 move = eventData.position - startPointer;
        Vector3 scale = moveTransform.parent != null ? moveTransform.parent.lossyScale : Vector3.one;
        // A 100-pixel move under a parent scale of 2 moves the copy 50 units; a zero scale falls
        // back to the raw pixel offset.
        float x = startPosition.x + (scale.x != 0 ? move.x / scale.x : move.x);
        float y = startPosition.y + (scale.y != 0 ? move.y / scale.y : move.y);

        // moveArea 的 x、y 是最小值，width、height 是最大值
        Rect area = system.moveArea;
        x = Mathf.Clamp(x, area.x, area.width);
        y = Mathf.Clamp(y, area.y, area.height);
        moveTransform.localPosition = new Vector3(x, y, startPosition.z);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isDragging)
        {
            return;
        }
        isDragging = false;
        // Relies on the owner and its dragInterface that were checked at press time.
        getDragOwner().dragInterface.dragUp(this);
    }
}
