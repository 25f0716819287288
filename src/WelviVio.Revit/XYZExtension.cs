using System;
using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Direction tests on XYZ vectors.
    /// </summary>
    public static class XYZExtension
    {
        /// <summary>
        /// Tolerance of the direction tests: the cosine (perpendicular) or sine (parallel) of the
        /// angle between two unit vectors, about 0.06°.
        /// </summary>
        public const double AngleTolerance = 0.001;

        /// <summary>
        /// The two vectors are perpendicular within AngleTolerance.
        /// </summary>
        public static bool IsPerpendicularTo(this XYZ a, XYZ b)
        {
            return Math.Abs(a.Normalize().DotProduct(b.Normalize())) < AngleTolerance;
        }
    }
}
