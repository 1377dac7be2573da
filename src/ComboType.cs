/// <summary>
/// 合成类型 (表 tb_z_animal_constant 第 4 列)
/// </summary>
public enum ComboType
{
    Combo_Default = 0,//普通合成
    Combo_37 = 1,//37级合成 转盘
    Combo_5Blessing = 2,//集齐5福
    Combo_Male_Female = 3,//小公鼠小母鼠
    COMBO_0 = Combo_Default,
}
