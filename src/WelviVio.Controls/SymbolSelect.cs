namespace WelviVio.Controls
{
    /// <summary>符号限制 of an HYTextBox: whether the number must be positive.</summary>
    public enum SymbolSelect
    {
        不限制 = 0,
        强制为正 = 1,
        Positive = 强制为正,
    }
}
