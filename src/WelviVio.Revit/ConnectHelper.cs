using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace WelviVio.Revit
{
    /// <summary>
    /// Finds the connectors of tees, ducts and terminals that a connection uses.
    /// </summary>
    public partial class ConnectHelper
    {
        /// <summary>
        /// Direction tolerance of GetTeeOutConnector, as ConnAlignment.DEV_ANGLE.
        /// </summary>
        private const double DirectionTolerance = 0.001;

        /// <summary>
        /// The tee's main connector: Id 1, else its first connector.
        /// </summary>
        public Connector GetTeeMainConnector(FamilyInstance fitting)
        {
            var connectors = fitting.GetConnectors().ToList();
            return connectors.FirstOrDefault(c => c.Id == 1) ?? connectors.FirstOrDefault();
        }

        /// <summary>
        /// The fitting connector that mates with a duct end pointing along ductDir (its BasisZ is
        /// −ductDir), or null.
        /// </summary>
        public Connector GetTeeOutConnector(FamilyInstance fitting, XYZ ductDir)
        {
            return fitting.GetConnectors().FirstOrDefault(c => c.CoordinateSystem.BasisZ.IsAlmostEqualTo(-ductDir, DirectionTolerance));
        }

        /// <summary>
        /// The first fitting connector whose axis is not parallel to mainDir (the branch), or null.
        /// </summary>
        public Connector GetTeeSideConnector(FamilyInstance fitting, XYZ mainDir)
        {
            return fitting.GetConnectors().FirstOrDefault(c => c.CoordinateSystem.BasisZ.CrossProduct(mainDir).GetLength() > XYZExtension.AngleTolerance);
        }

        /// <summary>
        /// The duct's end connectors, start first (no curve connectors of take-offs).
        /// </summary>
        public List<Connector> GetDuctConnector(Duct duct)
        {
            return HYRevitTools.GetConnectorAll(duct);
        }

        /// <summary>
        /// The terminal's HVAC connector, else its first connector, or null.
        /// </summary>
        public Connector GetHYElementConnector(Element terminal)
        {
            return HYRevitTools.GetElementConnector(Domain.DomainHvac, terminal) ?? terminal.GetConnectors().FirstOrDefault();
        }
    }
}
