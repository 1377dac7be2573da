/*
 * Percentage maths on integer strings, through StringMath, for values too large for built-in
 * types. Coefficients are in ten-thousandths: the product is taken and the last four digits are
 * dropped to divide by 10000. calc_Percentage scales a value, sub_Percentage scales it by 10000
 * minus the coefficient, and getPercentage gives one value as a whole percent of another. Update
 * runs the test switches.
 */
using UnityEngine;

public class StringMathTools : MonoBehaviour
{
    public bool testValue;

    /// <summary>
    /// 值1
    /// </summary>
    public string value1;
    /// <summary>
    /// 值2
    /// </summary>
    public string value2;

    public bool test1;
    public bool test2;


    // Update is called once per frame
    public void Update()
    {
        if (test1)
        {
            test1 = false;
            test1Logic();
        }
        if (test2)
        {
            test2 = false;
            test2Logic();
        }
    }

    /// <summary>
    /// 计算百分比
    /// 字符串计算
    /// </summary>
    /// <param name="value">属性值</param>
    /// <param name="coefficient">属性服务器返回的百分比万分位</param>
    /// <returns></returns>
    public static string calc_Percentage(string value, string coefficient, bool addOldValue = false)
    {
        if (addOldValue)
        {
            // Adding 10000 turns an increase into a total. For example, value 200 with coefficient
            // 2500 gives 200 × 12500 = 2500000, which becomes 250.
            coefficient = StringMath.Add(coefficient, "10000");
        }

        //去除百分万分位增加的4个零
        return removePercentage(StringMath.Mult(value, coefficient));


    }

    /// <summary>
    /// 计算百分比
    /// 字符串计算
    /// </summary>
    /// <param name="value">属性值</param>
    /// <param name="coefficient">属性服务器返回的百分比万分位</param>
    /// <returns></returns>
    public static string sub_Percentage(string value, string coefficient)
    {

        // For example, value 200 with coefficient 2500 gives 200 × 7500 = 1500000, which is cut to
        // 150.
        string sub = StringMath.Sub("10000", coefficient);
        return removePercentage(StringMath.Multiply(value, sub));
    }



    /// <summary>
    /// 字符串去除最后的4个零运行除法运算
    /// </summary>
    /// <param name="value">字符串</param>
    /// <returns></returns>
    public static string removePercentage(string value)
    {
        // Drops digits rather than rounding, and any result of four digits or fewer, such as
        // "9999", becomes "0".
        if (value.Length > 4)
        {
            value = value.Substring(0, value.Length - 4);
        }
        else
        {
            value = "0";
        }
        return value;
    }



    public void test1Logic()
    {

    }

    public void test2Logic()
    {
        Debug.LogError(calc_Percentage(value1, value2));
    }


    /// <summary>
    /// 百分比
    /// 获取值1占值2的百分比 整数返回
    /// </summary>
    /// <param name="one"></param>
    /// <param name="two"></param>
    /// <returns></returns>
    public static int getPercentage(string one, string two)
    {
        // Computes one × 100 divided by two; for example, 30 and 120 give 3000 / 120 = 25. A
        // result that int.Parse rejects goes to the catch branch, which ends by returning 0.
        var value = StringMath.Dev(StringMath.Multiply100(one), two);
        try
        {
            return int.Parse(value);
        }
        catch (System.Exception e)
        {
            Debug.LogError("原值 " + one + ":" + two);
            Debug.LogException(e);
            GzBaseDebug.ThrowError("这里出错了");
            GzBaseDebug.ThrowError("这里出错了");
            GzBaseDebug.ThrowError("这里出错了");
            return 0;
        }
    }
}
