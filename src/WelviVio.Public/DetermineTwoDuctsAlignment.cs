using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Revit;

namespace WelviVio.Public
{
    /// <summary>
    /// Compares the sections of two ducts as seen along a view direction: which faces are flush
    /// and whether they are centred, vertically and across the view (see Alignments). Offsets in
    /// the sizing code are measured from the main's bottom, so tops flush is main height − side
    /// height/2 (Left), bottoms flush is side height/2 (Center), centred is main height/2 (Right).
    /// </summary>
    public class DetermineTwoDuctsAlignment
    {
        /// <summary>
        /// Faces or centres closer than 1 mm count as flush.
        /// </summary>
        private const double Tolerance = 1 / 304.8;

        private readonly XYZ up, side;

        private readonly Duct first, second;

        public DetermineTwoDuctsAlignment(XYZ viewDir, Duct first, Duct second)
        {
            var d = viewDir.Normalize();
            var vertical = XYZ.BasisZ - d * d.Z;
            up = vertical.IsZeroLength() ? XYZ.BasisY : vertical.Normalize();
            side = up.CrossProduct(d);
            this.first = first;
            this.second = second;
        }

        /// <summary>
        /// Every vertical relation that holds (Left, Center, Right); empty when none does.
        /// </summary>
        public List<Alignments> GetVerticalAlignmentsByTwoDucts()
        {
            return Relations(up, Alignments.Left, Alignments.Center, Alignments.Right);
        }

        /// <summary>
        /// Every horizontal relation that holds (Up, Down, Middle); empty when none does, e.g. when
        /// a duct runs across the view.
        /// </summary>
        public List<Alignments> GetHorizontalAlignmentsByTwoDucts()
        {
            return Relations(side, Alignments.Up, Alignments.Down, Alignments.Middle);
        }

        private List<Alignments> Relations(XYZ u, Alignments high, Alignments low, Alignments centre)
        {
            var list = new List<Alignments>();
            double c1, h1, c2, h2;
            if (!Extent(first, u, out c1, out h1) || !Extent(second, u, out c2, out h2))
            {
                return list;
            }
            if (Math.Abs(c1 + h1 - c2 - h2) < Tolerance)
            {
                list.Add(high);
            }
            if (Math.Abs(c1 - h1 - c2 + h2) < Tolerance)
            {
                list.Add(low);
            }
            if (Math.Abs(c1 - c2) < Tolerance)
            {
                list.Add(centre);
            }
            return list;
        }

        /// <summary>
        /// Centre and half size of the duct's section along u; false when the duct runs along u.
        /// </summary>
        private static bool Extent(Duct duct, XYZ u, out double centre, out double half)
        {
            var end = new HYPiping<Duct>(duct).StartConnector;
            var frame = end.CoordinateSystem;
            centre = end.Origin.DotProduct(u);
            half = end.Shape == ConnectorProfileType.Round ? end.Radius
                : (end.Width * Math.Abs(frame.BasisX.DotProduct(u)) + end.Height * Math.Abs(frame.BasisY.DotProduct(u))) / 2;
            return Math.Abs(frame.BasisZ.DotProduct(u)) < XYZExtension.AngleTolerance;
        }
    }
}
