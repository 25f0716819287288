namespace HYRevitCode
{
    /// <summary>
    /// Stands in for the maker's Windows keyboard and mouse hook, which ran while the duct-connect
    /// palette was picking. There are no Windows hooks on this platform, so nothing is installed:
    /// the hook is running from its creation until HookStop.
    /// </summary>
    public class EntQuickSel
    {
        public bool IsRunning { get; private set; } = true;

        /// <summary>Ends the hook.</summary>
        public void HookStop()
        {
            IsRunning = false;
        }
    }
}
