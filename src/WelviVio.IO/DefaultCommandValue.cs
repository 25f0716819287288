namespace WelviVio.IO
{
    /// <summary>
    /// 命令的默认值：DefaultIfNoSelection marks a pick that the palette cancelled itself; it is never shown.
    /// </summary>
    public class DefaultCommandValue
    {
        public static DefaultCommandValue Default { get; } = new DefaultCommandValue();

        public string DefaultIfNoSelection => "<DefaultIfNoSelection>";
    }
}
