/// <summary>
/// String-backed balance starting at "0". Adding, subtracting and comparing all go through
/// StringMath on the text values. setValue and setValueOfIgnoreCurrencyType store the text
/// unchanged, getValueOfShowString formats it through StringMath, and the int overloads keep the
/// base error defaults.
/// </summary>
public class CurrencyItemOfString : ABS_CurrencyItem {
    private string value = "0";
    public CurrencyItemOfString()
    {
        coin_unit_type = 1;
    }

    public override void add(string value2)
    {
        value = StringMath.Add(value, value2);
    }
    public override void sub(string value2)
    {
        value = StringMath.Sub(value, value2);
    }
    public override bool isBig(string value2)
    {
        return StringMath.isBigger(value, value2);
    }
    public override string getValueOfString()
    {
        return value;
    }
    public override void setValue(string _value)
    {
        value = _value;
    }
    public override string getValueOfShowString()
    {
        return StringMath.getShowString(value);
    }
    public override string getValueOfProtocol()
    {
        return value.ToString();
    }
    public override string getMessage()
    {
        return  "货币类型" + coin_unit_type + ":" + currency_name + " 值 " + getValueOfString();
    }
    public override void setValueOfIgnoreCurrencyType(string _value)
    {
        value = _value;
    }
}
