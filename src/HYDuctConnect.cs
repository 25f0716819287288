/*
 * Places duct fittings between the given ducts. Each public method hands a lambda to
 * InSubTransaction, which checks the list and opens a SubTransaction on the first duct's document.
 * It commits only when the lambda yields a fitting, and rolls back on a null fitting or an
 * exception. Lambdas report through a tuple of fitting and message, built by Fail or Place. The
 * tee and cross paths share RunEnds, which either takes each duct's end toward the meeting point
 * or, when the same duct was picked twice, splits it there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Controls;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管连接：在风管之间生成弯头、三通、四通、侧接、变径、天圆地方和回转弯。
    /// Each member works in a SubTransaction of the caller's transaction and leaves nothing behind on failure.
    /// </summary>
    public partial class HYDuctConnect
    {
        /// <summary>
        /// 是否创建风管类型的默认配件（终端连接窗体的选项）
        /// </summary>
        private bool isPerp;

        /// <summary>
        /// 构造函数
        /// </summary>
        public HYDuctConnect(bool isPerp = false)
        {
            this.isPerp = isPerp;
        }

        /// <summary>
        /// 弯头连接两根风管：弯头放在两轴线交点处，拾取点一侧的风管保留。
        /// </summary>
        public FamilyInstance NewElbowFitting(List<Duct> ducts, List<XYZ> pts, FamilySymbol fs, out string msg)
        {
            return InSubTransaction(ducts, out msg, () =>
            {
                // The same-Id check refuses one duct picked twice, which would put both elbow ends
                // on a single duct.
                if (ducts.Count != 2 || ducts[0].Id == ducts[1].Id)
                {
                    return Fail("弯头需要连接两根不同的风管！");
                }
                string err;
                // Meet gives null with a message in err when the two ducts yield no meeting point,
                // and that message becomes the caller's message.
                XYZ p = FittingPlacement.Meet(ducts[0], ducts[1], out err);
                if (p == null)
                {
                    return Fail(err);
                }
                // For each duct, FacingEnd chooses the connector from that duct's picked point and
                // p, and Place joins the two chosen ends.
                var ends = new List<Connector> { FittingPlacement.FacingEnd(ducts[0], Pick(pts, 0), p), FittingPlacement.FacingEnd(ducts[1], Pick(pts, 1), p) };
                return Place(fs, ends);
            });
        }

        /// <summary>
        /// 侧接：ducts[0] 为主管（不打断），ducts[1] 为支管；侧接管件放在主管侧面，连接支管。
        /// </summary>
        public FamilyInstance NewTakeOffFitting(List<Duct> ducts, List<XYZ> pts, FamilySymbol fs, out string msg)
        {
            return InSubTransaction(ducts, out msg, () =>
            {
                if (ducts.Count != 2 || ducts[0].Id == ducts[1].Id)
                {
                    return Fail("侧接需要选择主管和支管两根风管！");
                }
                Duct main = ducts[0];
                string err;
                XYZ p = FittingPlacement.Meet(main, ducts[1], out err);
                if (p == null)
                {
                    return Fail(err);
                }
                // The main is not split, so the meeting point must pass Inside on the main.
                if (!FittingPlacement.Inside(main, p))
                {
                    return Fail("支管与主管的交点不在主管上！");
                }
                Connector end = FittingPlacement.FacingEnd(ducts[1], Pick(pts, 1), p);
                // With unit directions, a dot product above 0.001 means the branch is not square
                // to the main; a 45° branch gives about 0.707 and is refused.
                XYZ d = end.CoordinateSystem.BasisZ;
                if (Math.Abs(d.DotProduct(FittingPlacement.Dir(main))) > 0.001)
                {
                    return Fail("侧接的支管必须与主管垂直！");
                }
                // NewTakeoffFitting puts the take-off's origin on the main's face that the branch comes to.
                return Tuple.Create(FittingPlacement.TakeOff(fs, end, main, out err), err);
            });
        }

        /// <summary>
        /// 按布管系统配置的三通连接（标准方式）；失败时提示。
        /// </summary>
        public FamilyInstance NewTeeFittingY(List<Duct> ducts, List<XYZ> pts, FamilySymbol fs)
        {
            string msg;
            // On a null result, the message from Fail, Place or an exception is shown to the user.
            FamilyInstance fi = InSubTransaction(ducts, out msg, () => Tee(ducts, pts, fs));
            if (fi == null)
            {
                HYMessageBox.Show(msg);
            }
            return fi;
        }

        /// <summary>
        /// 支管为立管时的三通。onMainLine: the caller found the riser standing on the main's axis.
        /// </summary>
        public FamilyInstance NewTeeFittingHT(List<Duct> ducts, List<XYZ> pts, string familyName, ref string err, bool onMainLine)
        {
            return NewCommonTeeFittingY(ducts, pts, familyName, ref err);
        }

        /// <summary>
        /// 普通三通：主管（同一风管选两次时在支管处打断）与支管，用给定名称的三通族连接。成功时 err 不变。
        /// </summary>
        public FamilyInstance NewCommonTeeFittingY(List<Duct> ducts, List<XYZ> pts, string familyName, ref string err)
        {
            string msg;
            FamilyInstance fi = InSubTransaction(ducts, out msg, () =>
            {
                string e;
                // The symbol is looked up by name in the first duct's document inside the
                // subtransaction, and a null symbol fails with the lookup's message.
                FamilySymbol fs = new ConnectDuctManage().GetFamilySymbol(familyName, ducts[0].Document, out e);
                return fs == null ? Fail(e) : Tee(ducts, pts, fs);
            });
            if (fi == null)
            {
                // err is written only on failure, so a caller's earlier text survives a success.
                err = msg;
            }
            return fi;
        }

        /// <summary>
        /// 按布管系统配置的四通连接（标准方式）：[主管, 主管, 支管, 支管]，同一风管选两次时在交点处打断；失败时提示。
        /// </summary>
        public FamilyInstance NewCrossFitting(List<Duct> ducts, List<XYZ> pts, FamilySymbol fs)
        {
            string msg;
            FamilyInstance fi = InSubTransaction(ducts, out msg, () =>
            {
                if (ducts.Count != 4)
                {
                    return Fail("四通需要选择四根风管！");
                }
                List<int> a = Enumerable.Range(0, 4).Where(i => FittingPlacement.Parallel(ducts[0], ducts[i])).ToList();
                List<int> b = Enumerable.Range(0, 4).Except(a).ToList();
                // Exactly two indexes must be parallel to ducts[0], and the other two must be
                // parallel to each other; any other grouping fails.
                if (a.Count != 2 || b.Count != 2 || !FittingPlacement.Parallel(ducts[b[0]], ducts[b[1]]))
                {
                    return Fail("四通需要两组相交的风管！");
                }
                string err;
                // One meeting point, taken from the first duct of each group, serves both runs.
                // The second RunEnds runs only if the first succeeded, and err holds whichever
                // message came last.
                XYZ p = FittingPlacement.Meet(ducts[a[0]], ducts[b[0]], out err);
                List<Connector> ends = p == null ? null : RunEnds(ducts, pts, a[0], a[1], p, out err);
                List<Connector> endsB = ends == null ? null : RunEnds(ducts, pts, b[0], b[1], p, out err);
                // Place receives run a's two ends followed by run b's two ends.
                return endsB == null ? Fail(err) : Place(fs, ends.Concat(endsB).ToList());
            });
            if (fi == null)
            {
                HYMessageBox.Show(msg);
            }
            return fi;
        }

        /// <summary>
        /// 变径管或天圆地方：连接同一直线上两根风管相对的端部，管件居中放在两端之间。
        /// centred: always true in the callers.
        /// </summary>
        public FamilyInstance NewTransitionFitting(List<Duct> ducts, bool centred, FamilySymbol fs, out string msg)
        {
            return InSubTransaction(ducts, out msg, () =>
            {
                // Only collinear ducts pass, so NearestEnds then yields the two opposing ends the
                // transition sits between.
                if (ducts.Count != 2 || ducts[0].Id == ducts[1].Id || !FittingPlacement.Collinear(ducts[0], ducts[1]))
                {
                    return Fail("变径连接需要同一直线上的两根风管！");
                }
                return Place(fs, NearestEnds(ducts[0], ducts[1]));
            });
        }

        /// <summary>
        /// 回转弯（来回弯）：两根平行错开的风管，各用一个弯头转向，中间加一段风管。返回两个弯头，失败为空表。
        /// The two bools are always true in the caller.
        /// </summary>
        public IList<FamilyInstance> NewLHWFitting(List<Duct> ducts, bool b1, FamilySymbol fs, out string msg, bool b2)
        {
            var result = new List<FamilyInstance>();
            FamilyInstance second = InSubTransaction(ducts, out msg, () =>
            {
                // The ducts must be offset parallel: parallel but not on one line.
                if (ducts.Count != 2 || !FittingPlacement.Parallel(ducts[0], ducts[1]) || FittingPlacement.Collinear(ducts[0], ducts[1]))
                {
                    return Fail("回转弯需要两根平行且不在同一直线上的风管！");
                }
                List<Connector> ends = NearestEnds(ducts[0], ducts[1]);
                // The link runs between the feet of perpendiculars dropped from the midpoint onto
                // each duct's axis. For example, ends at (0,0,0) facing +X and (10,0,5) facing -X
                // give mid (5,0,2.5), feet (5,0,0) and (5,0,5), and a vertical link 5 long.
                XYZ mid = (ends[0].Origin + ends[1].Origin) / 2;
                XYZ pa = Foot(ends[0], mid), pb = Foot(ends[1], mid);
                Document doc = ducts[0].Document;
                // The link is a copy of ducts[0] at zero offset, so it takes that duct's type and
                // size before its curve is moved onto pa–pb.
                Duct link = doc.GetElement(ElementTransformUtils.CopyElement(doc, ducts[0].Id, XYZ.Zero).First()) as Duct;
                (link.Location as LocationCurve).Curve = Line.CreateBound(pa, pb);
                var first = Place(fs, new List<Connector> { ends[0], FittingPlacement.End(link, 0) });
                // Returning the failed tuple makes the subtransaction roll back the link copy as
                // well.
                if (first.Item1 == null)
                {
                    return first;
                }
                result.Add(first.Item1);
                // This second elbow is what InSubTransaction returns; the first is already in
                // result.
                return Place(fs, new List<Connector> { FittingPlacement.End(link, 1), ends[1] });
            });
            if (second == null)
            {
                // The first elbow was rolled back with the subtransaction, so it is dropped from
                // the list.
                result.Clear();
            }
            else
            {
                result.Add(second);
            }
            return result;
        }

        /// <summary>
        /// 三通：在三根风管中找出平行的主管（同一风管出现两次时在支管处打断）和支管，放置三通并连接。
        /// </summary>
        private static Tuple<FamilyInstance, string> Tee(List<Duct> ducts, List<XYZ> pts, FamilySymbol fs)
        {
            if (ducts.Count != 3)
            {
                return Fail("三通需要选择三根风管！");
            }
            // Each k is tried in turn as the branch. For k = 0, ducts 1 and 2 must be parallel to
            // each other and not to ducts[0]. The first k that fits is used.
            for (int k = 0; k < 3; k++)
            {
                int a = (k + 1) % 3, b = (k + 2) % 3;
                if (FittingPlacement.Parallel(ducts[a], ducts[b]) && !FittingPlacement.Parallel(ducts[a], ducts[k]))
                {
                    string err;
                    XYZ p = FittingPlacement.Meet(ducts[a], ducts[k], out err);
                    // Min and Max keep the run in list order whatever k is; for k = 1 the run is
                    // ducts[0] then ducts[2].
                    List<Connector> ends = p == null ? null : RunEnds(ducts, pts, Math.Min(a, b), Math.Max(a, b), p, out err);
                    if (ends == null)
                    {
                        return Fail(err);
                    }
                    // The branch end goes last, so Place gets the run's two ends followed by the
                    // branch end.
                    ends.Add(FittingPlacement.FacingEnd(ducts[k], Pick(pts, k), p));
                    return Place(fs, ends);
                }
            }
            return Fail("未找到相互平行的主管和与之相交的支管！");
        }

        /// <summary>
        /// The two ends of a run through p: the duct's two halves when ducts[i] and ducts[j] are one duct (split at
        /// p), else each duct's end toward p. Null with a message on failure.
        /// </summary>
        private static List<Connector> RunEnds(List<Duct> ducts, List<XYZ> pts, int i, int j, XYZ p, out string err)
        {
            err = "";
            if (ducts[i].Id != ducts[j].Id)
            {
                return new List<Connector> { FittingPlacement.FacingEnd(ducts[i], Pick(pts, i), p), FittingPlacement.FacingEnd(ducts[j], Pick(pts, j), p) };
            }
            // Splitting needs p to pass Inside on the duct.
            if (!FittingPlacement.Inside(ducts[i], p))
            {
                err = "交点不在风管中间，无法打断风管！";
                return null;
            }
            // Separate splits the duct at p, and from each piece the connector nearer p is kept,
            // giving the ends that face each other at the cut.
            return new HYPiping<Duct>(ducts[i]).Separate(p)
                .Select(d => FittingPlacement.End(d, 0).Origin.DistanceTo(p) < FittingPlacement.End(d, 1).Origin.DistanceTo(p) ? FittingPlacement.End(d, 0) : FittingPlacement.End(d, 1))
                .ToList();
        }

        /// <summary>
        /// The pair of end connectors, one of each duct, that are nearest each other.
        /// </summary>
        private static List<Connector> NearestEnds(Duct a, Duct b)
        {
            // All four pairings of ends are ranked by distance and the closest is kept, a's end
            // first. Ends at x=0 and x=10 on a and x=12 and x=20 on b give the pair (10, 12).
            return (from i in new[] { 0, 1 }
                    from j in new[] { 0, 1 }
                    orderby FittingPlacement.End(a, i).Origin.DistanceTo(FittingPlacement.End(b, j).Origin)
                    select new List<Connector> { FittingPlacement.End(a, i), FittingPlacement.End(b, j) }).First();
        }

        /// <summary>
        /// Foot of the perpendicular from p on the axis through the end connector.
        /// </summary>
        private static XYZ Foot(Connector end, XYZ p)
        {
            XYZ z = end.CoordinateSystem.BasisZ;
            return end.Origin + z * (p - end.Origin).DotProduct(z);
        }

        /// <summary>
        /// A null list or an index past its end gives a null pick, which is passed on to FacingEnd.
        /// </summary>
        private static XYZ Pick(List<XYZ> pts, int i)
        {
            return pts != null && i < pts.Count ? pts[i] : null;
        }

        /// <summary>
        /// A null fitting is what makes InSubTransaction roll back.
        /// </summary>
        private static Tuple<FamilyInstance, string> Fail(string err)
        {
            return Tuple.Create<FamilyInstance, string>(null, err);
        }

        private static Tuple<FamilyInstance, string> Place(FamilySymbol fs, List<Connector> ends)
        {
            string err;
            // The document comes from the first end's owner. All ends go to FittingPlacement.Place
            // in order, and its message travels up with the fitting.
            FamilyInstance fi = FittingPlacement.Place(ends[0].Owner.Document, fs, ends, out err);
            return Tuple.Create(fi, err);
        }

        /// <summary>
        /// Runs work in a SubTransaction: committed when it returns a fitting, rolled back otherwise (also on an
        /// exception, whose text becomes the message).
        /// </summary>
        private static FamilyInstance InSubTransaction(List<Duct> ducts, out string msg, Func<Tuple<FamilyInstance, string>> work)
        {
            msg = "";
            // This check comes before the SubTransaction, which needs ducts[0].Document to open.
            if (ducts == null || ducts.Count == 0 || ducts.Any(d => d == null))
            {
                msg = "请选择风管！";
                return null;
            }
            SubTransaction st = new SubTransaction(ducts[0].Document);
            st.Start();
            FamilyInstance fi = null;
            try
            {
                Tuple<FamilyInstance, string> r = work();
                fi = r.Item1;
                msg = r.Item2;
            }
            catch (Exception ex)
            {
                // An exception counts as failure whatever work had already made, and the rollback
                // below discards it.
                fi = null;
                msg = ex.Message;
            }
            // A fitting returned with a non-empty message is still committed, and that message is
            // passed out.
            if (fi != null)
            {
                st.Commit();
            }
            else
            {
                st.RollBack();
            }
            return fi;
        }
    }
}
