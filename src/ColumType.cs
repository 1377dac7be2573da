/// <summary>
/// 栏位类型 (ColumnPositionItem.column_type)
/// </summary>
public static class ColumType
{
    public const int CT_ANIMAL = 0;//普通栏位 (1 蛋, 2 宝箱)
}
