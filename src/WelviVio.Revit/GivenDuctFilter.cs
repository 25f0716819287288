using Autodesk.Revit.DB.Mechanical;
using WelviVio.HVAC;

namespace WelviVio.Revit
{
    /// <summary>
    /// Picks the given duct only; the same filter as ConfirmDuctSelectionFilter.
    /// </summary>
    public class GivenDuctFilter : ConfirmDuctSelectionFilter
    {
        public GivenDuctFilter(Duct duct) : base(duct)
        {
        }
    }
}
