// Part of the stand-in for the Revit API: vectors, transforms, lines and planes (feet and radians).
using System;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>An immutable point or vector in feet.</summary>
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static XYZ Zero => new XYZ(0, 0, 0);
        public static XYZ BasisX => new XYZ(1, 0, 0);
        public static XYZ BasisY => new XYZ(0, 1, 0);
        public static XYZ BasisZ => new XYZ(0, 0, 1);

        public XYZ Add(XYZ source) => new XYZ(X + source.X, Y + source.Y, Z + source.Z);
        public XYZ Subtract(XYZ source) => new XYZ(X - source.X, Y - source.Y, Z - source.Z);
        public XYZ Multiply(double value) => new XYZ(X * value, Y * value, Z * value);
        public XYZ Divide(double value) => new XYZ(X / value, Y / value, Z / value);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;

        public XYZ CrossProduct(XYZ source) =>
            new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>True when the vector is shorter than 1e-9 feet.</summary>
        public bool IsZeroLength() => GetLength() < 1e-9;

        /// <summary>The unit vector; a (near) zero vector gives the zero vector, never NaN.</summary>
        public XYZ Normalize() => IsZeroLength() ? Zero : Divide(GetLength());

        public double DistanceTo(XYZ source) => Subtract(source).GetLength();

        /// <summary>Each coordinate differs by at most the tolerance.</summary>
        public bool IsAlmostEqualTo(XYZ source, double tolerance) =>
            Math.Abs(X - source.X) <= tolerance && Math.Abs(Y - source.Y) <= tolerance
            && Math.Abs(Z - source.Z) <= tolerance;

        public bool IsAlmostEqualTo(XYZ source) => IsAlmostEqualTo(source, 1e-9);

        /// <summary>Unsigned angle in [0, π]; 0 when either vector is zero.</summary>
        public double AngleTo(XYZ source)
        {
            double l = GetLength() * source.GetLength();
            if (l < 1e-18)
                return 0;
            return Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(source) / l)));
        }

        /// <summary>Angle in [0, 2π) from this vector to <paramref name="right"/>, both projected
        /// onto the plane of <paramref name="normal"/>, counterclockwise about the normal.</summary>
        public double AngleOnPlaneTo(XYZ right, XYZ normal)
        {
            XYZ n = normal.Normalize();
            XYZ a = Subtract(n * DotProduct(n));
            XYZ b = right.Subtract(n * right.DotProduct(n));
            double angle = Math.Atan2(n.DotProduct(a.CrossProduct(b)), a.DotProduct(b));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double s) => a.Multiply(s);
        public static XYZ operator *(double s, XYZ a) => a.Multiply(s);
        public static XYZ operator /(XYZ a, double s) => a.Divide(s);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F9}, {1:F9}, {2:F9})", X, Y, Z);

        /// <summary>Rounds noise next to 0 and ±1 away, so axis-aligned frames stay exact after turns.</summary>
        internal XYZ Clean() => new XYZ(Clean(X), Clean(Y), Clean(Z));

        static double Clean(double v)
        {
            double r = Math.Round(v);
            return Math.Abs(v - r) < 1e-12 && Math.Abs(r) <= 1 ? r : v;
        }
    }

    /// <summary>A rigid transform (rotation, possibly a reflection, and a translation).</summary>
    public class Transform
    {
        internal Transform(XYZ origin, XYZ basisX, XYZ basisY, XYZ basisZ)
        {
            Origin = origin;
            BasisX = basisX.Clean();
            BasisY = basisY.Clean();
            BasisZ = basisZ.Clean();
        }

        public XYZ Origin { get; }
        public XYZ BasisX { get; }
        public XYZ BasisY { get; }
        public XYZ BasisZ { get; }

        public bool HasReflection => BasisX.CrossProduct(BasisY).DotProduct(BasisZ) < 0;

        public XYZ OfVector(XYZ v) => BasisX * v.X + BasisY * v.Y + BasisZ * v.Z;
        public XYZ OfPoint(XYZ p) => Origin + OfVector(p);

        /// <summary>This transform applied after <paramref name="right"/>.</summary>
        public Transform Multiply(Transform right) =>
            new Transform(OfPoint(right.Origin), OfVector(right.BasisX), OfVector(right.BasisY), OfVector(right.BasisZ));

        /// <summary>The inverse (the bases are orthonormal, so the rotation part is transposed).</summary>
        public Transform Inverse
        {
            get
            {
                var x = new XYZ(BasisX.X, BasisY.X, BasisZ.X);
                var y = new XYZ(BasisX.Y, BasisY.Y, BasisZ.Y);
                var z = new XYZ(BasisX.Z, BasisY.Z, BasisZ.Z);
                var t = new Transform(XYZ.Zero, x, y, z);
                return new Transform(-t.OfVector(Origin), x, y, z);
            }
        }

        public static Transform CreateTranslation(XYZ vector) =>
            new Transform(vector, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);

        /// <summary>Rotation by <paramref name="angle"/> (right-hand rule) about the axis through the point.</summary>
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ origin)
        {
            XYZ k = axis.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Func<XYZ, XYZ> turn = v => v * c + k.CrossProduct(v) * s + k * (k.DotProduct(v) * (1 - c));
            var r = new Transform(XYZ.Zero, turn(XYZ.BasisX), turn(XYZ.BasisY), turn(XYZ.BasisZ));
            return new Transform(origin - r.OfVector(origin), r.BasisX, r.BasisY, r.BasisZ);
        }

        /// <summary>Reflection in a plane.</summary>
        internal static Transform CreateReflection(Plane plane)
        {
            XYZ n = plane.Normal;
            Func<XYZ, XYZ> mirror = v => v - n * (2 * n.DotProduct(v));
            return new Transform(n * (2 * n.DotProduct(plane.Origin)), mirror(XYZ.BasisX), mirror(XYZ.BasisY), mirror(XYZ.BasisZ));
        }
    }

    /// <summary>A curve; in the stand-in every curve is a <see cref="Line"/>.</summary>
    public abstract class Curve
    {
        public abstract bool IsBound { get; }
        public abstract double Length { get; }
        public abstract XYZ GetEndPoint(int index);
        public abstract IntersectionResult Project(XYZ point);
        public abstract XYZ Evaluate(double parameter, bool normalized);
    }

    /// <summary>A straight line, bound (start to end, raw parameter 0..Length) or unbound.</summary>
    public class Line : Curve
    {
        readonly XYZ end;

        Line(XYZ origin, XYZ direction, XYZ end)
        {
            Origin = origin;
            Direction = direction;
            this.end = end;
        }

        /// <summary>The start point (bound) or the point the line was made through (unbound).</summary>
        public XYZ Origin { get; }
        /// <summary>Unit direction.</summary>
        public XYZ Direction { get; }

        public override bool IsBound => end != null;
        public override double Length => IsBound ? Origin.DistanceTo(end) : double.PositiveInfinity;

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            if (endpoint1.DistanceTo(endpoint2) < 1e-9)
                throw new Exceptions.ArgumentException("The end points of the line are too close together.");
            return new Line(endpoint1, (endpoint2 - endpoint1).Normalize(), endpoint2);
        }

        /// <summary>A bound line without the length check (the line of a duct squeezed to nothing).</summary>
        internal static Line Bound(XYZ start, XYZ end) => new Line(start, (end - start).Normalize(), end);

        public static Line CreateUnbound(XYZ origin, XYZ direction)
        {
            if (direction.IsZeroLength())
                throw new Exceptions.ArgumentException("The direction of the line is zero.");
            return new Line(origin, direction.Normalize(), null);
        }

        public override XYZ GetEndPoint(int index)
        {
            if (!IsBound || index < 0 || index > 1)
                throw new Exceptions.InvalidOperationException("The line has no end point " + index + ".");
            return index == 0 ? Origin : end;
        }

        public override IntersectionResult Project(XYZ point)
        {
            double t = (point - Origin).DotProduct(Direction);
            if (IsBound)
                t = Math.Max(0, Math.Min(Length, t));
            XYZ p = Origin + Direction * t;
            return new IntersectionResult(p, t, p.DistanceTo(point));
        }

        public override XYZ Evaluate(double parameter, bool normalized) =>
            Origin + Direction * (normalized && IsBound ? parameter * Length : parameter);
    }

    /// <summary>Result of <see cref="Curve.Project"/>.</summary>
    public class IntersectionResult
    {
        internal IntersectionResult(XYZ point, double parameter, double distance)
        {
            XYZPoint = point;
            Parameter = parameter;
            Distance = distance;
        }

        public XYZ XYZPoint { get; }
        public double Parameter { get; }
        public double Distance { get; }
    }

    public class Plane
    {
        Plane(XYZ normal, XYZ origin)
        {
            Normal = normal;
            Origin = origin;
        }

        public XYZ Normal { get; }
        public XYZ Origin { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            if (normal.IsZeroLength())
                throw new Exceptions.ArgumentException("The normal of the plane is zero.");
            return new Plane(normal.Normalize(), origin);
        }
    }
}
