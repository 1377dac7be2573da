/*
 * Keeps large values as decimal integer strings and does the arithmetic by parsing each operand to
 * a BigInteger and returning the result's ToString. Every public method goes through parse, which
 * turns null, blank or a lone sign into zero and cuts everything from the first dot, so "12.9"
 * counts as 12. getShowString shortens a value by picking the largest unit of ten thousand that
 * fits. Results may be negative.
 */
using System.Globalization;
using System.Numerics;

/// <summary>
/// 大数运算: 数值用十进制整数字符串保存 (货币、血量、伤害、产出)，任意长度。
/// 空字符串按 0 处理，小数部分直接舍去
/// </summary>
public static class StringMath
{
    //显示单位 每个是前一个的一万倍
    static readonly string[] SHOW_UNITS = { "万", "亿", "兆", "京", "垓", "秭", "穰", "沟", "涧", "正", "载" };

    static readonly BigInteger TEN_THOUSAND = new BigInteger(10000);

    public static string Add(string a, string b)
    {
        return (parse(a) + parse(b)).ToString();
    }

    public static string Sub(string a, string b)
    {
        return (parse(a) - parse(b)).ToString();
    }

    public static string Mult(string a, string b)
    {
        return (parse(a) * parse(b)).ToString();
    }

    public static string Multiply(string a, string b)
    {
        return Mult(a, b);
    }

    //整数除法 舍去余数，除数为 0 时返回 "0"
    public static string Dev(string a, string b)
    {
        // Dividing by zero returns "0" instead of throwing; BigInteger.Divide truncates toward
        // zero, so "-7" and "2" give "-3".
        BigInteger divisor = parse(b);
        if (divisor.IsZero)
        {
            return "0";
        }
        return BigInteger.Divide(parse(a), divisor).ToString();
    }

    public static string Dev100(string a)
    {
        return BigInteger.Divide(parse(a), 100).ToString();
    }

    public static string Multiply100(string a)
    {
        return (parse(a) * 100).ToString();
    }

    //a 是否大于 b (相等返回 false)
    public static bool isBigger(string a, string b)
    {
        return parse(a) > parse(b);
    }

    /// <summary>
    /// 显示用的短字符串: 小于一万原样显示，否则取最大的单位并保留两位小数 (舍去)，
    /// 例如 "12345" 显示 "1.23万"，"150000000" 显示 "1.5亿"
    /// </summary>
    public static string getShowString(string a)
    {
        BigInteger value = parse(a);
        string sign = value.Sign < 0 ? "-" : "";
        value = BigInteger.Abs(value);
        if (value < TEN_THOUSAND)
        {
            return sign + value.ToString();
        }

        int unitIndex = -1;
        BigInteger unitValue = BigInteger.One;
        // Stops at the last unit, so a value past the top unit shows a long integer part with that
        // unit.
        while (unitIndex < SHOW_UNITS.Length - 1 && value >= unitValue * TEN_THOUSAND)
        {
            unitValue *= TEN_THOUSAND;
            unitIndex++;
        }

        // Scaling by 100 before the division keeps two decimals: 12345 with unit 10000 gives 123
        // hundredths, so integer 1 and decimal 23, shown "1.23万".
        BigInteger hundredths = value * 100 / unitValue;
        BigInteger intPart = hundredths / 100;
        int decimalPart = (int)(hundredths % 100);

        string str = intPart.ToString();
        if (decimalPart > 0)
        {
            // For 150000000 the decimal is 50 and TrimEnd leaves "5", giving "1.5亿"; a decimal of
            // 5 pads to "05" first.
            str += "." + decimalPart.ToString("00").TrimEnd('0');
        }
        return sign + str + SHOW_UNITS[unitIndex];
    }

    static BigInteger parse(string value)
    {
        if (value == null)
        {
            return BigInteger.Zero;
        }
        value = value.Trim();
        int point = value.IndexOf('.');
        if (point >= 0)
        {
            value = value.Substring(0, point);
        }
        if (value.Length == 0 || value == "-" || value == "+")
        {
            return BigInteger.Zero;
        }
        // Any other text that is not a plain integer, such as "1e5" or "12a", makes
        // BigInteger.Parse throw FormatException.
        return BigInteger.Parse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
    }
}
