using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Collects duct fittings of a document.
    /// </summary>
    public class HYSystemElementFilter
    {
        private readonly Document doc;

        public HYSystemElementFilter(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// All duct-fitting instances now in the document.
        /// </summary>
        public List<Element> GetAllDuctFitting()
        {
            return new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_DuctFitting).WhereElementIsNotElementType().ToElements().ToList();
        }

        /// <summary>
        /// The first element of after whose Id is not in before, or null.
        /// </summary>
        public Element GetNewDuctFitting(List<Element> before, List<Element> after)
        {
            return after.FirstOrDefault(a => !before.Any(b => b.Id == a.Id));
        }
    }
}
