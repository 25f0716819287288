namespace WelviVio.Controls
{
    /// <summary>数字类型 of an HYTextBox: whether a decimal point may be typed.</summary>
    public enum NumberType
    {
        不限 = 0,
        整数 = 1,
        Integer = 整数,
        Int = 整数,
        正实数 = 2,
        Decimal = 正实数,
    }
}
