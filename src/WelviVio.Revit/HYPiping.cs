using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace WelviVio.Revit
{
    /// <summary>
    /// A duct (or other MEP curve) with its two end connectors. Start is connector 0 (the curve's
    /// start), End is connector 1, unless a pick point makes the end nearest the pick the Start.
    /// </summary>
    public class HYPiping<T> where T : MEPCurve
    {
        public T Piping { get; }

        public Connector StartConnector { get; }

        public Connector EndConnector { get; }

        public HYPiping(T piping)
        {
            Piping = piping;
            StartConnector = piping.ConnectorManager.Lookup(0);
            EndConnector = piping.ConnectorManager.Lookup(1);
        }

        /// <summary>
        /// The end nearest pickPoint becomes StartConnector.
        /// </summary>
        public HYPiping(T piping, XYZ pickPoint) : this(piping)
        {
            if (pickPoint != null && EndConnector.Origin.DistanceTo(pickPoint) < StartConnector.Origin.DistanceTo(pickPoint))
            {
                EndConnector = StartConnector;
                StartConnector = piping.ConnectorManager.Lookup(1);
            }
        }

        /// <summary>
        /// Profile of the duct's ends.
        /// </summary>
        public ConnectorProfileType Shape => StartConnector.Shape;

        /// <summary>
        /// Unit vector from the curve's start to its end.
        /// </summary>
        internal XYZ Direction => Axis(Piping);

        /// <summary>
        /// The end connector nearest point, connected or not (Start on a tie). The flag is not
        /// used: both ends are always considered.
        /// </summary>
        public Connector GetCloseConnector(XYZ point, bool flag = false)
        {
            return EndConnector.Origin.DistanceTo(point) < StartConnector.Origin.DistanceTo(point) ? EndConnector : StartConnector;
        }

        /// <summary>
        /// Same as GetCloseConnector.
        /// </summary>
        public Connector GetNearConnectorToPoint(XYZ point)
        {
            return GetCloseConnector(point);
        }

        /// <summary>
        /// Nearest point of the duct's centre segment; points beyond an end give that end.
        /// </summary>
        public XYZ GetProject(XYZ point)
        {
            var curve = (Piping.Location as LocationCurve).Curve;
            XYZ s = curve.GetEndPoint(0), v = curve.GetEndPoint(1) - s;
            var t = Math.Max(0, Math.Min(1, (point - s).DotProduct(v) / v.DotProduct(v)));
            return s + v * t;
        }

        /// <summary>
        /// Breaks the duct at point (MechanicalUtils.BreakCurve): this duct keeps start→point, a
        /// new one takes point→end. Returns both pieces, this one first.
        /// </summary>
        public List<T> Separate(XYZ point)
        {
            var doc = Piping.Document;
            var id = MechanicalUtils.BreakCurve(doc, Piping.Id, point);
            return new List<T> { Piping, (T)doc.GetElement(id) };
        }

        /// <summary>
        /// The two axes are perpendicular.
        /// </summary>
        public bool IsVertical(MEPCurve other)
        {
            return Direction.IsPerpendicularTo(Axis(other));
        }

        /// <summary>
        /// The two axes are parallel or opposite.
        /// </summary>
        public bool IsParallel(MEPCurve other)
        {
            return Direction.CrossProduct(Axis(other)).GetLength() < XYZExtension.AngleTolerance;
        }

        /// <summary>
        /// Diameter of a round duct; for other shapes the equivalent diameter
        /// 1.3·(ab)^0.625/(a+b)^0.25 of the width a and height b.
        /// </summary>
        public double GetDiameter()
        {
            if (Shape == ConnectorProfileType.Round)
            {
                return Piping.Diameter;
            }
            double a = Piping.Width, b = Piping.Height;
            return 1.3 * Math.Pow(a * b, 0.625) / Math.Pow(a + b, 0.25);
        }

        /// <summary>
        /// Width (index 0) or height (any other index); the diameter of a round duct.
        /// </summary>
        public double GetDuctWidthOrHeight(int index)
        {
            if (Shape == ConnectorProfileType.Round)
            {
                return Piping.Diameter;
            }
            return index == 0 ? Piping.Width : Piping.Height;
        }

        /// <summary>
        /// Height, or the diameter of a round duct.
        /// </summary>
        public double GetHeightOrDiameter()
        {
            return GetDuctWidthOrHeight(1);
        }

        private static XYZ Axis(MEPCurve curve)
        {
            var line = (curve.Location as LocationCurve).Curve;
            return (line.GetEndPoint(1) - line.GetEndPoint(0)).Normalize();
        }
    }
}
