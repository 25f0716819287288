using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Parameters and connectors of elements.
    /// </summary>
    public static class ElementExtension
    {
        /// <summary>
        /// The parameter of that name, or null when the element has none.
        /// </summary>
        public static Parameter GetParameter(this Element element, string name)
        {
            return element.LookupParameter(name);
        }

        /// <summary>
        /// The built-in parameter, or null when the element has none.
        /// </summary>
        public static Parameter GetParameter(this Element element, BuiltInParameter parameter)
        {
            return element.get_Parameter(parameter);
        }

        /// <summary>
        /// Connectors of a duct or family instance by Id; none for other elements.
        /// </summary>
        public static IEnumerable<Connector> GetConnectors(this Element element)
        {
            var manager = (element as MEPCurve)?.ConnectorManager ?? (element as FamilyInstance)?.MEPModel?.ConnectorManager;
            if (manager == null)
            {
                return Enumerable.Empty<Connector>();
            }
            return manager.Connectors.Cast<Connector>().OrderBy(c => c.Id);
        }
    }
}
