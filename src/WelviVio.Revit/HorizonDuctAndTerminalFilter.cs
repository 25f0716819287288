using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI.Selection;
using WelviVio.HVAC;

namespace WelviVio.Revit
{
    /// <summary>
    /// Picks air terminals and ducts that are not risers.
    /// </summary>
    public class HorizonDuctAndTerminalFilter : DuctAndTerminalSelectionFilter, ISelectionFilter
    {
        public new bool AllowElement(Element elem)
        {
            return base.AllowElement(elem) && !(elem is Duct duct && HYRevitTools.IsRiserDuct(duct));
        }
    }
}
