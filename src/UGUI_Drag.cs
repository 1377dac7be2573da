using UnityEngine;

/// <summary>
/// 可拖动的 UI 栏位。同一物体上的 UGUI_DragItem 接收拖动输入，按下和抬起时通知 dragInterface
/// </summary>
public abstract class UGUI_Drag : MonoBehaviour
{
    //拖动事件的接收者
    public UGUI_DragInterface dragInterface;

    //自己物体上的拖动组件
    public UGUI_DragItem selfDragItem;

    protected virtual void Awake()
    {
        if (selfDragItem == null)
        {
            selfDragItem = GetComponent<UGUI_DragItem>();
        }
    }

    //拖动用的键
    public abstract long getDragKey();

    //当前是否可以拖动
    public abstract bool canDrag();
}
