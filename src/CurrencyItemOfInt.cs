/// <summary>
/// Int-backed balance. add and sub apply the amount with no bounds check, so the balance can go
/// negative; isBig uses &gt;=, so a balance of 100 is enough for 100. setValueOfIgnoreCurrencyType
/// uses int.Parse, which throws on non-numeric text, and the string overloads keep the base error
/// defaults.
/// </summary>
public class CurrencyItemOfInt : ABS_CurrencyItem {
    private int value = 0;
    public CurrencyItemOfInt()
    {
        coin_unit_type = 0;
    }

    public override void add(int value2)
    {
        value += value2;
    }
    public override void sub(int value2)
    {
        value -= value2;
    }
    public override bool isBig(int value2)
    {
        return value >= value2;
    }
    public override int getValueOfInt()
    {
        return value;
    }
    public override void setValue(int _value)
    {
        value = _value;
    }
    public override string getValueOfShowString()
    {
        return value + "";
    }
    public override string getValueOfProtocol()
    {
        return value + "";
    }

    public override string getMessage()
    {
        return "货币类型" + coin_unit_type + ":"+currency_name+" 值 " + getValueOfInt();
    }

    public override void setValueOfIgnoreCurrencyType(string _value)
    {
        value = int.Parse(_value);
    }
}
