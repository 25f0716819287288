using WelviVio.HVAC;

namespace WelviVio.Revit
{
    /// <summary>
    /// Picks ducts only; the same filter as DuctSelectionFilter.
    /// </summary>
    public class DuctFilter : DuctSelectionFilter
    {
    }
}
