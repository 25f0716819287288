using WelviVio.HVAC;

namespace WelviVio.Revit
{
    /// <summary>
    /// Picks air terminals only; the same filter as DuctTerminalSelectionFilter.
    /// </summary>
    public class DuctTerminalFilter : DuctTerminalSelectionFilter
    {
    }
}
