namespace WelviVio.Controls
{
    /// <summary>
    /// 取值范围 of an HYTextBox. When Max is not above Min (as with (0, 0)) there is no limit.
    /// </summary>
    public struct MostValue
    {
        public MostValue(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }

        public double Max { get; }
    }
}
