using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 管件放置：把管件族放到风管端部，使管件的连接件正对这些端部，设置尺寸并连接。
    /// Shared by the duct-to-duct fittings of HYDuctConnect and by the terminal connections.
    /// </summary>
    internal static class FittingPlacement
    {
        /// <summary>
        /// Direction tolerance: length of the difference of two unit vectors.
        /// </summary>
        private const double DirTol = 0.001;

        /// <summary>
        /// Distance tolerance, 3 mm in feet.
        /// </summary>
        internal const double Tol = 3.0 / 304.8;

        /// <summary>
        /// A duct that receives a fitting keeps at least this length (10 mm).
        /// </summary>
        private const double MinLength = 10.0 / 304.8;

        /// <summary>
        /// Places an instance of <paramref name="fs"/> so that every connector in <paramref name="ends"/> meets a
        /// fitting connector that faces it, sizes the fitting from the ducts and connects them.
        /// Contract:
        /// <list type="bullet">
        /// <item>ends: free end connectors (of ducts, or of any element), BasisZ pointing out of their owner toward
        /// the fitting; the owner's axis is the line through Origin along BasisZ. Their count must not exceed the
        /// fitting's connectors. A connected end is refused.</item>
        /// <item>Each end gets its own fitting connector of the same profile (rect/round/oval). The fitting is rotated
        /// so that each of them points exactly against its end (BasisZ opposite, tolerance 0.001); for rectangular
        /// pairs a rotation that keeps the widths parallel is preferred (otherwise width and height are swapped when
        /// the fitting is sized), then one that keeps the family upright. The fitting's own connector angles must therefore match the ducts' angles.</item>
        /// <item>Position: every fitting connector is put on its end's axis (least squares), and a free direction left
        /// by parallel axes is filled by centring the fitting between the ends. A connector further than 3 mm from its
        /// axis fails ("axes don't meet"). A duct end may move along its axis (that is how the fitting trims or
        /// extends it) but the duct must keep 10 mm of length.</item>
        /// <item>Sizes: the instance parameters 风管宽度-接连接件{Id}, 风管高度-接连接件{Id} (rect) and 风管直径-接连接件{Id}
        /// (round), where the family has them, take the size of the end connected to connector {Id}.</item>
        /// <item>Then each end is connected to its fitting connector (the duct end snaps onto it).</item>
        /// <item>Must run inside an open transaction. On failure it returns null with <paramref name="err"/> set, and
        /// the document is as before (the placed instance is deleted, nothing was connected).</item>
        /// </list>
        /// </summary>
        /// <param name="doc">文档</param>
        /// <param name="fs">管件类型</param>
        /// <param name="ends">要连接的端部连接件</param>
        /// <param name="err">错误信息</param>
        /// <returns>管件，失败为 null</returns>
        internal static FamilyInstance Place(Document doc, FamilySymbol fs, IList<Connector> ends, out string err)
        {
            err = Refused(fs, ends);
            if (err != "")
            {
                return null;
            }
            Level level = (ends[0].Owner as MEPCurve)?.ReferenceLevel ?? doc.ActiveView?.GenLevel
                ?? new FilteredElementCollector(doc).OfClass(typeof(Level)).FirstElement() as Level;
            FamilyInstance fi = doc.Create.NewFamilyInstance(ends[0].Origin, fs, level, StructuralType.NonStructural);
            List<Connector> matched;
            err = Fit(doc, fi, ends, out matched);
            if (err != "")
            {
                doc.Delete(fi.Id);
                return null;
            }
            err = Move(doc, fi, ends, matched);
            if (err != "")
            {
                doc.Delete(fi.Id);
                return null;
            }
            for (int i = 0; i < ends.Count; i++)
            {
                Size(fi, matched[i], ends[i]);
                ends[i].ConnectTo(matched[i]);
            }
            return fi;
        }

        /// <summary>
        /// 侧接：puts the take-off fs on the main with Document.Create.NewTakeoffFitting for the free branch end (its
        /// BasisZ pointing at the main; a duct end or a terminal's connector). The call takes the take-off from the main
        /// type's Junctions rules, so fs goes first there for the call and is taken out right after. Connector 1's size
        /// parameters are then set from the end (connector 2, joined to the main's new curve connector, follows them
        /// in the add-in's families), and a branch duct must keep 10 mm. On failure it returns null with
        /// <paramref name="err"/> set; the callers' SubTransaction undoes what was done.
        /// </summary>
        internal static FamilyInstance TakeOff(FamilySymbol fs, Connector end, Duct main, out string err)
        {
            err = Refused(fs, new[] { end });
            if (err != "")
            {
                return null;
            }
            XYZ dz = end.CoordinateSystem.BasisZ;
            RoutingPreferenceManager rules = main.DuctType.RoutingPreferenceManager;
            rules.AddRule(RoutingPreferenceRuleGroupType.Junctions, new RoutingPreferenceRule(fs.Id, ""), 0);
            FamilyInstance fi;
            try
            {
                fi = main.Document.Create.NewTakeoffFitting(end, main);
            }
            catch (Exception ex)
            {
                err = "无法放置侧接管件：" + ex.Message;
                return null;
            }
            finally
            {
                rules.RemoveRule(RoutingPreferenceRuleGroupType.Junctions, 0);
            }
            Connector c = fi.MEPModel.ConnectorManager.Lookup(1);
            Size(fi, c, end);
            Connector far = OtherEnd(end);
            if (far != null && (c.Origin - far.Origin).DotProduct(dz) < MinLength)
            {
                err = "风管长度不足，无法放置管件！";
                return null;
            }
            return fi;
        }

        /// <summary>
        /// "" when the fitting can join the ends: there is a symbol (activated here) and the ends are free.
        /// </summary>
        private static string Refused(FamilySymbol fs, IList<Connector> ends)
        {
            if (fs == null)
            {
                return "未找到管件族！";
            }
            if (ends.Count == 0 || ends.Any(e => e == null || e.IsConnected))
            {
                return "风管端部已有连接构件，请断开后再操作！";
            }
            if (!fs.IsActive)
            {
                fs.Activate();
            }
            return "";
        }

        /// <summary>
        /// Chooses the fitting connector of each end (matched, in the order of the ends) and turns the fitting so
        /// they face the ends.
        /// </summary>
        private static string Fit(Document doc, FamilyInstance fi, IList<Connector> ends, out List<Connector> matched)
        {
            matched = null;
            List<Connector> conns = fi.MEPModel == null ? new List<Connector>()
                : fi.MEPModel.ConnectorManager.Connectors.Cast<Connector>().OrderBy(c => c.Id).ToList();
            if (conns.Count < ends.Count)
            {
                return "管件的连接件数量不足！";
            }
            List<XYZ> d = ends.Select(e => e.CoordinateSystem.BasisZ).ToList();
            Rot best = null;
            int[] bestMatch = null;
            double bestScore = double.MinValue;
            foreach (int[] match in Matches(conns, ends, new int[ends.Count], 0))
            {
                foreach (Rot r in Candidates(conns, ends, match))
                {
                    // Widths kept parallel count most, then how upright the fitting stays.
                    bool faces = true;
                    double score = r.Apply(XYZ.BasisZ).Z;
                    for (int i = 0; i < ends.Count && faces; i++)
                    {
                        Transform cs = conns[match[i]].CoordinateSystem;
                        faces = (r.Apply(cs.BasisZ) + d[i]).GetLength() < DirTol;
                        if (ends[i].Shape == ConnectorProfileType.Rectangular
                            && Math.Abs(r.Apply(cs.BasisX).DotProduct(ends[i].CoordinateSystem.BasisX)) > 1 - DirTol)
                        {
                            score += 10;
                        }
                    }
                    if (faces && score > bestScore)
                    {
                        best = r;
                        bestMatch = (int[])match.Clone();
                        bestScore = score;
                    }
                }
            }
            if (best == null)
            {
                return "管件的连接件与风管的形状或方向不符！";
            }
            matched = bestMatch.Select(j => conns[j]).ToList();
            XYZ o = (fi.Location as LocationPoint).Point;
            double angle;
            XYZ axis = best.AxisAngle(out angle);
            if (angle > 1e-9)
            {
                Line line = Line.CreateBound(o, o + axis);
                ElementTransformUtils.RotateElement(doc, fi.Id, line, angle);
            }
            return Facing(ends, matched) ? "" : "管件的连接件与风管的形状或方向不符！";
        }

        /// <summary>
        /// True when every matched fitting connector points against its end.
        /// </summary>
        private static bool Facing(IList<Connector> ends, List<Connector> matched)
        {
            for (int i = 0; i < ends.Count; i++)
            {
                if ((matched[i].CoordinateSystem.BasisZ + ends[i].CoordinateSystem.BasisZ).GetLength() >= DirTol)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Moves the turned fitting so its connectors lie on the ends' axes, then checks that they do and that the
        /// ducts keep a length.
        /// </summary>
        private static string Move(Document doc, FamilyInstance fi, IList<Connector> ends, List<Connector> matched)
        {
            // Least squares: the sum over the pairs of the squared distance from connector + t to the end's axis
            // is least where A t = b. Solved by refinement from the centring move, so that directions the axes
            // leave free keep the centring.
            double[,] a = new double[3, 3];
            double[] b = new double[3];
            XYZ t = XYZ.Zero;
            for (int i = 0; i < ends.Count; i++)
            {
                XYZ dz = ends[i].CoordinateSystem.BasisZ;
                double[] u = { dz.X, dz.Y, dz.Z };
                XYZ g = ends[i].Origin - matched[i].Origin;
                double[] v = { g.X, g.Y, g.Z };
                t += g / ends.Count;
                for (int r = 0; r < 3; r++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        double p = (r == c ? 1 : 0) - u[r] * u[c];
                        a[r, c] += p;
                        b[r] += p * v[c];
                    }
                }
            }
            double[,] damped = (double[,])a.Clone();
            for (int r = 0; r < 3; r++)
            {
                damped[r, r] += 1e-3;
            }
            for (int k = 0; k < 8; k++)
            {
                double[] x = { t.X, t.Y, t.Z };
                double[] res = new double[3];
                for (int r = 0; r < 3; r++)
                {
                    res[r] = b[r] - a[r, 0] * x[0] - a[r, 1] * x[1] - a[r, 2] * x[2];
                }
                t += Solve(damped, res);
            }
            if (!t.IsZeroLength())
            {
                ElementTransformUtils.MoveElement(doc, fi.Id, t);
            }
            for (int i = 0; i < ends.Count; i++)
            {
                XYZ dz = ends[i].CoordinateSystem.BasisZ;
                XYZ g = matched[i].Origin - ends[i].Origin;
                if ((g - dz * g.DotProduct(dz)).GetLength() > Tol)
                {
                    return "风管轴线与管件连接件不对齐，无法连接！";
                }
                Connector far = OtherEnd(ends[i]);
                if (far != null && (matched[i].Origin - far.Origin).DotProduct(dz) < MinLength)
                {
                    return "风管长度不足，无法放置管件！";
                }
            }
            return "";
        }

        /// <summary>
        /// Sets the fitting's size parameters of connector c from the end it joins.
        /// </summary>
        private static void Size(FamilyInstance fi, Connector c, Connector end)
        {
            if (end.Shape == ConnectorProfileType.Round)
            {
                SetLength(fi, "风管直径-接连接件" + c.Id, end.Radius * 2);
                return;
            }
            bool swap = Math.Abs(c.CoordinateSystem.BasisX.DotProduct(end.CoordinateSystem.BasisX)) < 0.5;
            SetLength(fi, "风管宽度-接连接件" + c.Id, swap ? end.Height : end.Width);
            SetLength(fi, "风管高度-接连接件" + c.Id, swap ? end.Width : end.Height);
        }

        private static void SetLength(FamilyInstance fi, string name, double value)
        {
            Parameter p = fi.LookupParameter(name);
            if (p != null && !p.IsReadOnly)
            {
                p.Set(value);
            }
        }

        /// <summary>
        /// The other end connector of the duct that owns <paramref name="end"/>, or null when the owner is no duct or
        /// it is a curve connector.
        /// </summary>
        internal static Connector OtherEnd(Connector end)
        {
            MEPCurve curve = end.Owner as MEPCurve;
            return curve == null || end.ConnectorType != ConnectorType.End ? null : curve.ConnectorManager.Lookup(end.Id == 0 ? 1 : 0);
        }

        /// <summary>
        /// End connector i (0 start, 1 end) of the duct.
        /// </summary>
        internal static Connector End(Duct d, int i)
        {
            return d.ConnectorManager.Lookup(i);
        }

        /// <summary>
        /// Unit direction of the duct from its start to its end.
        /// </summary>
        internal static XYZ Dir(Duct d)
        {
            return (End(d, 1).Origin - End(d, 0).Origin).Normalize();
        }

        internal static bool Parallel(Duct a, Duct b)
        {
            return Dir(a).CrossProduct(Dir(b)).GetLength() < DirTol;
        }

        /// <summary>
        /// Parallel and on one line (within 3 mm).
        /// </summary>
        internal static bool Collinear(Duct a, Duct b)
        {
            XYZ g = End(b, 0).Origin - End(a, 0).Origin;
            return Parallel(a, b) && (g - Dir(a) * g.DotProduct(Dir(a))).GetLength() < Tol;
        }

        /// <summary>
        /// The point of a's axis nearest b's axis; null with a message when the axes are parallel or pass more
        /// than 3 mm apart.
        /// </summary>
        internal static XYZ Meet(Duct a, Duct b, out string err)
        {
            err = "";
            XYZ p = End(a, 0).Origin, q = End(b, 0).Origin, u = Dir(a), v = Dir(b), w = p - q;
            double uv = u.DotProduct(v), den = 1 - uv * uv;
            if (den < 1e-6)
            {
                err = "两根风管平行，无法相交连接！";
                return null;
            }
            double d = u.DotProduct(w), e = v.DotProduct(w);
            XYZ pa = p + u * ((uv * e - d) / den), pb = q + v * ((e - uv * d) / den);
            if (pa.DistanceTo(pb) > Tol)
            {
                err = "两根风管的轴线不相交，无法连接！";
                return null;
            }
            return pa;
        }

        /// <summary>
        /// True when p lies on the duct's axis strictly between its ends (3 mm margin).
        /// </summary>
        internal static bool Inside(Duct d, XYZ p)
        {
            double t = (p - End(d, 0).Origin).DotProduct(Dir(d));
            return t > Tol && t < End(d, 0).Origin.DistanceTo(End(d, 1).Origin) - Tol;
        }

        /// <summary>
        /// The end of the duct a fitting at p takes: the one pointing from the picked point toward p (from the
        /// duct's middle when there is no usable pick). The part on the picked side is kept.
        /// </summary>
        internal static Connector FacingEnd(Duct d, XYZ pick, XYZ p)
        {
            Connector c0 = End(d, 0), c1 = End(d, 1);
            XYZ z = c1.CoordinateSystem.BasisZ;
            if (pick == null || Math.Abs((p - pick).DotProduct(z)) < Tol)
            {
                pick = (c0.Origin + c1.Origin) / 2;
            }
            return (p - pick).DotProduct(z) > 0 ? c1 : c0;
        }

        /// <summary>
        /// Every assignment of distinct fitting connectors of the same profile to the ends.
        /// </summary>
        private static IEnumerable<int[]> Matches(List<Connector> conns, IList<Connector> ends, int[] match, int i)
        {
            if (i == ends.Count)
            {
                yield return match;
                yield break;
            }
            for (int j = 0; j < conns.Count; j++)
            {
                if (conns[j].Shape == ends[i].Shape && Array.IndexOf(match, j, 0, i) < 0)
                {
                    match[i] = j;
                    foreach (int[] m in Matches(conns, ends, match, i + 1))
                    {
                        yield return m;
                    }
                }
            }
        }

        /// <summary>
        /// Rotations that could turn the matched fitting connectors against the ends: from two ends of different
        /// directions when there are such, otherwise from one end's direction and width axis (both senses).
        /// </summary>
        private static IEnumerable<Rot> Candidates(List<Connector> conns, IList<Connector> ends, int[] match)
        {
            for (int i = 0; i < ends.Count; i++)
            {
                for (int k = i + 1; k < ends.Count; k++)
                {
                    XYZ di = ends[i].CoordinateSystem.BasisZ, dk = ends[k].CoordinateSystem.BasisZ;
                    XYZ zi = conns[match[i]].CoordinateSystem.BasisZ, zk = conns[match[k]].CoordinateSystem.BasisZ;
                    if (di.CrossProduct(dk).GetLength() > DirTol)
                    {
                        if (Math.Abs(di.DotProduct(dk) - zi.DotProduct(zk)) < DirTol)
                        {
                            yield return Rot.From(zi, zk, -di, -dk);
                        }
                        yield break;
                    }
                }
            }
            for (int i = 0; i < ends.Count; i++)
            {
                Transform cs = conns[match[i]].CoordinateSystem;
                Transform es = ends[i].CoordinateSystem;
                // Facing connectors built alike have opposite width axes, so the upright turn comes first.
                yield return Rot.From(cs.BasisZ, cs.BasisX, -es.BasisZ, -es.BasisX);
                yield return Rot.From(cs.BasisZ, cs.BasisX, -es.BasisZ, es.BasisX);
            }
        }

        /// <summary>
        /// Solves a x = b for a 3x3 matrix by Cramer's rule.
        /// </summary>
        private static XYZ Solve(double[,] a, double[] b)
        {
            Func<double[,], double> det = m =>
                m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
            double d = det(a);
            double[] x = new double[3];
            for (int c = 0; c < 3; c++)
            {
                double[,] m = (double[,])a.Clone();
                for (int r = 0; r < 3; r++)
                {
                    m[r, c] = b[r];
                }
                x[c] = det(m) / d;
            }
            return new XYZ(x[0], x[1], x[2]);
        }

        /// <summary>
        /// A rotation, kept as the images of the three basis vectors.
        /// </summary>
        private class Rot
        {
            private XYZ cx, cy, cz;

            /// <summary>
            /// The rotation that turns a1 into b1 and the plane (a1, a2) into the plane (b1, b2).
            /// </summary>
            internal static Rot From(XYZ a1, XYZ a2, XYZ b1, XYZ b2)
            {
                XYZ[] fa = Frame(a1, a2), fb = Frame(b1, b2);
                Func<XYZ, XYZ> f = e => fb[0] * fa[0].DotProduct(e) + fb[1] * fa[1].DotProduct(e) + fb[2] * fa[2].DotProduct(e);
                return new Rot { cx = f(XYZ.BasisX), cy = f(XYZ.BasisY), cz = f(XYZ.BasisZ) };
            }

            private static XYZ[] Frame(XYZ a1, XYZ a2)
            {
                XYZ a = a1.Normalize();
                XYZ b = (a2 - a * a2.DotProduct(a)).Normalize();
                return new[] { a, b, a.CrossProduct(b) };
            }

            internal XYZ Apply(XYZ v)
            {
                return cx * v.X + cy * v.Y + cz * v.Z;
            }

            /// <summary>
            /// Axis (unit) and angle (radians, right-hand sense) of the rotation.
            /// </summary>
            internal XYZ AxisAngle(out double angle)
            {
                double cos = Math.Max(-1, Math.Min(1, (cx.X + cy.Y + cz.Z - 1) / 2));
                angle = Math.Acos(cos);
                XYZ skew = new XYZ(cy.Z - cz.Y, cz.X - cx.Z, cx.Y - cy.X);
                if (skew.GetLength() > 1e-6)
                {
                    return skew.Normalize();
                }
                if (angle < 1e-9)
                {
                    return XYZ.BasisZ;
                }
                // Half turn: R = 2uu' - I, so (R + I)/2 = uu'; take the column with the largest diagonal.
                XYZ[] cols = { cx + XYZ.BasisX, cy + XYZ.BasisY, cz + XYZ.BasisZ };
                return cols.OrderByDescending(c => c.GetLength()).First().Normalize();
            }
        }
    }
}
