using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管截面与平面位置：a horizontal duct seen from above, for placing terminals against it.
    /// Along = distance from the start along the axis (0..Length on the duct); Across = signed distance
    /// from the axis, positive on the left of start→end; heights Zc (axis), Zb (bottom face), Zt (top face).
    /// </summary>
    internal sealed class DuctSection
    {
        /// <summary>
        /// 3 mm, the tolerance of the fitting placement.
        /// </summary>
        internal const double Tol = FittingPlacement.Tol;

        internal readonly Duct Duct;
        internal readonly XYZ Start, U, N;
        internal readonly double Length, HalfWidth, HalfHeight, Zc;
        internal readonly bool Round;

        internal DuctSection(Duct duct)
        {
            Duct = duct;
            Curve c = (duct.Location as LocationCurve).Curve;
            Start = c.GetEndPoint(0);
            XYZ d = c.GetEndPoint(1) - Start;
            U = new XYZ(d.X, d.Y, 0);
            Length = U.GetLength();
            if (Length < Tol)
            {
                throw new InvalidOperationException("立管不能连接风口！");
            }
            U = U / Length;
            N = XYZ.BasisZ.CrossProduct(U);
            Round = duct.ConnectorManager.Lookup(0).Shape == ConnectorProfileType.Round;
            HalfWidth = (Round ? duct.Diameter : duct.Width) / 2;
            HalfHeight = (Round ? duct.Diameter : duct.Height) / 2;
            Zc = Start.Z;
        }

        internal double Zb => Zc - HalfHeight;

        internal double Zt => Zc + HalfHeight;

        internal double Along(XYZ p) => (p - Start).DotProduct(U);

        internal double Across(XYZ p) => (p - Start).DotProduct(N);

        /// <summary>
        /// The foot of p on the axis line, at height z.
        /// </summary>
        internal XYZ Foot(XYZ p, double z)
        {
            XYZ f = Start + U * Along(p);
            return new XYZ(f.X, f.Y, z);
        }

        /// <summary>
        /// p's foot lies between the duct's ends.
        /// </summary>
        internal bool Alongside(XYZ p) => Along(p) >= -Tol && Along(p) <= Length + Tol;

        /// <summary>
        /// p lies over or under the duct's plan outline (location 33), 3 mm inside its edges: a point on a side
        /// face is beside the duct.
        /// </summary>
        internal bool Over(XYZ p) => Alongside(p) && Math.Abs(Across(p)) < HalfWidth - Tol;

        /// <summary>
        /// Plan distance from p to the duct's outline (0 over or under it).
        /// </summary>
        internal double PlanGap(XYZ p)
        {
            double s = Math.Max(0, Math.Max(-Along(p), Along(p) - Length));
            double t = Math.Max(0, Math.Abs(Across(p)) - HalfWidth);
            return Math.Sqrt(s * s + t * t);
        }

        /// <summary>
        /// 11 (SideLeftTop) or 22 (SideRightBottom), judged as the plan is drawn: the duct's direction is
        /// taken pointing right (or up when it runs straight up the drawing); the top (or left) side is 11.
        /// </summary>
        internal int Side(XYZ p)
        {
            bool flip = U.X < -1e-9 || (Math.Abs(U.X) <= 1e-9 && U.Y < 0);
            return (flip ? -Across(p) : Across(p)) > 0 ? 11 : 22;
        }

        /// <summary>
        /// Unit plan vector from the axis toward p's side.
        /// </summary>
        internal XYZ Out(XYZ p) => Across(p) >= 0 ? N : -N;

        /// <summary>
        /// The point of the side face on p's side, level with height h, at p's foot. A round duct's face
        /// is its surface at that height.
        /// </summary>
        internal XYZ SidePoint(XYZ p, double h)
        {
            double dz = h - Zc;
            double off = Round ? Math.Sqrt(Math.Max(0, HalfWidth * HalfWidth - dz * dz)) : HalfWidth;
            return Foot(p, h) + Out(p) * off;
        }

        /// <summary>
        /// 支管高度：the axis height of a side branch of half size r. alignType 1 centres it; 0 (bottom-aligned,
        /// large) and 2 (bottom-aligned, small) both put the branch's bottom on the duct's bottom, the branch
        /// being the smaller duct. A round duct's branches are always centred.
        /// </summary>
        internal double BranchHeight(int alignType, double r) => Round || alignType == 1 ? Zc : Zb + r;

        /// <summary>
        /// p lies inside the duct's body (within its outline and between its faces).
        /// </summary>
        internal bool Inside(XYZ p) => Over(p) && p.Z > Zb + Tol && p.Z < Zt - Tol;
    }
}
