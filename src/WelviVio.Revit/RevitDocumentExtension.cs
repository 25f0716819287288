using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Element lookup and deletion on a document.
    /// </summary>
    public static class RevitDocumentExtension
    {
        /// <summary>
        /// The element, or null for a null or invalid id.
        /// </summary>
        public static Element GetElementById(this Document doc, ElementId id)
        {
            if (id == null || id == ElementId.InvalidElementId)
            {
                return null;
            }
            return doc.GetElement(id);
        }

        /// <summary>
        /// The element a pick refers to.
        /// </summary>
        public static Element GetElementByRef(this Document doc, Reference reference)
        {
            return doc.GetElement(reference);
        }

        public static void DeleteElement(this Document doc, Element element)
        {
            doc.Delete(element.Id);
        }
    }
}
