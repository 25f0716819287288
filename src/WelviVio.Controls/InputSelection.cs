namespace WelviVio.Controls
{
    /// <summary>输入限制 of an HYTextBox: whether only a number may be typed.</summary>
    public enum InputSelection
    {
        不限制 = 0,
        限制输入 = 1,
        Number = 限制输入,
    }
}
