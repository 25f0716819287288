namespace HYRevitCode
{
    /// <summary>
    /// Stands in for the maker's Windows keyboard and mouse hook, which ran while the duct-connect
    /// palette was picking. There are no Windows hooks on this platform, so nothing is installed.
    /// </summary>
    public class EntQuickSel
    {
        /// <summary>Ends the hook: there is nothing to remove.</summary>
        public void HookStop()
        {
        }
    }
}
