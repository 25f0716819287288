using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管连接风口. The terminal's connector ("neck") is joined to a horizontal duct by new branch ducts (the neck's
    /// size and shape) and fittings. Every route leaves the neck along its own axis and turns at most once with a
    /// 90° elbow, then meets the duct:
    /// <list type="bullet">
    /// <item>under the duct's outline (location 33): straight up to the bottom face, or to the axis for a tee;
    /// a horizontal neck first runs 400 mm along its axis;</item>
    /// <item>beside the duct (11/22, its foot between the duct's ends): a vertical neck rises to the branch height,
    /// turns and runs square to the duct into its side; a horizontal neck facing the duct runs straight in at
    /// its own height;</item>
    /// <item>the branch starts from a take-off on the face, from a tee that splits the duct at the branch's foot
    /// on the axis, or from a zero-length insert (插管) on the face (intubation).</item>
    /// </list>
    /// Each member works in a SubTransaction and leaves nothing behind when it fails; msg then says why. supportSeven
    /// (是否支持7管连接) is accepted for the callers: every route here is at most one turn (a "7") either way.
    /// </summary>
    public partial class HYDuctConnect
    {
        /// <summary>
        /// The message of a terminal under the duct's outline whose neck is vertical (not mounted on the duct).
        /// </summary>
        internal const string Intaken = "Intaken";

        /// <summary>
        /// 3000 mm: a terminal further from the duct's outline, or further below its bottom, is too far.
        /// </summary>
        private const double MaxReach = 3000 / 304.8;

        /// <summary>
        /// 300 mm: the furthest a terminal is moved to mount it on the duct.
        /// </summary>
        private const double MountReach = 300 / 304.8;

        /// <summary>
        /// 400 mm: the first leg of a horizontal neck that must turn (300 mm elbow arm + 100 mm of duct).
        /// </summary>
        private const double Lead = 400 / 304.8;

        private const double Tol = DuctSection.Tol;

        internal enum TerminalStart
        {
            TakeOff,
            Tee,
            Direct
        }

        /// <summary>
        /// 风口的有效连接件: its first HVAC connector with a shape, or null.
        /// </summary>
        public Connector GetValidConnector(FamilyInstance terminal)
        {
            return HYRevitTools.GetElementConnector(terminal, Domain.DomainHvac).FirstOrDefault(c => c.Shape != ConnectorProfileType.Invalid);
        }

        /// <summary>
        /// 检查风口与风管的位置. location: 33 (Not) when the neck stands over or under the duct's plan outline,
        /// 22 (SideRightBottom) when it is beside the duct, on either side, between its ends, and 11 (SideLeftTop)
        /// when it is past an end (the callers measure 11 from the nearer end and join 22/33 at the side or
        /// bottom). Returns "" when
        /// the terminal can be joined that way, else why not:
        /// too far (over 3000 mm from the outline or below the bottom), above the duct's axis height, overlapping
        /// the duct, or beside it but past its ends. Under the outline, a vertical neck gives "Intaken" (take-off or
        /// tee) and a horizontal one "". onDuct (mounting) instead asks: a vertical neck under the outline within
        /// 300 mm of the bottom, or a horizontal neck beside the duct within 300 mm of the side and level with it.
        /// </summary>
        public string CheckTerminalBeCovered(Duct duct, FamilyInstance terminal, ref int location, bool onDuct)
        {
            Connector neck = GetValidConnector(terminal);
            if (neck == null)
            {
                return "风口没有可用的连接件！";
            }
            var sec = new DuctSection(duct);
            XYZ p = neck.Origin;
            bool flat = IsFlat(neck);
            location = sec.Over(p) ? (int)DuctConnectionLocation.Not
                : sec.Alongside(p) ? (int)DuctConnectionLocation.SideRightBottom : (int)DuctConnectionLocation.SideLeftTop;
            string why = Reach(sec, p);
            if (why != "")
            {
                return why;
            }
            if (location == (int)DuctConnectionLocation.Not)
            {
                if (p.Z > sec.Zb + Tol)
                {
                    return "风口与风管重叠！";
                }
                if (!onDuct)
                {
                    return flat ? "" : Intaken;
                }
                return flat ? "侧送风口不能挂接在风管底面！" : sec.Zb - p.Z > MountReach ? "风口离风管底面超过300mm，不能挂接！" : "";
            }
            if (!sec.Alongside(p))
            {
                return "风口不在风管侧面范围内！";
            }
            if (!onDuct)
            {
                return "";
            }
            if (!flat)
            {
                return "风口接口竖直，不能挂接在风管侧面！";
            }
            if (p.Z - Half(neck) < sec.Zb - Tol)
            {
                return "风口低于风管侧面，不能挂接！";
            }
            return sec.PlanGap(p) > MountReach ? "风口离风管侧面超过300mm，不能挂接！" : "";
        }

        /// <summary>
        /// 风口尺寸大于风管: the neck's larger section size exceeds the duct's width (its diameter when round).
        /// </summary>
        public bool CheckTerminalSizeBiggerThanDuctSize(Duct duct, FamilyInstance terminal)
        {
            Connector neck = GetValidConnector(terminal);
            return neck != null && 2 * Half(neck, true) > 2 * new DuctSection(duct).HalfWidth + Tol;
        }

        /// <summary>
        /// 风管覆盖风口（扩展）: the neck's centre lies within the duct's plan outline widened by the neck's half size.
        /// </summary>
        public bool CheckDuctCoverTerminalEx(Duct duct, FamilyInstance terminal)
        {
            Connector neck = GetValidConnector(terminal);
            if (neck == null)
            {
                return false;
            }
            var sec = new DuctSection(duct);
            double r = Half(neck, true), s = sec.Along(neck.Origin);
            return s >= -r && s <= sec.Length + r && Math.Abs(sec.Across(neck.Origin)) <= sec.HalfWidth + r;
        }

        /// <summary>
        /// 是否弯头连接: the neck points up, below the duct's axis, on the duct's centre line (3 mm) beyond one of
        /// its ends, that end is free, and it is within 3000 mm of it.
        /// </summary>
        public bool IsElbow(Duct duct, FamilyInstance terminal)
        {
            Connector neck = GetValidConnector(terminal);
            if (neck == null || neck.CoordinateSystem.BasisZ.Z < 0.999)
            {
                return false;
            }
            var sec = new DuctSection(duct);
            XYZ p = neck.Origin;
            Connector end = EndToward(sec, p);
            return end != null && !end.IsConnected && Math.Abs(sec.Across(p)) <= Tol && p.Z < sec.Zc && sec.PlanGap(p) <= MaxReach;
        }

        /// <summary>
        /// 弯头连接风口: the duct is extended from its free end to the point above the neck, where an elbow turns it
        /// down into a branch duct standing on the neck. When the duct's section differs from the neck's, a transition
        /// at the end makes the run the neck's size first. The route keeps to the duct's axis, so alignType does not
        /// change it.
        /// </summary>
        public bool DuctConnectTerminalByElbow(Duct duct, FamilyInstance terminal, ref string msg, int alignType)
        {
            return Try(duct, ref msg, made =>
            {
                if (!IsElbow(duct, terminal))
                {
                    throw Refuse("风口不在风管端部的中心延长线下方，不能用弯头连接！");
                }
                Connector neck = GetValidConnector(terminal);
                var sec = new DuctSection(duct);
                Connector end = EndToward(sec, neck.Origin);
                XYZ corner = sec.Foot(neck.Origin, sec.Zc);
                Connector drop = LeadTo(duct, neck, corner, made);
                if (SameSection(end, neck))
                {
                    Fit(Symbol(duct, end.Shape, RoutingPreferenceRuleGroupType.Elbows, ShapeName(end.Shape) + "圆弧弯头"), made, null, end, drop);
                    return;
                }
                Duct leg = NewDuct(duct, neck, corner, end.Origin, made);
                Fit(Symbol(duct, neck.Shape, RoutingPreferenceRuleGroupType.Elbows, ShapeName(neck.Shape) + "圆弧弯头"), made, null, drop, leg.ConnectorManager.Lookup(0));
                Fit(Symbol(duct, end.Shape, null, TransitionName(end.Shape, neck.Shape)), made, null, end, leg.ConnectorManager.Lookup(1));
            });
        }

        /// <summary>
        /// 开支管连接风口: the branch starts from a take-off fitting on the duct's bottom (terminal under the duct) or
        /// side (terminal beside it). See the class summary for the route and DuctSection.BranchHeight for alignType.
        /// </summary>
        public bool DuctConnectAirTerminalTakeOff(Duct duct, FamilyInstance terminal, ref string msg, int alignType, bool supportSeven = false)
        {
            List<Element> made;
            return Join(duct, terminal, TerminalStart.TakeOff, alignType, null, ref msg, out made);
        }

        /// <summary>
        /// 三通连接风口: the duct is split at the branch's foot on its axis and a tee joins the two pieces and the
        /// branch. A vertical neck under the duct must then stand on its centre line. The tee family fixes the
        /// branch at the duct's axis height, so alignType does not change it; insertPt is not needed.
        /// </summary>
        public bool ConnectAirTerminalByTee(Duct duct, FamilyInstance terminal, XYZ insertPt, ref string msg, int alignType, bool supportSeven = false)
        {
            List<Element> made;
            return Join(duct, terminal, TerminalStart.Tee, alignType, null, ref msg, out made);
        }

        /// <summary>
        /// 四通连接两个风口: two terminals beside the duct on its two sides, on one section (their feet within 3 mm),
        /// each get a branch to the duct's axis at the first one's foot, where the duct is split and a cross joins the
        /// four. Centred like the tee; insertPt is not needed.
        /// </summary>
        public bool DuctConnectAirTerminalCross(Duct duct, FamilyInstance terminal1, FamilyInstance terminal2, ref string msg, int alignType, XYZ insertPt)
        {
            return Try(duct, ref msg, made =>
            {
                var sec = new DuctSection(duct);
                Connector n1 = Neck(sec, terminal1), n2 = Neck(sec, terminal2);
                XYZ p1 = n1.Origin, p2 = n2.Origin;
                if (sec.Over(p1) || sec.Over(p2) || !sec.Alongside(p1) || sec.Side(p1) == sec.Side(p2) || Math.Abs(sec.Along(p1) - sec.Along(p2)) > Tol)
                {
                    throw Refuse("四通连接的两个风口须分别位于风管两侧的同一断面上！");
                }
                XYZ foot = sec.Foot(p1, sec.Zc);
                Connector e1 = LeadTo(duct, n1, foot, made), e2 = LeadTo(duct, n2, foot, made);
                List<Connector> run = Split(duct, foot, null);
                Fit(Symbol(duct, n1.Shape, RoutingPreferenceRuleGroupType.Crosses, BranchFittingName(run[0].Shape, n1.Shape, "四通")), made, null, run[0], run[1], e1, e2);
            });
        }

        /// <summary>
        /// 移动风口到风管上: when the terminal can be mounted (CheckTerminalBeCovered with onDuct gives ""), it is moved
        /// square onto the duct: straight up to the bottom face (location 33, X and Y kept) or across to the side face
        /// (11/22, height kept). Otherwise it stays where it is. The location is judged again here.
        /// </summary>
        public void MoveTerminal(Duct duct, FamilyInstance terminal, int location)
        {
            XYZ face;
            Connector neck = MountPoint(duct, terminal, out face);
            if (neck != null)
            {
                ElementTransformUtils.MoveElement(duct.Document, terminal.Id, face - neck.Origin);
            }
        }

        /// <summary>
        /// 风口挂接风管（开口）: the terminal's neck must touch the duct's face (after MoveTerminal) and point into it; a
        /// take-off fitting is put there and the terminal moved out onto the take-off's connector.
        /// </summary>
        public bool DuctConnSideTerminalTakeOff(Duct duct, FamilyInstance terminal, ref string msg, int location, bool b = false)
        {
            return Try(duct, ref msg, made =>
            {
                XYZ face;
                Connector neck = MountPoint(duct, terminal, out face);
                if (neck == null)
                {
                    int code = -1;
                    string why = CheckTerminalBeCovered(duct, terminal, ref code, true);
                    throw Refuse(why != "" ? why : "风口连接件没有朝向风管！");
                }
                if (face.DistanceTo(neck.Origin) > Tol)
                {
                    throw Refuse("风口未贴在风管上，请先移动风口！");
                }
                FamilyInstance tap = Fit(Symbol(duct, neck.Shape, null, ShapeName(neck.Shape) + "风管侧接"), made, duct, neck);
                Connector c = tap.MEPModel.ConnectorManager.Connectors.Cast<Connector>().First(x => x.IsConnectedTo(neck));
                ElementTransformUtils.MoveElement(duct.Document, terminal.Id, c.Origin - neck.Origin);
            });
        }

        /// <summary>
        /// Joins the terminal to the duct by the route of the class summary, the branch starting as start says. run,
        /// when given, receives the new piece of a duct split for a tee.
        /// </summary>
        internal bool Join(Duct duct, FamilyInstance terminal, TerminalStart start, int alignType, List<Duct> run, ref string msg, out List<Element> made)
        {
            return Try(duct, ref msg, m =>
            {
                var sec = new DuctSection(duct);
                Connector neck = Neck(sec, terminal);
                XYZ p = neck.Origin, z = neck.CoordinateSystem.BasisZ;
                bool over = sec.Over(p), flat = IsFlat(neck);
                if (over && p.Z > sec.Zb + Tol)
                {
                    throw Refuse("风口与风管重叠！");
                }
                if (!over && !sec.Alongside(p))
                {
                    throw Refuse("风口不在风管侧面范围内！");
                }
                XYZ q = flat && (over || Math.Abs(z.DotProduct(sec.U)) > Math.Sqrt(0.5)) ? p + z * Lead : p;
                XYZ target;
                if (start == TerminalStart.Tee)
                {
                    if (over && !flat && Math.Abs(sec.Across(p)) > Tol)
                    {
                        throw Refuse("风口不在风管中心线下方，不能开三通！");
                    }
                    target = sec.Foot(q, sec.Zc);
                }
                else if (over)
                {
                    if (!sec.Over(q))
                    {
                        throw Refuse("风口连接件朝向风管外侧，无法连接！");
                    }
                    target = new XYZ(q.X, q.Y, sec.Zb);
                }
                else
                {
                    double r = Half(neck), h = flat ? p.Z : sec.BranchHeight(alignType, r);
                    if (h - r < sec.Zb - Tol || h + r > sec.Zt + Tol)
                    {
                        throw Refuse("支管超出风管侧面范围，无法连接！");
                    }
                    target = sec.SidePoint(q, h);
                }
                Connector end = LeadTo(duct, neck, target, m);
                if (start == TerminalStart.TakeOff)
                {
                    Fit(Symbol(duct, neck.Shape, null, ShapeName(neck.Shape) + "风管侧接"), m, duct, end);
                }
                else if (start == TerminalStart.Tee)
                {
                    List<Connector> halves = Split(duct, target, run);
                    Fit(Symbol(duct, end.Shape, RoutingPreferenceRuleGroupType.Junctions, BranchFittingName(halves[0].Shape, end.Shape, "三通")), m, null, halves[0], halves[1], end);
                }
                else
                {
                    Fit(Symbol(duct, neck.Shape, null, ShapeName(neck.Shape) + "风管插管"), m, duct, end);
                }
            }, out made);
        }

        /// <summary>
        /// The neck's route to target: along its own axis to the level (or plane) of target, then, when target is not
        /// there yet, a 90° elbow and a second duct square to the neck. Returns the free end at target.
        /// </summary>
        private Connector LeadTo(Duct duct, Connector neck, XYZ target, List<Element> made)
        {
            XYZ p = neck.Origin, z = neck.CoordinateSystem.BasisZ;
            double k = (target - p).DotProduct(z);
            if (k <= Tol)
            {
                throw Refuse("风口连接件没有朝向风管！");
            }
            XYZ corner = p + z * k;
            Duct first = Duct.Create(duct.Document, TypeFor(duct, neck.Shape).Id, duct.ReferenceLevel.Id, neck, corner);
            made.Add(first);
            if (corner.DistanceTo(target) <= Tol)
            {
                return first.ConnectorManager.Lookup(1);
            }
            if (new DuctSection(duct).Inside(corner))
            {
                throw Refuse("支管须穿过风管，无法连接！");
            }
            Duct second = NewDuct(duct, neck, corner, target, made);
            Fit(Symbol(duct, neck.Shape, RoutingPreferenceRuleGroupType.Elbows, ShapeName(neck.Shape) + "圆弧弯头"), made, null, first.ConnectorManager.Lookup(1), second.ConnectorManager.Lookup(0));
            return second.ConnectorManager.Lookup(1);
        }

        /// <summary>
        /// A duct from a to b with the neck's shape and size.
        /// </summary>
        private static Duct NewDuct(Duct duct, Connector neck, XYZ a, XYZ b, List<Element> made)
        {
            Duct d = Duct.Create(duct.Document, ElementId.InvalidElementId, TypeFor(duct, neck.Shape).Id, duct.ReferenceLevel.Id, a, b);
            if (neck.Shape == ConnectorProfileType.Round)
            {
                d.Diameter = neck.Radius * 2;
            }
            else
            {
                d.Width = neck.Width;
                d.Height = neck.Height;
            }
            made.Add(d);
            return d;
        }

        /// <summary>
        /// The duct's own type when it has the shape, else the document's first duct type of that shape.
        /// </summary>
        private static DuctType TypeFor(Duct duct, ConnectorProfileType shape)
        {
            DuctType type = duct.DuctType.Shape == shape ? duct.DuctType
                : new FilteredElementCollector(duct.Document).OfClass(typeof(DuctType)).Cast<DuctType>().FirstOrDefault(t => t.Shape == shape);
            if (type == null)
            {
                throw Refuse("缺少" + ShapeName(shape) + "风管类型！");
            }
            return type;
        }

        /// <summary>
        /// Splits the duct at p on its axis (p must lie between its ends); returns the two ends that meet there.
        /// </summary>
        private static List<Connector> Split(Duct duct, XYZ p, List<Duct> run)
        {
            if (!FittingPlacement.Inside(duct, p))
            {
                throw Refuse("连接位置不在风管上，无法打断风管！");
            }
            List<Duct> pieces = new HYPiping<Duct>(duct).Separate(p);
            run?.Add(pieces[1]);
            return new List<Connector> { pieces[0].ConnectorManager.Lookup(1), pieces[1].ConnectorManager.Lookup(0) };
        }

        /// <summary>
        /// The first fitting of that routing-preference group of the duct type of the given shape (TypeFor) when the
        /// terminal form's option (isPerp) asks for the types' default fittings, the fitting joins ducts of that one
        /// shape (the duct's own for a tee or cross) and the type has one; else the add-in's family of that name.
        /// </summary>
        private FamilySymbol Symbol(Duct duct, ConnectorProfileType shape, RoutingPreferenceRuleGroupType? group, string name)
        {
            bool mixed = group != RoutingPreferenceRuleGroupType.Elbows && shape != duct.DuctType.Shape;
            RoutingPreferenceManager rules = TypeFor(duct, shape).RoutingPreferenceManager;
            if (isPerp && group.HasValue && !mixed && rules.GetNumberOfRules(group.Value) > 0)
            {
                FamilySymbol fs = duct.Document.GetElement(rules.GetRule(group.Value, 0).MEPPartId) as FamilySymbol;
                if (fs != null)
                {
                    return fs;
                }
            }
            string err;
            return new ConnectDuctManage().GetFamilySymbol(name, duct.Document, out err) ?? throw Refuse(err);
        }

        /// <summary>
        /// The fitting joining the ends, or, when main is given, the take-off on it for the one end.
        /// </summary>
        private static FamilyInstance Fit(FamilySymbol fs, List<Element> made, Duct main, params Connector[] ends)
        {
            string err;
            FamilyInstance fi = main != null ? FittingPlacement.TakeOff(fs, ends[0], main, out err)
                : FittingPlacement.Place(ends[0].Owner.Document, fs, ends, out err);
            if (fi == null)
            {
                throw Refuse(err);
            }
            made.Add(fi);
            return fi;
        }

        /// <summary>
        /// The neck of a terminal that a route may start from: not too far, not above the duct.
        /// </summary>
        private Connector Neck(DuctSection sec, FamilyInstance terminal)
        {
            Connector neck = GetValidConnector(terminal);
            if (neck == null)
            {
                throw Refuse("风口没有可用的连接件！");
            }
            string why = Reach(sec, neck.Origin);
            if (why != "")
            {
                throw Refuse(why);
            }
            return neck;
        }

        /// <summary>
        /// The neck of a mountable terminal and the face point it goes to; null when it cannot be mounted or does not
        /// point into the duct (up under it, square to the side beside it).
        /// </summary>
        private Connector MountPoint(Duct duct, FamilyInstance terminal, out XYZ face)
        {
            face = null;
            int code = -1;
            if (CheckTerminalBeCovered(duct, terminal, ref code, true) != "")
            {
                return null;
            }
            var sec = new DuctSection(duct);
            Connector neck = GetValidConnector(terminal);
            XYZ p = neck.Origin;
            bool under = code == (int)DuctConnectionLocation.Not;
            XYZ inward = under ? XYZ.BasisZ : -sec.Out(p);
            if (!neck.CoordinateSystem.BasisZ.IsAlmostEqualTo(inward, 0.001))
            {
                return null;
            }
            face = under ? new XYZ(p.X, p.Y, sec.Zb) : sec.SidePoint(p, p.Z);
            return neck;
        }

        /// <summary>
        /// "" when the point is within reach and not above the duct's axis height, else why.
        /// </summary>
        private static string Reach(DuctSection sec, XYZ p)
        {
            if (sec.PlanGap(p) > MaxReach || sec.Zb - p.Z > MaxReach)
            {
                return "风口距离风管过远！";
            }
            return p.Z > sec.Zc + 1e-6 ? "风口高于风管！" : "";
        }

        /// <summary>
        /// The duct's end toward a point past it along the axis, or null.
        /// </summary>
        private static Connector EndToward(DuctSection sec, XYZ p)
        {
            double s = sec.Along(p);
            return s < -Tol ? sec.Duct.ConnectorManager.Lookup(0) : s > sec.Length + Tol ? sec.Duct.ConnectorManager.Lookup(1) : null;
        }

        private static bool SameSection(Connector a, Connector b)
        {
            if (a.Shape != b.Shape)
            {
                return false;
            }
            return a.Shape == ConnectorProfileType.Round ? Math.Abs(a.Radius - b.Radius) < 1e-6
                : (Math.Abs(a.Width - b.Width) < 1e-6 && Math.Abs(a.Height - b.Height) < 1e-6) || (Math.Abs(a.Width - b.Height) < 1e-6 && Math.Abs(a.Height - b.Width) < 1e-6);
        }

        private static bool IsFlat(Connector c) => Math.Abs(c.CoordinateSystem.BasisZ.Z) < 0.01;

        /// <summary>
        /// Half the neck's height across its axis (its radius when round), or half its larger size.
        /// </summary>
        private static double Half(Connector c, bool larger = false)
        {
            return c.Shape == ConnectorProfileType.Round ? c.Radius : (larger ? Math.Max(c.Width, c.Height) : c.Height) / 2;
        }

        private static string ShapeName(ConnectorProfileType shape) => shape == ConnectorProfileType.Round ? "圆形" : "矩形";

        /// <summary>
        /// 矩形三通 / 圆形四通 when the branch has the duct's shape, else e.g. 矩形风管圆形支管三通.
        /// </summary>
        private static string BranchFittingName(ConnectorProfileType main, ConnectorProfileType branch, string kind)
        {
            return ShapeName(main) + (main == branch ? "" : "风管" + ShapeName(branch) + "支管") + kind;
        }

        /// <summary>
        /// 天圆地方 between a rectangular and a round end, else the reducer of the shape.
        /// </summary>
        private static string TransitionName(ConnectorProfileType a, ConnectorProfileType b)
        {
            return a != b ? "天圆地方" : a == ConnectorProfileType.Round ? "圆_异径大圆_圆" : "矩_异径大角_矩";
        }

        private static Exception Refuse(string msg) => new InvalidOperationException(msg);

        private static bool Try(Duct duct, ref string msg, Action<List<Element>> work)
        {
            List<Element> made;
            return Try(duct, ref msg, work, out made);
        }

        /// <summary>
        /// Runs work in a SubTransaction: kept when it returns, rolled back when it throws (msg = the reason).
        /// </summary>
        private static bool Try(Duct duct, ref string msg, Action<List<Element>> work, out List<Element> made)
        {
            msg = "";
            made = new List<Element>();
            if (duct == null)
            {
                msg = "请选择风管！";
                return false;
            }
            var st = new SubTransaction(duct.Document);
            st.Start();
            try
            {
                work(made);
                st.Commit();
                return true;
            }
            catch (Exception e)
            {
                st.RollBack();
                msg = e.Message;
                made.Clear();
                return false;
            }
        }
    }
}
