/// <summary>
/// 拖动事件接口: 按下 与 抬起 (UGUI_DragItem 调用)
/// </summary>
public interface UGUI_DragInterface
{
    //按下
    void setClick(UGUI_DragItem dragItem);

    //抬起
    void dragUp(UGUI_DragItem dragItem);
}
