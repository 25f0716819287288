namespace WelviVio.LIB
{
    /// <summary>
    /// Revit版本: names the year folder of the family library.
    /// </summary>
    public static class RevitVersion
    {
        public static string Version
        {
            get { return "2020"; }
        }
    }
}
