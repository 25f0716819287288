using System;
using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// A line that remembers the segment it was built from. MakeUnBound makes projections use the
    /// infinite line, while IsPointOnLine keeps testing the original segment.
    /// </summary>
    public class HYLine
    {
        private const double Tolerance = 1e-6;

        private readonly XYZ start, end;

        public Line Line { get; private set; }

        /// <summary>
        /// A bound line is remembered as its segment, an unbound one as infinite.
        /// </summary>
        public HYLine(Line line)
        {
            Line = line;
            if (line.IsBound)
            {
                start = line.GetEndPoint(0);
                end = line.GetEndPoint(1);
            }
        }

        public HYLine(XYZ start, XYZ end)
        {
            this.start = start;
            this.end = end;
            Line = Line.CreateBound(start, end);
        }

        /// <summary>
        /// Projections go on the infinite line from now on; no-op for an unbound line.
        /// </summary>
        public void MakeUnBound()
        {
            if (Line.IsBound)
            {
                Line = Line.CreateUnbound(start, (end - start).Normalize());
            }
        }

        /// <summary>
        /// Foot of the perpendicular from p, clamped to the ends while the line is bound.
        /// </summary>
        public XYZ GetProject(XYZ p)
        {
            if (Line.IsBound)
            {
                return Foot(p);
            }
            return Line.Origin + Line.Direction * (p - Line.Origin).DotProduct(Line.Direction);
        }

        /// <summary>
        /// p lies on the original segment, or on the line when it was built unbound.
        /// </summary>
        public bool IsPointOnLine(XYZ p)
        {
            var foot = start == null ? GetProject(p) : Foot(p);
            return foot.DistanceTo(p) < Tolerance;
        }

        /// <summary>
        /// The directions are perpendicular.
        /// </summary>
        public bool IsVertical(Line other)
        {
            return Line.Direction.IsPerpendicularTo(other.Direction);
        }

        private XYZ Foot(XYZ p)
        {
            var v = end - start;
            var t = (p - start).DotProduct(v) / v.DotProduct(v);
            return start + v * Math.Max(0, Math.Min(1, t));
        }
    }
}
