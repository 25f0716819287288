/*
 * Narrows the base duct selection filter for picks: an element passes only if the base allows it
 * and HYRevitTools.IsRiserDuct rejects it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI.Selection;
using WelviVio.HVAC;

namespace WelviVio.Revit
{
    /// <summary>
    /// Picks ducts that are not risers.
    /// </summary>
    public class HorizonDuctFilter : DuctSelectionFilter, ISelectionFilter
    {
        public new bool AllowElement(Element elem)
        {
            return base.AllowElement(elem) && !HYRevitTools.IsRiserDuct((Duct)elem);
        }
    }
}
