using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

namespace Assist
{
    /// <summary>
    /// Selection calls, the same on every Revit version.
    /// </summary>
    public static class RevitVersionFuncs
    {
        public static void ClearSelection(Selection sel)
        {
            sel.SetElementIds(new List<ElementId>());
        }
    }
}
