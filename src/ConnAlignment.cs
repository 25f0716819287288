/*
 * Places a duct tee or cross fitting in a Revit document and fits it to the ducts it joins. The
 * virtual members here return only neutral defaults for derived classes to override. The protected
 * helpers carry the shared path. They derive the vertical and horizontal alignment of the ducts
 * and reduce the pair to one NineAlignments value. They then find or load a family symbol, place
 * an instance at a duct connector, rotate and move it onto the duct axes, write size and offset
 * parameters, and connect each fitting connector to the duct connector facing it. On failure the
 * alignment helpers set ErrorString and return null. The helpers edit the model and some open
 * SubTransactions, so they must run while a Revit transaction is open.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;

#region
using System.Windows.Forms;

using WelviVio.LIB;
using WelviVio.Public;
using WelviVio.Revit;
#endregion

namespace WelviVio.HVAC
{
    /// <summary>
    /// Base class for duct-fitting placement. The public virtual entry points do nothing useful
    /// until overridden. Every geometric and parameter step they would use lives in the protected
    /// and public helpers below.
    /// </summary>
    public class ConnAlignment
    {
        /// <summary>
        /// Tolerance passed to XYZ.IsAlmostEqualTo whenever two connector directions are compared,
        /// for example when checking whether a fitting connector points exactly opposite a duct
        /// connector. Other code reaches it as ConnAlignment.DEV_ANGLE.
        /// </summary>
        public const double DEV_ANGLE = 0.001;

        /// <summary>
        /// Document supplied at construction. The helpers below take their document as a parameter
        /// or read it from the element they act on.
        /// </summary>
        public Document Doc { get; set; }

        /// <summary>
        /// Message of the most recent failure, written just before a helper returns null. Nothing
        /// in this class clears it, so a caller should read it only right after a failed call.
        /// </summary>
        public String ErrorString { get; set; }

        public ConnAlignment(Document doc)
        {
            Doc = doc;
        }

        /// <summary>
        /// 获取转换过后的风管列表，默认内置好所有转换内容(改角度，移动等等)
        /// </summary>
        /// <param name="ducts"></param>
        /// <returns></returns>
        public virtual Boolean connectAlignment(List<Duct> ducts, List<XYZ> points, out FamilyInstance fi)
        {
            // The out parameter must be assigned on every path, so the default sets it to null and
            // reports failure.
            fi = null;
            return false;
        }

        /// <summary>
        /// Default yields an empty list rather than null, so callers can iterate the result without
        /// a null check.
        /// </summary>
        public virtual List<Duct> GetNewdDucts(List<Duct> ducts, List<XYZ> points)
        {
            return new List<Duct>();
        }

        /// <summary>
        /// 获取对齐方式
        /// </summary>
        /// <returns></returns>
        public virtual List<Alignments> GetAlignment(List<Duct> ducts)
        {
            // Default has no alignment. An empty list passed to GetOneAlignInNineAlignments gives
            // NULLSTATUS because the count is not two.
            return new List<Alignments>();
        }

        /// <summary>
        /// Default says the ducts never meet the fitting condition.
        /// </summary>
        public virtual Boolean MeetFittingCondition(List<Duct> ducts, List<XYZ> points)
        {
            return false;
        }

        /// <summary>
        /// Default returns an empty list. The protected GetAlignmentTeeBeforeSperate shows the
        /// shape a derived class would return.
        /// </summary>
        public virtual List<Alignments> GetAlignmentBeforeSperate(List<Duct> ducts)
        {
            return new List<Alignments>();
        }

        /// <summary>
        /// 默认对齐方式
        /// </summary>
        /// <returns></returns>
        public virtual String GetNineFamilyName()
        {
            // Default gives an empty name, which GetFamilySymbol rejects through its IsNullOrEmpty
            // check before any lookup.
            return "";
        }

        /// <summary>
        /// 返回FormilyName的名字.使用引用传递传递（将FormilyName的值引用赋值）
        /// </summary>
        /// <param name="ducts"></param>
        /// <param name="na"></param>
        /// <param name="familyName"></param>
        /// <returns></returns>
        public virtual Boolean GetFamilyName(List<Duct> ducts, NineAlignments na, ref String familyName)
        {
            // Default reports failure and leaves the caller's familyName exactly as it was passed
            // in.
            return false;
        }

        /// <summary>
        /// Y型三通
        /// </summary>
        /// <param name="ducts"></param>
        /// <returns></returns>
        protected List<Alignments> GetAlignmentByYShapeTee(List<Duct> ducts)
        {
            // Expects at least three ducts and indexes 0, 1 and 2 directly. It combines two
            // pairwise alignment tests into one vertical value and one horizontal value. Example:
            // pair (0,1) gives {Left, Right} and pair (1,2) gives {Right}. The intersection is
            // {Right}. The horizontal list {Up, Middle} has two entries and collapses to {Middle},
            // so the result is {Right, Middle}.
            var hpDuctA = new HYPiping<Duct>(ducts[0]);
            var hpDuctB = new HYPiping<Duct>(ducts[1]);
            // Picks the connector of duct 0 nearest the start of duct 1. Its coordinate system
            // supplies the reference directions for both pairwise tests below.
            var connA = hpDuctA.GetCloseConnector(hpDuctB.StartConnector.Origin, false);
            var oft = new DetermineTwoDuctsAlignment(connA.CoordinateSystem.BasisZ, ducts[0], ducts[1]);
            var listFirst = oft.GetVerticalAlignmentsByTwoDucts();
            if (listFirst.Count <= 0)
            {
                ErrorString = "获取垂直方向对齐失败！";
                return null;
            }

            // The second test pairs duct 1 with duct 2 and measures against the negated X basis of
            // the same connector, not its Z basis as in the first test.
            var oftSec = new DetermineTwoDuctsAlignment(-connA.CoordinateSystem.BasisX, ducts[1], ducts[2]);
            var listSec = oftSec.GetVerticalAlignmentsByTwoDucts();
            if (listSec.Count <= 0)
            {
                ErrorString = "获取垂直方向对齐失败！";
                return null;
            }

            // Only alignments that both pairs agree on survive. Disjoint lists, such as {Left} and
            // {Right}, end the method with an error.
            var listVertical = listFirst.Intersect(listSec).ToList();
            if (listVertical.Count <= 0)
            {
                ErrorString = "没有找到垂直方向的对齐方式！";
                return null;
            }

            // When the pairs leave more than one candidate, the result is forced to Right rather
            // than taking the first candidate.
            if (listVertical.Count > 1)
            {
                listVertical.Clear();
                listVertical.Add(Alignments.Right);
            }

            // Horizontal alignment comes only from the second pair, duct 1 against duct 2. More
            // than one candidate is forced to Middle below.
            var listHorizontal = oftSec.GetHorizontalAlignmentsByTwoDucts();
            if (listHorizontal.Count <= 0)
            {
                ErrorString = "获取垂直方向对齐失败！";
                return null;
            }

            if (listHorizontal.Count > 1)
            {
                listHorizontal.Clear();
                listHorizontal.Add(Alignments.Middle);
            }

            // Union keeps listVertical's value first. GetOneAlignInNineAlignments relies on this
            // order, since it reads the first entry as Left, Center or Right and the second as Up,
            // Down or Middle. If both lists held the same value, Union would leave one entry.
            listVertical = listVertical.Union(listHorizontal).ToList();
            return listVertical;
        }

        protected List<Alignments> GetAlignmentByRoundAngleTee(List<Duct> ducts)
        {
            // Same scheme as the Y-shaped tee, but both pairwise tests start from duct 0 and use
            // the Z basis of its connector nearest duct 1. The pairs are (0,1) and (0,2).
            var hpDuctA = new HYPiping<Duct>(ducts[0]);
            var hpDuctB = new HYPiping<Duct>(ducts[1]);
            var connA = hpDuctA.GetCloseConnector(hpDuctB.StartConnector.Origin, false);
            var oft = new DetermineTwoDuctsAlignment(connA.CoordinateSystem.BasisZ, ducts[0], ducts[1]);
            var listFirst = oft.GetVerticalAlignmentsByTwoDucts();
            if (listFirst.Count <= 0)
            {
                ErrorString = "获取垂直方向对齐失败！";
                return null;
            }

            // Compares duct 0 with duct 2 using the same reference direction as the first test, so
            // both lists are expressed in one frame before intersecting.
            var oftSec = new DetermineTwoDuctsAlignment(connA.CoordinateSystem.BasisZ, ducts[0], ducts[2]);
            var listSec = oftSec.GetVerticalAlignmentsByTwoDucts();
            if (listSec.Count <= 0)
            {
                ErrorString = "获取垂直方向对齐失败！";
                return null;
            }

            var listVertical = listFirst.Intersect(listSec).ToList();
            if (listVertical.Count <= 0)
            {
                ErrorString = "没有找到垂直方向的对齐方式！";
                return null;
            }

            if (listVertical.Count > 1)
            {
                listVertical.Clear();
                listVertical.Add(Alignments.Right);
            }

            // Horizontal alignment is taken from the first pair. An empty horizontal list is not
            // reported as an error here, and the union then holds only the vertical value.
            var listHorizontal = oft.GetHorizontalAlignmentsByTwoDucts();
            if (listHorizontal != null && listHorizontal.Count > 1)
            {
                listHorizontal.Clear();
                listHorizontal.Add(Alignments.Middle);
            }

            // The vertical value stays first in the union, matching the order
            // GetOneAlignInNineAlignments reads.
            listVertical = listVertical.Union(listHorizontal).ToList();
            return listVertical;
        }

        /// <summary>
        /// 分三面后的对齐方式（圆角90°弯头）
        /// </summary>
        protected List<Alignments> GetAlignmentTeeBeforeSperate(List<Duct> ducts)
        {
            // Uses only ducts 0 and 2. Duct 1 is not consulted. The vertical value comes from
            // their pairwise test, with several candidates collapsed to Right.
            var hpDuctA = new HYPiping<Duct>(ducts[0]);
            var hpDuctB = new HYPiping<Duct>(ducts[2]);
            //风管的0号点
            var connA = hpDuctA.GetCloseConnector(hpDuctB.StartConnector.Origin, false);
            var oftSec = new DetermineTwoDuctsAlignment(connA.CoordinateSystem.BasisZ, ducts[0], ducts[2]);
            var listSec = oftSec.GetVerticalAlignmentsByTwoDucts();
            if (listSec.Count <= 0)
            {
                ErrorString = "获取垂直方向对齐失败！";
                return null;
            }

            if (listSec.Count > 1)
            {
                listSec.Clear();
                listSec.Add(Alignments.Right);
            }

            // The horizontal part is fixed to Middle without any test. For example, a vertical
            // result of {Left} becomes {Left, Middle}, which maps to LeftMiddle.
            var listHorizontal = new List<Alignments> { Alignments.Middle };
            return listSec.Union(listHorizontal).ToList();
        }

        /// <summary>
        /// 将主方向的风管放在第一位，支方向风管方向放在第二位
        /// </summary>
        /// <param name="listduct"></param>
        /// <param name="pickPoint"></param>
        /// <returns></returns>
        protected List<Duct> GetOrderedDucts(List<Duct> listDuct, XYZ pickPoint)
        {
            // Orders by perpendicular distance from pickPoint to each duct, measured to its
            // projection on the duct. The nearer duct goes first. Only the first two entries are
            // read, so a shorter list throws and extra entries are dropped.
            List<Duct> newlist = new List<Duct>();
            var hpDuctA = new HYPiping<Duct>(listDuct[0]);
            var hpDuctB = new HYPiping<Duct>(listDuct[1]);
            var length0 = hpDuctA.GetProject(pickPoint).DistanceTo(pickPoint);
            var length1 = hpDuctB.GetProject(pickPoint).DistanceTo(pickPoint);
            // Ties keep the input order, since only a strictly larger first distance swaps them.
            // Example: distances 3.0 and 1.0 give [second, first], while 1.0 and 1.0 give [first,
            // second].
            if (length0 > length1)
            {
                newlist.Add(listDuct[1]);
                newlist.Add(listDuct[0]);
            }
            else
            {
                newlist.Add(listDuct[0]);
                newlist.Add(listDuct[1]);
            }
            return newlist;
        }

        /// <summary>
        /// 分割成三通后，每段风管的方向整成一致
        /// </summary>
        /// <param name="listDuct"></param>
        /// <param name="speratedDuct"></param>
        /// <returns></returns>
        protected List<Duct> GetDuctsBySperateDuct(Duct speratedDuct, Duct otherDuct, XYZ xyz)
        {
            // Builds a reference line from the endpoints of otherDuct and speratedDuct, splits
            // speratedDuct along it, and returns two of the resulting pieces. They are ordered by
            // distance to xyz through GetOrderedDucts, so the piece nearest xyz comes first.
            var hpseperatedDuct = new HYPiping<Duct>(speratedDuct);
            var hpotherduct = new HYPiping<Duct>(otherDuct);

            #region 对其他风管作参考线,对另一个管道按方向分割，分割成三通
            //对其他风管作参考线,对另一个管道拐弯
            var line = HYRevitTools.GetDLineP(hpotherduct.StartConnector.Origin,
                hpotherduct.EndConnector.Origin, hpseperatedDuct.StartConnector.Origin, hpseperatedDuct.EndConnector.Origin);
            // No reference line means no split position, so the method stops before touching the
            // model and reports the error.
            if (line == null)
            {
                ErrorString = "没找到垂直方向的参考线";
                return null;
            }
            HYRotateFamilyInstance rotateElementclass = new HYRotateFamilyInstance();
            // Separate edits the model. The pieces it returns are the ones handed to MovePiping
            // and then ordered.
            var cutPipe = hpseperatedDuct.Separate(line);


            rotateElementclass.MovePiping(cutPipe[0]);
            rotateElementclass.MovePiping(cutPipe[1]);
            #endregion
            // Only the first two pieces of the split are ordered and returned, because
            // GetOrderedDucts reads indices 0 and 1.
            return GetOrderedDucts(cutPipe, xyz);

        }

        /// <summary>
        /// 根据对齐方式获取NineAlignments（共九个对齐方式）
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        protected NineAlignments GetOneAlignInNineAlignments(List<Alignments> list)
        {
            // Maps an ordered pair to one of the nine combined values. The first entry must be
            // Left, Center or Right and the second Up, Down or Middle. Example: {Right, Middle}
            // gives RightMiddle. The reversed {Middle, Right} matches no branch and gives
            // NULLSTATUS.
            Alignments a1, a2;
            // Any list without exactly two entries, including an empty one or one shortened by
            // Union removing a duplicate, yields NULLSTATUS.
            if (list.Count != 2)
            {
                return NineAlignments.NULLSTATUS;
            }
            else
            {
                a1 = list[0];
                a2 = list[1];
            }
            if (a1 == Alignments.Left && a2 == Alignments.Up)
            {
                return NineAlignments.LeftUp;
            }
            else if (a1 == Alignments.Left && a2 == Alignments.Down)
            {
                return NineAlignments.LeftDown;
            }
            else if (a1 == Alignments.Left && a2 == Alignments.Middle)
            {
                return NineAlignments.LeftMiddle;
            }
            else if (a1 == Alignments.Center && a2 == Alignments.Up)
            {
                return NineAlignments.MiddleUp;
            }
            else if (a1 == Alignments.Center && a2 == Alignments.Down)
            {
                return NineAlignments.MiddleDown;
            }
            else if (a1 == Alignments.Center && a2 == Alignments.Middle)
            {
                return NineAlignments.MiddleMiddle;
            }
            else if (a1 == Alignments.Right && a2 == Alignments.Up)
            {
                return NineAlignments.RightUp;
            }
            else if (a1 == Alignments.Right && a2 == Alignments.Down)
            {
                return NineAlignments.RightDown;
            }
            else if (a1 == Alignments.Right && a2 == Alignments.Middle)
            {
                return NineAlignments.RightMiddle;
            }
            // Pairs outside the nine listed combinations, such as {Left, Left}, end here.
            return NineAlignments.NULLSTATUS;
        }

        /// <summary>
        /// 内置的方法，获取三通型号
        /// </summary>
        /// <param name="fsName"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected FamilySymbol GetFamilySymbol(String fsName, Document doc)
        {

            // Looks the symbol up by name first, and loads the family file only if that lookup
            // fails. A null or empty name fails at once with an error message. A failed load
            // returns null.
            FamilySymbol retFS = null;
            if (String.IsNullOrEmpty(fsName))
            {
                ErrorString = "获取的三通名字为空！";
                return retFS;
            }
            //获取三通类型
            retFS = HYRevitTools.GetFamilySymbol(fsName, doc);
            //如果没有找到三通类型则加载族        
            if (null == retFS)
            {
                //如果没有找到三通类型则加载族     
                //找到族       
                var path = Path.Combine(Product.FamilyLocation, RevitVersion.Version, "风管", fsName.Replace(".rfa", "") + ".rfa");
                // The file path joins the product family folder, the running Revit version and a
                // fixed subfolder. Any ".rfa" text is stripped from the name before ".rfa" is
                // appended, so "X.rfa" and "X" both give "X.rfa". A missing file fails before any
                // transaction is started.
                if (!File.Exists(path))
                {
                    ErrorString = "缺失三通族！";
                    return retFS;
                }
                // Loading the family is a model change. The SubTransaction lets a failed load be
                // undone without affecting the caller's transaction.
                var t = new SubTransaction(doc);
                t.Start();
                Family family = null;
                doc.LoadFamily(path, out family);
                // If LoadFamily hands back no family, the sub-transaction is rolled back and null
                // is returned. ErrorString is not set on this path.
                if (family == null)
                {
                    t.RollBack();
                    return null;
                }
                // The symbol is looked up again by the same name after loading. The commit happens
                // even if this second lookup still finds nothing, in which case null is returned.
                retFS = HYRevitTools.GetFamilySymbol(fsName, doc);
                t.Commit();

            }

            return retFS;
        }

        /// <summary>
        /// 内置的方法，获取三通
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="ducts"></param>
        /// <param name="familyName"></param>
        /// <param name="isMirror"></param>
        /// <returns></returns>
        protected FamilyInstance GetFamilyInstance(Document doc,
            IList<Duct> ducts, String familyName, Boolean isMirror)
        {
            //获取三通类型
            var teeFs = GetFamilySymbol(familyName, doc);
            // Expects at least three ducts. The fitting is placed at the connector of duct 0
            // nearest the start of duct 2. If isMirror is set, the returned instance is the
            // mirrored copy, and the first placed instance has been deleted.
            if (teeFs == null)
            {
                ErrorString = "缺失三通族！";
                return null;
            }
            var hpDuctA = new HYPiping<Duct>(ducts[0]);
            var hpDuctB = new HYPiping<Duct>(ducts[2]);
            // connA fixes both the placement point and the height used for the offset parameter
            // below.
            var connA = hpDuctA.GetCloseConnector(hpDuctB.StartConnector.Origin, false);

            var t = new SubTransaction(doc);
            t.Start();
            // Revit will not place an instance of an inactive symbol, so the symbol is activated
            // before NewFamilyInstance.
            UnifiedModified.ActivateFamilySymbol(teeFs);
            // The host level is the one HYRevitTools.GetLevelClose picks from the active view's
            // level and the connector position.
            var level = HYRevitTools.GetLevelClose(doc.ActiveView.GenLevel, connA.Origin, doc);
            var origin = new XYZ(connA.Origin.X, connA.Origin.Y, connA.Origin.Z);

            var teeFi = doc.Create.NewFamilyInstance(origin,
                teeFs, level, StructuralType.NonStructural);
            //根据原参数还原偏移
            var offset = teeFi.GetParameter(BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM);
            // The offset is the connector height above the chosen level, so the fitting sits at
            // the connector's elevation. Example: connector Z 12.0 and level elevation 10.0 give
            // an offset of 2.0.
            if (offset != null)
            {
                offset.Set(connA.Origin.Z - level.Elevation);
            }

            // Regenerate so the new instance's connectors reflect its placement before
            // GetMirrorTee reads the main connector's coordinate system.
            doc.Regenerate();
            // Mirroring replaces teeFi with a different element, which is why the result of
            // GetMirrorTee is assigned back to teeFi.
            if (isMirror)
            {
                //镜像三通
                teeFi = GetMirrorTee(teeFi);
            }

            t.Commit();
            return teeFi;
        }

        /// <summary>
        /// 获取镜像对称后的三通
        /// </summary>
        /// <param name="teeFi"></param>
        /// <returns></returns>
        protected FamilyInstance GetMirrorTee(FamilyInstance teeFi)
        {
            // Mirrors the tee about a plane through its main connector. The plane is given by the
            // connector's Z and Y bases and its origin. The method finds the mirrored element by
            // comparing all duct fittings before and after, then deletes the input instance.
            var doc = teeFi.Document;
            var f = new HYSystemElementFilter(doc);
            var rotateElementclass = new HYRotateFamilyInstance();

            // The snapshot of existing duct fittings must be taken before mirroring.
            // GetNewDuctFitting can then single out the element that appears only afterwards.
            var fiBeforeMirror = f.GetAllDuctFitting();

            var conn = new ConnectHelper().GetTeeMainConnector(teeFi);
            //镜像三通
            rotateElementclass.MirrorFamilyInstance(teeFi, conn.CoordinateSystem.BasisZ, conn.CoordinateSystem.BasisY, conn.Origin);

            // Regenerate so the mirrored element exists in the model before the second snapshot is
            // taken.
            doc.Regenerate();
            var fiAfterMirror = f.GetAllDuctFitting();
            // The as-cast yields null if the new element is not a FamilyInstance.
            var resultFamilyInstance = f.GetNewDuctFitting(fiBeforeMirror, fiAfterMirror) as FamilyInstance;

            // The input instance is deleted, so callers must use only the returned instance
            // afterwards.
            doc.DeleteElement(teeFi);
            //返回带镜像的teeFi对象
            return resultFamilyInstance;
        }

        /// <summary>
        /// 修改三通,对齐管道
        /// </summary>
        /// <param name="teeFi"></param>
        /// <param name="connA"></param>
        /// <param name="connB"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected void RotateElementToAlignAllDucts(FamilyInstance teeFi, Connector connA
            , Connector connB, Connector connC, Document doc)
        {

            // First turns the tee so its main connector faces connA. It then finds the outlet
            // facing along connC's direction. If there is none, it spins the tee about its main
            // axis until a side connector faces connC. Finally it shifts the tee so that outlet
            // lies on connC's axis.
            var cf = new ConnectHelper();
            var oldConn = cf.GetTeeMainConnector(teeFi);

            // RotateElementByBaseVector also moves the tee onto connA's axis. The outlet search
            // below therefore sees the tee in its rotated position.
            RotateElementByBaseVector(connA, teeFi, oldConn);

            // A null result means no outlet points along connC yet. This is the case that needs
            // the extra spin about the main axis.
            var tempConnB = cf.GetTeeOutConnector(teeFi, connC.CoordinateSystem.BasisZ);
            if (tempConnB == null)
            {
                // RotateFamilyInstance rotates about the main connector's axis, so the alignment
                // to connA made above is kept.
                tempConnB = RotateFamilyInstance(teeFi, connC, cf, oldConn);

            }

            //移动连通管
            if (tempConnB != null)
            {
                var line = new HYLine(Line.CreateUnbound(connC.Origin, connC.CoordinateSystem.BasisZ));
                // The shift happens only when the outlet origin is off the infinite line through
                // connC along its direction.
                if (!line.IsPointOnLine(tempConnB.Origin))
                {
                    // The target is the point from GetDLineP for connC's line and a line through
                    // the outlet along the main connector direction. Its Z is forced to the
                    // outlet's own Z, so the move vector has no vertical part.
                    var newDLineP = HYRevitTools.SetZToSpecValue(HYRevitTools.GetDLineP(connC.Origin, connC.Origin + connC.CoordinateSystem.BasisZ, tempConnB.Origin, tempConnB.Origin + oldConn.CoordinateSystem.BasisZ), tempConnB.Origin.Z);
                    var vector = newDLineP - tempConnB.Origin;
                    ElementTransformUtils.MoveElement(doc, teeFi.Id, vector);
                }
            }

            doc.Regenerate();
        }

        /// <summary>
        /// 根据主风管连接件转动三通
        /// </summary>
        /// <param name="teeFi"></param>
        /// <param name="connA"></param>
        /// <param name="connB"></param>
        /// <param name="connC"></param>
        /// <param name="doc"></param>
        protected void RotateElementToAlignDucts(FamilyInstance teeFi, Connector connA
           , Connector connB, Connector connC, Document doc)
        {
            //修改三通,对齐管道
            var cf = new ConnectHelper();
            // Performs only the first stage of RotateElementToAlignAllDucts. It turns the tee to
            // face connA and places it on connA's axis, without aligning any outlet. connB and
            // connC are not read.
            var oldConn = cf.GetTeeMainConnector(teeFi);

            RotateElementByBaseVector(connA, teeFi, oldConn);
        }

        /// <summary>
        /// 根据风管连接件向量转动
        /// </summary>
        /// <param name="connA"></param>
        /// <param name="ele"></param>
        /// <param name="connTee"></param>
        protected void RotateElementByBaseVector(Connector connDuct, Element ele, Connector connTee)
        {
            //修改三通,对齐管道
            //开始转动三通，使三通沿对应风管方向

            var cs = -connDuct.CoordinateSystem.BasisZ;
            // cs is the direction the tee connector must point in to meet the duct connector, and
            // at is the direction it points in now. The rotation axis is their cross product.
            var at = connTee.CoordinateSystem.BasisZ;
            // The cross product is perpendicular to both directions, so rotating about it turns at
            // toward cs in their common plane.
            var bv = at.CrossProduct(cs).Normalize();

            // Parallel or opposite directions give a zero cross product, and the global Z axis is
            // used instead. For opposite directions this means a turn about a vertical axis.
            if (bv.IsAlmostEqualTo(new XYZ(0, 0, 0), DEV_ANGLE))
            {
                bv = new XYZ(0, 0, 1);
            }

            // The angle is measured from at to cs in the plane normal to bv, in radians.
            var angle = HYRevitTools.GetAngleOnPlaneTo(at, cs, bv);
            // The instance must have a point location. The axis passes through that point along
            // bv.
            var origin = (ele.Location as LocationPoint).Point;
            //定义一个垂直于参考线的直线，用于后面旋转fi对象
            var lineP = Line.CreateBound(origin, origin.Add(bv));
            // Angles of 0.0001 radians or less are treated as already aligned, and no rotation
            // happens.
            if (angle > 0.0001)
            {
                ElementTransformUtils.RotateElement(ele.Document, ele.Id, lineP, angle);
                ele.Document.Regenerate();
                if (!connTee.CoordinateSystem.BasisZ
                    .IsAlmostEqualTo(-connDuct.CoordinateSystem.BasisZ, ConnAlignment.DEV_ANGLE))
                {
                    // If the first turn went the wrong way, a further turn of 2π − 2·angle gives a
                    // net turn of 2π − angle, the same as −angle. Example: angle 0.5 leads to a
                    // second turn of 2π − 1.0.
                    ElementTransformUtils.RotateElement(ele.Document, ele.Id, lineP,
                        2 * Math.PI - 2 * angle);
                    ele.Document.Regenerate();
                }
            }

            var cf = new ConnectHelper();
            var rotateElementclass = new HYRotateFamilyInstance();
            rotateElementclass.MoveFamilyInstance(ele as FamilyInstance, new XYZ(0, 1, 0));
            // After rotation the connector is looked up again, now along the duct connector's own
            // direction, before checking the axis offset.
            connTee = cf.GetTeeOutConnector(ele as FamilyInstance, -cs);
            var line = new HYLine(Line.CreateUnbound(connDuct.Origin, -cs));
            // If the connector origin lies off the infinite duct axis, the instance moves by the
            // vector from that origin to its projection on the axis. This puts the connector on
            // the axis without any rotation.
            if (!line.IsPointOnLine(connTee.Origin))
            {
                var co = line.GetProject(connTee.Origin) - connTee.Origin;
                ElementTransformUtils.MoveElement(ele.Document, ele.Id, co);
            }
        }

        /// <summary>
        /// 转动元素FamilyInstance，并且返回容器
        /// </summary>
        /// <param name="teeFi"></param>
        /// <param name="connC"></param>
        /// <param name="cm"></param>
        /// <param name="teeMainConn"></param>
        /// <returns></returns>
        protected Connector RotateFamilyInstance(FamilyInstance teeFi, Connector connC, ConnectHelper cm, Connector teeMainConn)
        {
            // Spins the tee about its main connector axis until the side connector points opposite
            // connC. It returns that side connector. The side connector is returned even when the
            // loop stops at its limit without reaching alignment.
            Connector tempConnB;
            //主连接件方向
            var tempMDirectionVector = teeMainConn.CoordinateSystem.BasisZ;
            // The side connector is chosen relative to the main connector direction, which stays
            // fixed because every rotation is about that axis.
            tempConnB = cm.GetTeeSideConnector(teeFi, tempMDirectionVector);
            var i = 0;
            // The loop ends when the side direction equals the reversed connC direction within
            // DEV_ANGLE.
            while (!tempConnB.CoordinateSystem.BasisZ.IsAlmostEqualTo(connC.CoordinateSystem.BasisZ * -1, DEV_ANGLE))
            {
                // 开始旋转转至对应方向上

                var angle = GetTwoNormalPlaneMaxAngle(teeMainConn.CoordinateSystem.BasisZ,
                    tempConnB.CoordinateSystem.BasisZ, connC.CoordinateSystem.BasisZ * -1);
                var rotateElementclass = new HYRotateFamilyInstance();
                // The angle is computed in radians and converted to degrees for RotateElem. For
                // example, π/2 becomes 90.
                rotateElementclass.RotateElem(teeFi, teeMainConn.Origin, tempMDirectionVector, angle * 180 / Math.PI);
                teeFi.Document.Regenerate();
                i++;
                // The counter ends the loop after eleven rotations at most, so a target that is
                // never reached cannot loop forever.
                if (i > 10)
                {
                    break;
                }
            }
            return tempConnB;
        }

        private double GetTwoNormalPlaneMaxAngle(XYZ n, XYZ u, XYZ v)
        {
            // Measures the angle between u and v as seen around n. It first finds the angle
            // between n and u, then scales u and v by 1/cos of that angle and subtracts n. For
            // unit n this removes the n component. Example: n=(0,0,1) and u=(1,0,1)/√2 give a
            // scaled u of (1,0,1), so s1=(1,0,0). The angle between s1 and s2 is returned.
            var angle = HYRevitTools.GetTwoVectorAngle(n, u, n.CrossProduct(u));
            var s1 = 1 / Math.Cos(angle) * u - n;
            var s2 = 1 / Math.Cos(angle) * v - n;
            return HYRevitTools.GetTwoVectorAngle(s1, s2, s1.CrossProduct(s2));
        }

        /// <summary>
        /// 修改三通尺寸
        /// </summary>
        /// <param name="listConn"></param>
        /// <param name="fi"></param>

        protected void ModifySizeAndConnectThree(List<Connector> listConn, FamilyInstance fi)
        {
            // For each duct connector, finds the fitting connector pointing the opposite way. It
            // copies the duct size onto that connector's size parameters, moves the fitting once
            // so the first pair is coaxial, and connects each pair. The fitting must have exactly
            // three connectors, because GetBranchConnector reads indices 0 to 2.
            var m0 = 0;
            var branchConn = GetBranchConnector(fi);

            foreach (var conn in listConn)
            {
                // The matching fitting connector faces the duct connector head-on, so its
                // direction is the negated duct direction.
                var tempConn = GetConnectorByTheSameVector(fi, -conn.CoordinateSystem.BasisZ);

                // Size parameters are named by a fixed prefix followed by the fitting connector's
                // Id, so connector 2 uses the prefix plus "2". The height is written only when the
                // width parameter exists.
                var width = fi.GetParameter("风管宽度-接连接件" + tempConn.Id);
                if (width != null)
                {
                    width.Set(conn.Width);
                    var height = fi.GetParameter("风管高度-接连接件" + tempConn.Id);
                    if (height != null) height.Set(conn.Height);
                }

                // Only the first duct connector in listConn drives the move. Later connectors are
                // resized and connected without moving the fitting again.
                if (m0 == 0)
                {

                    var co = new HYLine(Line.CreateUnbound(conn.Origin, conn.CoordinateSystem.BasisZ))
                        .GetProject(tempConn.Origin) - tempConn.Origin;
                    ElementTransformUtils.MoveElement(fi.Document, fi.Id, co);
                    m0++;
                }

                // For families whose name contains the fixed text, the branch connector's duct
                // width is also written to the main width parameter.
                if (tempConn.Id == branchConn.Id && fi.Symbol.FamilyName.Contains("主管+圆形连接"))
                {
                    width = fi.GetParameter("个参数-主管风管宽度");
                    if (width != null)
                    {
                        width.Set(conn.Width);
                    }
                }

                // Connection happens after resizing, so each pair is joined at its final size.
                conn.ConnectTo(tempConn);
            }
        }

        /// <summary>
        /// 改变尺寸并连接
        /// </summary>
        /// <param name="listConn"></param>
        /// <param name="fi"></param>
        public void ModifyYTeeSizeConnect(List<Connector> listConn, FamilyInstance fi, NineAlignments na, Boolean isNeedMirror, Connector connC)
        {
            // Sizes a Y tee from the ducts it meets and sets three offset parameters from the
            // alignment. It then aligns the outlet to connC with MoveTee and connects every
            // opposing pair. conns follows fitting connector Id order, so conns[0] is the duct
            // facing the lowest Id.
            var fit = GetFittingConnector(fi, listConn);
            var parameterMainWidth = fi.GetParameter("个参数-主管风管宽度");
            var parameterMainHeight = fi.GetParameter("个参数-主管风管高度");
            var parameterLeftWidth = fi.GetParameter("左侧-风管宽度");
            var parameterLeftHeight = fi.GetParameter("左侧-风管高度");
            var parameterRightWidth = fi.GetParameter("右侧-风管宽度");
            var parameterRightHeight = fi.GetParameter("右侧-风管高度");
            var parameterTemplateOffsetZ = fi.GetParameter("偏移Z");
            var parameterTemplateOffsetY = fi.GetParameter("偏移Y");
            var parameterTemplateXOffset = fi.GetParameter("偏移X");

            // Main size comes from the duct facing fitting connector Id 1, and branch width from
            // the one facing Id 2. Both must be present, or Value is null and reading Width
            // throws.
            var mainWidth = fit.FirstOrDefault(x => x.Key.Id == 1).Value.Width;
            var mainHeight = fit.FirstOrDefault(x => x.Key.Id == 1).Value.Height;
            var spWidth = fit.FirstOrDefault(x => x.Key.Id == 2).Value.Width;
            double offsetY = 0;
            double offsetZ = 0;
            double offsetX = 0;

            // The list order comes from GetFittingConnector's Id-sorted dictionary. The indices
            // used below depend on that order.
            var conns = fit.Values.ToList();

            parameterMainWidth.Set(conns[0].Width);
            parameterMainHeight.Set(conns[0].Height);

            // Left cases measure the Z and Y offsets as main height minus half the branch height.
            // Middle cases use half the branch height, and Right cases use half the main height.
            // NULLSTATUS matches no case, so all offsets stay 0.
            switch (na)
            {
                case NineAlignments.LeftUp:
                    {
                        // The branch offset is measured from the opposite side when the tee is
                        // mirrored. For example, mainWidth 0.8 and spWidth 0.4 give 0.2 mirrored
                        // and 0.6 otherwise.
                        offsetX = isNeedMirror ? spWidth / 2 : mainWidth - spWidth / 2;
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                    }
                    break;

                case NineAlignments.LeftDown:
                    {
                        offsetX = isNeedMirror ? mainWidth - (spWidth / 2) : spWidth / 2;

                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                    }
                    break;

                case NineAlignments.LeftMiddle:
                    {
                        offsetX = mainWidth / 2;
                        // Example: mainHeight 1.0 and conns[1].Height 0.4 give offsetZ 0.8. The X
                        // offset is centred at mainWidth / 2 whatever the mirror flag.
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                    }
                    break;

                case NineAlignments.MiddleUp:
                    {
                        offsetZ = conns[1].Height / 2;
                        offsetY = conns[2].Height / 2;
                        offsetX = isNeedMirror ? spWidth / 2 : mainWidth - spWidth / 2;
                    } break;

                case NineAlignments.MiddleDown:
                    {
                        offsetZ = conns[1].Height / 2;
                        offsetY = conns[2].Height / 2;
                        offsetX = isNeedMirror ? mainWidth - spWidth / 2 : spWidth / 2;
                    }
                    break;

                case NineAlignments.MiddleMiddle:
                    {
                        offsetZ = conns[1].Height / 2;
                        offsetY = conns[2].Height / 2;
                        offsetX = mainWidth / 2;
                    }
                    break;

                case NineAlignments.RightUp:
                    {
                        offsetX = isNeedMirror ? spWidth / 2 : mainWidth - spWidth / 2;
                        // Example: mainHeight 0.6 gives offsetZ and offsetY of 0.3, independent of
                        // the branch heights.
                        offsetZ = mainHeight / 2;
                        offsetY = mainHeight / 2;
                    }
                    break;

                case NineAlignments.RightDown:
                    {

                        offsetX = isNeedMirror ? mainWidth - spWidth / 2 : spWidth / 2;

                        offsetZ = mainHeight / 2;
                        offsetY = mainHeight / 2;
                    }
                    break;

                case NineAlignments.RightMiddle:
                    {
                        offsetX = mainWidth / 2;
                        offsetZ = mainHeight / 2;
                        offsetY = mainHeight / 2;
                    }
                    break;
            }


            // The offsets and branch sizes are all written before MoveTee, so the outlet position
            // it reads reflects the resized fitting.
            parameterTemplateOffsetZ.Set(offsetZ);
            parameterTemplateOffsetY.Set(offsetY);
            parameterTemplateXOffset.Set(offsetX);
            //左侧-风管宽度、高度
            parameterLeftWidth.Set(conns[1].Width);
            parameterLeftHeight.Set(conns[1].Height);
            //右侧-风管宽度、高度
            parameterRightWidth.Set(conns[2].Width);
            parameterRightHeight.Set(conns[2].Height);
            //调用移动函数
            MoveTee(fi.Document, fi, connC);
          
            // Connects each duct connector only to the fitting connector that points exactly
            // opposite within DEV_ANGLE. Pairs left misaligned by the move are skipped.
            foreach (var kv in fit)
            {
                var k = kv.Key;
                var v = kv.Value;
                if (v.CoordinateSystem.BasisZ.IsAlmostEqualTo(-k.CoordinateSystem.BasisZ, DEV_ANGLE))
                {
                    v.ConnectTo(k);
                }
            }
            var rotateElementclass = new HYRotateFamilyInstance();
            // A final call to HYRotateFamilyInstance.MoveFamilyInstance with the unit X vector,
            // matching the other resize-and-connect methods.
            rotateElementclass.MoveFamilyInstance(fi, new XYZ(1, 0, 0));

        }

        /// <summary>
        /// 改变横截面T型三通的尺寸并连接
        /// </summary>
        /// <param name="listConn"></param>
        /// <param name="fi"></param>
        public void ModifyTTeeSizeConnect(List<Connector> listConn, FamilyInstance fi, NineAlignments na, Boolean isNeedMirror, Connector connC)
        {
            // Same flow as ModifyYTeeSizeConnect for a T tee. Here the X offset is measured from
            // the left branch width conns[1].Width, and the branch width comes from the duct
            // facing fitting connector Id 3. The fitting is regenerated before MoveTee, and
            // connectors that are already connected are skipped.
            var fit = GetFittingConnector(fi, listConn);
            var parameterMainWidth = fi.GetParameter("个参数-主管风管宽度");
            var parameterMainHeight = fi.GetParameter("个参数-主管风管高度");
            var parameterLeftWidth = fi.GetParameter("左侧-风管宽度");
            var parameterLeftHeight = fi.GetParameter("左侧-风管高度");
            var parameterRightWidth = fi.GetParameter("右侧-风管宽度");
            var parameterRightHeight = fi.GetParameter("右侧-风管高度");
            var parameterTemplateOffsetZ = fi.GetParameter("偏移Z");
            var parameterTemplateOffsetY = fi.GetParameter("偏移Y");
            var parameterTemplateXOffset = fi.GetParameter("偏移X");

            double offsetY = 0;
            double offsetZ = 0;
            double offsetX = 0;


            var conns = fit.Values.ToList();

            parameterLeftWidth.Set(conns[1].Width);
            parameterLeftHeight.Set(conns[1].Height);

            // Main height is read from conns[0], the duct facing the lowest fitting connector Id,
            // rather than from a lookup by Id 1.
            var lWidth = conns[1].Width;
            var mainHeight = conns[0].Height;

            var spWidth = fit.FirstOrDefault(x => x.Key.Id == 3).Value.Width;


            switch (na)
            {
                case NineAlignments.LeftUp:
                    {
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                        // Example: lWidth 1.0 and spWidth 0.4 give 0.2 without mirroring and 0.8
                        // with it. This is the reverse of the Y tee's choice for LeftUp.
                        offsetX = isNeedMirror ? lWidth - spWidth / 2 : spWidth / 2;

                    }
                    break;
                case NineAlignments.LeftDown:
                    {
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                        offsetX = isNeedMirror ? spWidth / 2 : lWidth - spWidth / 2;
                    }
                    break;
                case NineAlignments.LeftMiddle:
                    {
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                        offsetX = lWidth / 2;
                    }
                    break;
                case NineAlignments.MiddleUp:
                    {
                        offsetZ = conns[1].Height / 2;
                        offsetY = conns[2].Height / 2;
                        offsetX = isNeedMirror ? lWidth - spWidth / 2 : spWidth / 2;
                    }
                    break;
                case NineAlignments.MiddleDown:
                    {
                        offsetZ = conns[1].Height / 2;
                        offsetY = conns[2].Height / 2;
                        offsetX = isNeedMirror ? spWidth / 2 : lWidth - spWidth / 2;
                    }
                    break;
                case NineAlignments.MiddleMiddle:
                    {
                        offsetZ = conns[1].Height / 2;
                        offsetY = conns[2].Height / 2;
                        offsetX = lWidth / 2;
                    }
                    break;
                case NineAlignments.RightUp:
                    {
                        offsetZ = mainHeight / 2;
                        offsetY = mainHeight / 2;
                        offsetX = isNeedMirror ? lWidth - spWidth / 2 : spWidth / 2;

                    }
                    break;
                case NineAlignments.RightDown:
                    {
                        offsetZ = mainHeight / 2;
                        offsetY = mainHeight / 2;
                        offsetX = isNeedMirror ? spWidth / 2 : lWidth - spWidth / 2;

                    }
                    break;
                case NineAlignments.RightMiddle:
                    {
                        offsetZ = mainHeight / 2;
                        offsetY = mainHeight / 2;
                        offsetX = lWidth / 2;

                    }
                    break;
            }


            parameterTemplateOffsetZ.Set(offsetZ);
            parameterTemplateOffsetY.Set(offsetY);
            parameterTemplateXOffset.Set(offsetX);

            parameterMainWidth.Set(conns[0].Width);
            parameterMainHeight.Set(conns[0].Height);

            parameterRightWidth.Set(conns[2].Width);
            parameterRightHeight.Set(conns[2].Height);
            // Regenerate so the resized connectors are in place before MoveTee reads the outlet
            // position.
            fi.Document.Regenerate();

            // MoveTee may rotate the tee about its main axis and shift it horizontally so the
            // outlet lines up with connC.
            MoveTee(fi.Document, fi, connC);

            foreach (var kv in fit)
            {
                var k = kv.Key;
                var v = kv.Value;
                // Connectors already linked are left alone, so a pair connected earlier is not
                // connected a second time.
                if (v.CoordinateSystem.BasisZ.IsAlmostEqualTo(-k.CoordinateSystem.BasisZ, DEV_ANGLE) && !v.IsConnected)
                {
                    v.ConnectTo(k);
                }
            }
            var rotateElementclass = new HYRotateFamilyInstance();
            rotateElementclass.MoveFamilyInstance(fi, new XYZ(1, 0, 0));
        }

        /// <summary>
        /// 移动三通
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="fi"></param>
        /// <param name="connC"></param>
        public void MoveTee(Document doc, FamilyInstance fi, Connector connC)
        {
            // Finds the outlet facing along connC, spinning the tee about its main axis if there
            // is none. It then moves the tee horizontally onto connC's axis. Example: outlet
            // origin (5,2,3) projecting to (5,0,3.5) gives target (5,0,3) and a move of (0,-2,0).
            var cf = new ConnectHelper();
            var oldConn = cf.GetTeeMainConnector(fi);
            // A null outlet means none points along connC, so RotateFamilyInstance turns the tee
            // until a side connector faces connC.
            var tempConnB = cf.GetTeeOutConnector(fi, connC.CoordinateSystem.BasisZ);
            if (tempConnB == null)
            {
                tempConnB = RotateFamilyInstance(fi, connC, cf, oldConn);
            }

            if (tempConnB != null)
            {

                var line = new HYLine(Line.CreateUnbound(connC.Origin, connC.CoordinateSystem.BasisZ));
                // No move is made when the outlet origin already lies on connC's axis.
                if (!line.IsPointOnLine(tempConnB.Origin))
                {
                    line.MakeUnBound();
                    // The target is the outlet's projection onto connC's line, with Z reset to the
                    // outlet's own Z. Only horizontal movement results.
                    var newDLineP = HYRevitTools.SetZToSpecValue(line.GetProject(tempConnB.Origin), tempConnB.Origin.Z);
                    var vector = newDLineP - tempConnB.Origin;
                    ElementTransformUtils.MoveElement(doc, fi.Id, vector);
                }
            }
            doc.Regenerate();
        }

        /// <summary>
        /// 此输出中的字典进一步按照最终风管连接件的Id排序
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="listConn"></param>
        /// <returns></returns>
        public Dictionary<Connector, Connector> GetFittingConnector(FamilyInstance fi, List<Connector> listConn)
        {
            // Pairs each duct connector with every fitting connector pointing the opposite way,
            // keyed by the fitting connector. A null fitting gives an empty result. If two duct
            // connectors face the same direction, both match one fitting connector, and
            // Dictionary.Add throws on the duplicate key.
            var dic = new Dictionary<Connector, Connector>();
            if (fi != null)
            {
                var cSet = fi.MEPModel.ConnectorManager.Connectors;
                foreach (var conn in listConn)
                {
                    var reverseConnector = -conn.CoordinateSystem.BasisZ;
                    foreach (Connector item in cSet)
                    {
                        if (item != null && item.CoordinateSystem.BasisZ.IsAlmostEqualTo(reverseConnector, DEV_ANGLE))
                        {
                            dic.Add(item, conn);
                        }
                    }
                }
            }
            //按照最终风管连接件的Id排序
            dic = dic.OrderBy(x => x.Key.Id).ToDictionary(x => x.Key, x => x.Value);
            // The copy is ordered by fitting connector Id. This ordering is what gives conns[0],
            // conns[1] and the rest their meaning in the resize methods.
            return dic;
        }

        protected void ModifySizeAndConnectFour(List<Connector> listConn, FamilyInstance fi)
        {
            // Same as ModifySizeAndConnectThree but for a four-way fitting, without the
            // branch-width special case. Each fitting connector is resized from its duct, the
            // first pair is made coaxial, then each pair is connected.
            var m0 = 0;
            foreach (var conn in listConn)
            {
                var tempConn = GetConnectorByTheSameVector(fi, -conn.CoordinateSystem.BasisZ);
                var width = fi.GetParameter("风管宽度-接连接件" + tempConn.Id);
                if (width != null)
                {
                    width.Set(conn.Width);
                    var height = fi.GetParameter("风管高度-接连接件" + tempConn.Id);
                    if (height != null) height.Set(conn.Height);
                }

                if (m0 == 0)
                {

                    var co = new HYLine(Line.CreateUnbound(conn.Origin, conn.CoordinateSystem.BasisZ))
                        .GetProject(tempConn.Origin) - tempConn.Origin;
                    ElementTransformUtils.MoveElement(fi.Document, fi.Id, co);
                    m0++;
                }

                conn.ConnectTo(tempConn);
            }
        }

        public void ModifyCrossSizeConnect(List<Connector> listConn, FamilyInstance fi, NineAlignments na, Boolean isNeedMirror, Int32 alignType)
        {
            // Sizes a rectangular cross from four duct connectors and sets Z, Y, bottom and X
            // offsets from the alignment. It then connects the opposing pairs. Unlike the tee
            // versions it does not call MoveTee, and isNeedMirror and alignType are not read.
            var fit = GetFittingConnector(fi, listConn);
            var parameterMainWidth = fi.GetParameter("个参数-主管风管宽度");
            var parameterMainHeight = fi.GetParameter("个参数-主管风管高度");
            var parameterLeftWidth = fi.GetParameter("左侧-风管宽度");
            var parameterLeftHeight = fi.GetParameter("左侧-风管高度");
            var parameterRightWidth = fi.GetParameter("右侧-风管宽度");
            var parameterRightHeight = fi.GetParameter("右侧-风管高度");
            var parameterBottomWidth = fi.GetParameter("下侧-风管宽度");
            var parameterBottomHeight = fi.GetParameter("下侧-风管高度");
            var parameterTemplateOffsetZ = fi.GetParameter("偏移Z");
            var parameterTemplateOffsetY = fi.GetParameter("偏移Y");
            var parameterBottomOffset = fi.GetParameter("下侧-偏移");
            var parameterTemplateXOffset = fi.GetParameter("偏移X");
            // Main size comes from the duct facing fitting connector Id 1, which must be present
            // in the map.
            var mainWidth = fit.FirstOrDefault(x => x.Key.Id == 1).Value.Width;
            var mainHeight = fit.FirstOrDefault(x => x.Key.Id == 1).Value.Height;
            var offsetY = 0.0;
            var offsetZ = 0.0;
            var bottomOffset = 0.0;
            var offsetX = 0.0;

            var conns = fit.Values.ToList();

            // Main size parameters are written only when all four duct connectors found an
            // opposing fitting connector.
            if (fit.Count == 4)
            {
                parameterMainWidth.Set(conns[0].Width);
                parameterMainHeight.Set(conns[0].Height);
            }

            // conns[1] to conns[3] are indexed unconditionally, so the map must hold four entries
            // or the list indexing throws.
            switch (na)
            {
                case NineAlignments.LeftUp:
                    {
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                        bottomOffset = mainHeight - conns[3].Height / 2;
                        // For example, mainWidth 1.0 and conns[1].Width 0.4 give an X offset of
                        // 1.0 − 0.2 = 0.8.
                        offsetX = mainWidth - conns[1].Width / 2;
                    }
                    break;

                case NineAlignments.LeftDown:
                    {
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                        bottomOffset = mainHeight - conns[3].Height / 2;
                        offsetX = conns[1].Width / 2;
                    }
                    break;

                case NineAlignments.LeftMiddle:
                    {
                        offsetZ = mainHeight - conns[1].Height / 2;
                        offsetY = mainHeight - conns[2].Height / 2;
                        bottomOffset = mainHeight - conns[3].Height / 2;
                        offsetX = mainWidth / 2;
                    }
                    break;

                case NineAlignments.MiddleUp:
                    // Example: branch heights 0.4, 0.6 and 0.2 give offsetZ 0.2, offsetY 0.3 and
                    // bottomOffset 0.1.
                    offsetZ = conns[1].Height / 2;
                    offsetY = conns[2].Height / 2;
                    bottomOffset = conns[3].Height / 2;
                    offsetX = mainWidth - conns[1].Width / 2;
                    break;

                case NineAlignments.MiddleDown:
                    offsetZ = conns[1].Height / 2;
                    offsetY = conns[2].Height / 2;
                    bottomOffset = conns[3].Height / 2;
                    offsetX = conns[1].Width / 2;
                    break;

                case NineAlignments.MiddleMiddle:
                    offsetZ = conns[1].Height / 2;
                    offsetY = conns[2].Height / 2;
                    bottomOffset = conns[3].Height / 2;
                    offsetX = mainWidth / 2;
                    break;

                case NineAlignments.RightUp:
                    // Example: mainHeight 0.8 sets all three height offsets to 0.4.
                    offsetZ = mainHeight / 2;
                    offsetY = mainHeight / 2;
                    bottomOffset = mainHeight / 2;
                    offsetX = mainWidth - conns[1].Width / 2;
                    break;

                case NineAlignments.RightDown:
                    offsetZ = mainHeight / 2;
                    offsetY = mainHeight / 2;
                    bottomOffset = mainHeight / 2;
                    offsetX = conns[1].Width / 2;
                    break;

                case NineAlignments.RightMiddle:
                    offsetZ = mainHeight / 2;
                    offsetY = mainHeight / 2;
                    bottomOffset = mainHeight / 2;
                    offsetX = mainWidth / 2;
                    break;
            }

            parameterTemplateOffsetZ.Set(offsetZ);
            parameterTemplateOffsetY.Set(offsetY);
            parameterBottomOffset.Set(bottomOffset);
            parameterTemplateXOffset.Set(offsetX);
            parameterLeftWidth.Set(conns[1].Width);
            parameterLeftHeight.Set(conns[1].Height);
            parameterRightWidth.Set(conns[2].Width);
            parameterRightHeight.Set(conns[2].Height);
            parameterBottomWidth.Set(conns[3].Width);
            parameterBottomHeight.Set(conns[3].Height);

            // As in the tee methods, only pairs that point exactly opposite within DEV_ANGLE are
            // connected.
            foreach (var kv in fit)
            {
                var k = kv.Key;
                var v = kv.Value;
                if (v.CoordinateSystem.BasisZ.IsAlmostEqualTo(-k.CoordinateSystem.BasisZ, DEV_ANGLE))
                {
                    v.ConnectTo(k);
                }
            }
            var rotateElementclass = new HYRotateFamilyInstance();
            rotateElementclass.MoveFamilyInstance(fi, new XYZ(1, 0, 0));
        }

        public void ModifyCrossRoundSizeConnect(List<Connector> listConn, FamilyInstance fi,
            NineAlignments na, Boolean isNeedMirror, Int32 alignType)
        {
            // Round-duct version of ModifyCrossSizeConnect. Sizes are diameters, written as twice
            // each connector's radius, and offsets use radii instead of half heights and widths.
            var fit = GetFittingConnector(fi, listConn);
            var parameterMainWidth = fi.GetParameter("个参数-主管的半径*2");
            var parameterLeftWidth = fi.GetParameter("左侧-风管的半径*2");
            var parameterRightWidth = fi.GetParameter("右侧-风管的半径*2");
            var parameterBottomWidth = fi.GetParameter("下侧-风管的半径*2");
            var parameterTemplateOffsetZ = fi.GetParameter("偏移Z");
            var parameterTemplateOffsetY = fi.GetParameter("偏移Y");
            var parameterBottomOffset = fi.GetParameter("下侧-偏移");
            var parameterTemplateXOffset = fi.GetParameter("偏移X");
            // Main diameter comes from the duct facing fitting connector Id 1. Example: radius 0.5
            // gives 1.0.
            var mainDiameter = fit.FirstOrDefault(x => x.Key.Id == 1).Value.Radius * 2;

            var offsetY = 0.0;
            var offsetZ = 0.0;
            var bottomOffset = 0.0;
            var offsetX = 0.0;

            var conns = fit.Values.ToList();

            // As in the rectangular cross, the main diameter parameter is set only when four pairs
            // were matched.
            if (fit.Count == 4)
            {
                parameterMainWidth.Set(conns[0].Radius * 2);
            }

            switch (na)
            {
                case NineAlignments.LeftUp:
                    {
                        // Example: mainDiameter 1.0 and conns[1].Radius 0.2 give offsetZ 0.8, the
                        // same as mainDiameter minus half the branch diameter.
                        offsetZ = mainDiameter - conns[1].Radius;
                        offsetY = mainDiameter - conns[2].Radius;
                        bottomOffset = mainDiameter - conns[3].Radius;
                        offsetX = mainDiameter - conns[1].Radius;
                    }
                    break;

                case NineAlignments.LeftDown:
                    {
                        offsetZ = mainDiameter - conns[1].Radius;
                        offsetY = mainDiameter - conns[2].Radius;
                        bottomOffset = mainDiameter - conns[3].Radius;
                        offsetX = conns[1].Radius;
                    }
                    break;

                case NineAlignments.LeftMiddle:
                    {
                        offsetZ = mainDiameter - conns[1].Radius;
                        offsetY = mainDiameter - conns[2].Radius;
                        bottomOffset = mainDiameter - conns[3].Radius;
                        offsetX = mainDiameter / 2;
                    }
                    break;

                case NineAlignments.MiddleUp:
                    offsetZ = conns[1].Radius;
                    offsetY = conns[2].Radius;
                    bottomOffset = conns[3].Radius;
                    offsetX = mainDiameter - conns[1].Radius;
                    break;

                case NineAlignments.MiddleDown:
                    offsetZ = conns[1].Radius;
                    offsetY = conns[2].Radius;
                    bottomOffset = conns[3].Radius;
                    offsetX = conns[1].Radius;
                    break;

                case NineAlignments.MiddleMiddle:
                    offsetZ = conns[1].Radius;
                    offsetY = conns[2].Radius;
                    bottomOffset = conns[3].Radius;
                    offsetX = mainDiameter / 2;
                    break;

                case NineAlignments.RightUp:
                    // Example: mainDiameter 1.0 sets offsetZ, offsetY and bottomOffset each to
                    // 0.5.
                    offsetZ = mainDiameter / 2;
                    offsetY = mainDiameter / 2;
                    bottomOffset = mainDiameter / 2;
                    offsetX = mainDiameter - conns[1].Radius;
                    break;

                case NineAlignments.RightDown:
                    offsetZ = mainDiameter / 2;
                    offsetY = mainDiameter / 2;
                    bottomOffset = mainDiameter / 2;
                    offsetX = conns[1].Radius;
                    break;

                case NineAlignments.RightMiddle:
                    offsetZ = mainDiameter / 2;
                    offsetY = mainDiameter / 2;
                    bottomOffset = mainDiameter / 2;
                    offsetX = mainDiameter / 2;
                    break;
            }

            parameterTemplateOffsetZ.Set(offsetZ);
            parameterTemplateOffsetY.Set(offsetY);
            parameterBottomOffset.Set(bottomOffset);
            parameterTemplateXOffset.Set(offsetX);
            parameterLeftWidth.Set(conns[1].Radius * 2);
            parameterRightWidth.Set(conns[2].Radius * 2);
            parameterBottomWidth.Set(conns[3].Radius * 2);

            foreach (var kv in fit)
            {
                var k = kv.Key;
                var v = kv.Value;
                if (v.CoordinateSystem.BasisZ.IsAlmostEqualTo(-k.CoordinateSystem.BasisZ, DEV_ANGLE))
                {
                    v.ConnectTo(k);
                }
            }

            var rotateElementclass = new HYRotateFamilyInstance();
            rotateElementclass.MoveFamilyInstance(fi, new XYZ(1, 0, 0));
        }

        /// <summary>
        /// 得到三通中与另外两个连接件不共线的连接件
        /// </summary>
        /// <param name="familyInstance"></param>
        /// <returns></returns>
        private Connector GetBranchConnector(FamilyInstance familyInstance)
        {
            // Returns the connector not opposite either of the other two. Example: directions +X,
            // −X and +Y make the first pair opposite, so the third is returned. If no pair is
            // opposite, the result is null.
            Connector retConn = null;
            ConnectorSetIterator csi = null;
            var listConn = new List<Connector>();
            if (null != familyInstance)
            {
                csi = familyInstance.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                while (csi.MoveNext())
                {
                    Connector conn = csi.Current as Connector;
                    listConn.Add(conn);
                }
            }
            // The first three connectors are indexed directly, so a null fitting or one with fewer
            // than three connectors throws here.
            var first = listConn[0];
            var second = listConn[1];
            var third = listConn[2];
            // Pairs are tested in the order first–second, first–third, second–third, and the first
            // opposite pair decides the result.
            if (first.CoordinateSystem.BasisZ.IsAlmostEqualTo(-second.CoordinateSystem.BasisZ, DEV_ANGLE))
            {
                retConn = third;
            }
            else if (first.CoordinateSystem.BasisZ.IsAlmostEqualTo(-third.CoordinateSystem.BasisZ, DEV_ANGLE))
            {
                retConn = second;
            }
            else if (second.CoordinateSystem.BasisZ.IsAlmostEqualTo(-third.CoordinateSystem.BasisZ, DEV_ANGLE))
            {
                retConn = first;
            }
            return retConn;
        }

        /// <summary>
        /// 对族实例，得到管道中特定方向的容器集合
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="vector"></param>
        /// <returns></returns>
        protected Connector GetConnectorByTheSameVector(FamilyInstance fi, XYZ vector)
        {
            // Scans every connector and keeps overwriting the result. When several connectors
            // share the direction, the last one in iteration order is returned. A null fitting or
            // no match gives null.
            ConnectorSetIterator csi = null;
            Connector retConn = null;
            if (null != fi)
            {
                csi = fi.MEPModel.ConnectorManager.Connectors.ForwardIterator();
                while (csi.MoveNext())
                {
                    Connector conn = csi.Current as Connector;
                    if (null != conn && conn.CoordinateSystem.BasisZ.IsAlmostEqualTo(vector, DEV_ANGLE))
                    {
                        // No early exit, so the later match replaces any earlier one.
                        retConn = conn;
                    }
                }
            }
            return retConn;
        }
    }
}
