using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using WelviVio.Controls;

namespace WelviVio.Revit
{
    /// <summary>
    /// Geometry, lookup and view helpers.
    /// </summary>
    public static class HYRevitTools
    {
        /// <summary>
        /// Intersection in plan of the lines a1-a2 and b1-b2, taken on the second line (its Z
        /// included); null when they are parallel in plan.
        /// </summary>
        public static XYZ GetDLineP(XYZ a1, XYZ a2, XYZ b1, XYZ b2)
        {
            XYZ da = a2 - a1, db = b2 - b1, ab = b1 - a1;
            var cross = da.X * db.Y - da.Y * db.X;
            if (Math.Abs(cross) <= XYZExtension.AngleTolerance * Math.Sqrt((da.X * da.X + da.Y * da.Y) * (db.X * db.X + db.Y * db.Y)))
            {
                return null;
            }
            return b1 + db * ((ab.X * da.Y - ab.Y * da.X) / cross);
        }

        public static XYZ SetZToSpecValue(XYZ p, double z)
        {
            return new XYZ(p.X, p.Y, z);
        }

        /// <summary>
        /// Angle from 'from' to 'to' counter-clockwise about normal, 0..2π.
        /// </summary>
        public static double GetAngleOnPlaneTo(XYZ from, XYZ to, XYZ normal)
        {
            return from.AngleOnPlaneTo(to, normal);
        }

        /// <summary>
        /// Angle between a and b, 0..π, or 2π minus it when a×b points against normal.
        /// </summary>
        public static double GetTwoVectorAngle(XYZ a, XYZ b, XYZ normal)
        {
            var angle = a.AngleTo(b);
            return a.CrossProduct(b).DotProduct(normal) < 0 ? 2 * Math.PI - angle : angle;
        }

        /// <summary>
        /// The loaded symbol of that family; a trailing ".rfa" on the name is ignored. Null when
        /// none is loaded.
        /// </summary>
        public static FamilySymbol GetFamilySymbol(string familyName, Document doc)
        {
            var name = familyName.EndsWith(".rfa", StringComparison.OrdinalIgnoreCase) ? familyName.Substring(0, familyName.Length - 4) : familyName;
            return new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .FirstOrDefault(s => s.FamilyName == name || s.FamilyName == familyName);
        }

        /// <summary>
        /// The highest level at or below point; when there is none, viewLevel, or else the lowest
        /// level.
        /// </summary>
        public static Level GetLevelClose(Level viewLevel, XYZ point, Document doc)
        {
            var levels = new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            return levels.LastOrDefault(l => l.Elevation <= point.Z + 1e-6) ?? viewLevel ?? levels.FirstOrDefault();
        }

        /// <summary>
        /// The duct's axis is vertical.
        /// </summary>
        public static bool IsRiserDuct(Duct duct)
        {
            return new HYPiping<Duct>(duct).Direction.CrossProduct(XYZ.BasisZ).GetLength() < XYZExtension.AngleTolerance;
        }

        /// <summary>
        /// The duct's end connectors by Id (no curve connectors of take-offs).
        /// </summary>
        public static List<Connector> GetConnectorAll(Duct duct)
        {
            return duct.GetConnectors().Where(c => c.ConnectorType == ConnectorType.End).ToList();
        }

        /// <summary>
        /// The element's first connector of that domain, or null.
        /// </summary>
        public static Connector GetElementConnector(Domain domain, Element elem)
        {
            return GetElementConnector(elem, domain).FirstOrDefault();
        }

        /// <summary>
        /// The element's connectors of that domain.
        /// </summary>
        public static List<Connector> GetElementConnector(Element elem, Domain domain)
        {
            return elem.GetConnectors().Where(c => c.Domain == domain).ToList();
        }

        /// <summary>
        /// True when the active view's type is allowed. Otherwise tells the user (message, or a
        /// default text) unless quiet, and returns false.
        /// </summary>
        public static bool ViewCheck(UIDocument uiDoc, List<ViewType> allowed, bool quiet = false, string message = "")
        {
            if (allowed.Contains(uiDoc.Document.ActiveView.ViewType))
            {
                return true;
            }
            if (!quiet)
            {
                HYMessageBox.Show(string.IsNullOrEmpty(message) ? "当前视图不支持此命令，请切换视图后再试！" : message);
            }
            return false;
        }
    }
}
