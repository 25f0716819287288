using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 选择风管方式：用户一次选择要连接的风管，按管件类型找出相连的端部，并按连接操作需要的顺序给出风管和点。
    /// </summary>
    public class SelectConnDucts
    {
        private UIDocument uiDoc;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectConnDucts(UIDocument uiDoc)
        {
            this.uiDoc = uiDoc;
        }

        /// <summary>
        /// 选择风管并整理顺序。Orders: elbow, back, reducer, transition [a, b]; take-off [main, branch]; tees
        /// [main, main, branch] (TeeFConn: [branch, main, main]), the main listed twice when the branch meets it
        /// between its ends (the fitting splits it); crosses [run A, run A, run B, run B]. One point per duct: the
        /// picked point, or the junction for the second entry of a duct listed twice.
        /// </summary>
        public bool ConnDuctsSelecting(ConnDuctSelectType type, out IList<Duct> ducts, out IList<XYZ> points, out string error)
        {
            ducts = new List<Duct>();
            points = new List<XYZ>();
            IList<Reference> refs = uiDoc.Selection.PickObjects(ObjectType.Element, new DuctFilter(), Prompt(type));
            var picked = new List<Duct>();
            var pts = new List<XYZ>();
            foreach (Reference r in refs)
            {
                Duct d = uiDoc.Document.GetElement(r) as Duct;
                if (d != null && !picked.Any(o => o.Id == d.Id))
                {
                    picked.Add(d);
                    pts.Add(r.GlobalPoint);
                }
            }
            error = Order(type, picked, pts, ducts, points);
            return error == "";
        }

        /// <summary>
        /// 检查手动选择的三通风管（已去重）：0 可以，11 没有主管，12 支管不在主管中间汇合，13/31 风管数量不对。
        /// </summary>
        public int ConnDuctsSelecting(IList<Duct> pickedDucts)
        {
            int code;
            Tee(pickedDucts.ToList(), Middles(pickedDucts), new List<Duct>(), new List<XYZ>(), false, out code);
            return code;
        }

        /// <summary>
        /// 检查手动选择的四通风管（已去重），返回错误信息，可以时为 ""。splitDucts/splitPoints get the cross order.
        /// </summary>
        public string ConnDuctsSelecting(ref IList<Duct> splitDucts, ref IList<XYZ> splitPoints, List<Duct> pickedDucts)
        {
            splitDucts = new List<Duct>();
            splitPoints = new List<XYZ>();
            return Cross(pickedDucts, Middles(pickedDucts), splitDucts, splitPoints);
        }

        private static string Prompt(ConnDuctSelectType type)
        {
            switch (type)
            {
                case ConnDuctSelectType.EblowConn:
                    return "请选择要用弯头连接的两根风管";
                case ConnDuctSelectType.CrossConn:
                case ConnDuctSelectType.CrossXConn:
                    return "请选择要用四通连接的风管（贯通的风管选一次）";
                case ConnDuctSelectType.TakeOffConn:
                    return "请选择主风管和要侧接的支风管";
                case ConnDuctSelectType.BackConn:
                    return "请选择要用回转弯连接的两根平行风管";
                case ConnDuctSelectType.ReduceConn:
                    return "请选择要用变径管连接的两根风管";
                case ConnDuctSelectType.RoundConn:
                    return "请选择要用天圆地方连接的矩形风管和圆形风管";
                default:
                    return "请选择要用三通连接的主风管和支风管";
            }
        }

        private static List<XYZ> Middles(IList<Duct> ducts)
        {
            return ducts.Select(d => (FittingPlacement.End(d, 0).Origin + FittingPlacement.End(d, 1).Origin) / 2).ToList();
        }

        /// <summary>
        /// Puts the picked ducts in the order of the fitting type; returns "" or the error text.
        /// </summary>
        private static string Order(ConnDuctSelectType type, List<Duct> picked, List<XYZ> pts, IList<Duct> ducts, IList<XYZ> points)
        {
            int code;
            switch (type)
            {
                case ConnDuctSelectType.TeeTConn:
                case ConnDuctSelectType.TeeFConn:
                case ConnDuctSelectType.TeeYConn:
                case ConnDuctSelectType.TeeXConn:
                    return Tee(picked, pts, ducts, points, type == ConnDuctSelectType.TeeFConn, out code);
                case ConnDuctSelectType.CrossConn:
                case ConnDuctSelectType.CrossXConn:
                    return Cross(picked, pts, ducts, points);
            }
            if (picked.Count != 2)
            {
                return "请选择两根风管！";
            }
            string err = "";
            switch (type)
            {
                case ConnDuctSelectType.EblowConn:
                    FittingPlacement.Meet(picked[0], picked[1], out err);
                    break;
                case ConnDuctSelectType.TakeOffConn:
                    XYZ p = FittingPlacement.Meet(picked[0], picked[1], out err);
                    if (p != null && !FittingPlacement.Inside(picked[0], p))
                    {
                        picked.Reverse();
                        pts.Reverse();
                        p = FittingPlacement.Meet(picked[0], picked[1], out err);
                    }
                    if (p != null && !FittingPlacement.Inside(picked[0], p))
                    {
                        err = "支管须与主管在主管中间相交！";
                    }
                    break;
                case ConnDuctSelectType.BackConn:
                    if (!FittingPlacement.Parallel(picked[0], picked[1]) || FittingPlacement.Collinear(picked[0], picked[1]))
                    {
                        err = "两根风管须平行且不在同一直线上！";
                    }
                    break;
                default:
                    if (!FittingPlacement.Collinear(picked[0], picked[1]))
                    {
                        err = "两根风管须在同一直线上！";
                    }
                    break;
            }
            ducts.Add(picked[0]);
            ducts.Add(picked[1]);
            points.Add(pts[0]);
            points.Add(pts[1]);
            return err;
        }

        /// <summary>
        /// Tee: two picked ducts = a main the branch meets between its ends (listed twice) and the branch; three =
        /// two ducts on one line and a branch meeting that line between them. code as the int overload.
        /// </summary>
        private static string Tee(List<Duct> picked, List<XYZ> pts, IList<Duct> ducts, IList<XYZ> points, bool branchFirst, out int code)
        {
            code = picked.Count < 2 ? 13 : picked.Count > 3 ? 31 : 0;
            if (code != 0)
            {
                return "请选择主风管和支风管（两根或三根风管）！";
            }
            int main, main2, branch;
            string err;
            XYZ p;
            if (picked.Count == 2)
            {
                p = FittingPlacement.Meet(picked[0], picked[1], out err);
                main = p == null ? -1 : FittingPlacement.Inside(picked[0], p) ? 0 : FittingPlacement.Inside(picked[1], p) ? 1 : -1;
                main2 = main;
                branch = 1 - main;
                if (main < 0)
                {
                    code = FittingPlacement.Parallel(picked[0], picked[1]) ? 11 : 12;
                    return p == null ? err : "支管须与主管在主管中间相交！";
                }
            }
            else
            {
                int[] pair = (from i in Enumerable.Range(0, 3)
                              from j in Enumerable.Range(i + 1, 2 - i)
                              where FittingPlacement.Collinear(picked[i], picked[j])
                              select new[] { i, j }).FirstOrDefault();
                if (pair == null)
                {
                    code = 11;
                    return "未找到在同一直线上的两根主风管！";
                }
                main = pair[0];
                main2 = pair[1];
                branch = 3 - main - main2;
                p = FittingPlacement.Meet(picked[main], picked[branch], out err);
                List<XYZ> mid = Middles(picked);
                XYZ u = FittingPlacement.Dir(picked[main]);
                double t = p == null ? 0 : (p - mid[main]).DotProduct(u), t2 = (mid[main2] - mid[main]).DotProduct(u);
                if (p == null || t * (t2 - t) <= 0)
                {
                    code = 12;
                    return p == null ? err : "支管须在两根主风管之间与主管相交！";
                }
            }
            foreach (int i in branchFirst ? new[] { branch, main, main2 } : new[] { main, main2, branch })
            {
                // The second entry of a main listed twice gets the junction.
                points.Add(i == main2 && main == main2 && ducts.Contains(picked[i]) ? p : pts[i]);
                ducts.Add(picked[i]);
            }
            return "";
        }

        /// <summary>
        /// Cross: two to four picked ducts in two crossing directions; a direction with one duct is a run through
        /// the crossing (listed twice, split by the fitting), with two ducts they lie on one line.
        /// </summary>
        private static string Cross(List<Duct> picked, List<XYZ> pts, IList<Duct> ducts, IList<XYZ> points)
        {
            if (picked.Count < 2 || picked.Count > 4)
            {
                return "请选择两到四根风管！";
            }
            List<int> a = Enumerable.Range(0, picked.Count).Where(i => FittingPlacement.Parallel(picked[0], picked[i])).ToList();
            List<int> b = Enumerable.Range(0, picked.Count).Except(a).ToList();
            if (a.Count > 2 || b.Count == 0 || b.Count > 2 || (b.Count == 2 && !FittingPlacement.Parallel(picked[b[0]], picked[b[1]])))
            {
                return "四通需要两组相交的风管，每组一根或两根！";
            }
            if ((a.Count == 2 && !FittingPlacement.Collinear(picked[a[0]], picked[a[1]]))
                || (b.Count == 2 && !FittingPlacement.Collinear(picked[b[0]], picked[b[1]])))
            {
                return "同一方向的两根风管须在同一直线上！";
            }
            string err;
            XYZ p = FittingPlacement.Meet(picked[a[0]], picked[b[0]], out err);
            if (p == null)
            {
                return err;
            }
            foreach (List<int> run in new[] { a, b })
            {
                if (run.Count == 1 && !FittingPlacement.Inside(picked[run[0]], p))
                {
                    return "贯通的风管须经过四通的交点！";
                }
                ducts.Add(picked[run[0]]);
                points.Add(pts[run[0]]);
                ducts.Add(picked[run[run.Count - 1]]);
                points.Add(run.Count == 1 ? p : pts[run[1]]);
            }
            return "";
        }
    }

    /// <summary>
    /// 选择风管方式的 ref 调用（三通、四通的自动选择）
    /// </summary>
    public static class SelectConnDuctsExtension
    {
        /// <summary>
        /// Same as SelectConnDucts.ConnDuctsSelecting(type, out, out, out), for the callers that pass ref.
        /// </summary>
        public static bool ConnDuctsSelecting(this SelectConnDucts select, ConnDuctSelectType type, ref IList<Duct> ducts, ref IList<XYZ> points, ref string error)
        {
            return select.ConnDuctsSelecting(type, out ducts, out points, out error);
        }
    }
}
