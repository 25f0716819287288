/*
 * Builds an angled tee between a main duct and a branch duct. The main duct is given as two ducts
 * or as one duct picked twice. connectAlignment runs MeetFittingCondition and derives the
 * alignments, then finds where the branch line meets the main line and takes each duct's end
 * nearest that point. It places the family chosen by GetFamilyName, sets its angle and rotates it,
 * then sizes and joins it inside a SubTransaction through ModifyTTeeRoundSizeConnect. Ducts and
 * points are read by index: 0 and 1 for the main pieces, 2 for the branch.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using WelviVio.Controls;
using WelviVio.Public;
using WelviVio.Revit;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 斜三通 
    /// </summary>
    public class SlantingTeeRoundAlignment : TeeConnAlignment
    {
        public SlantingTeeRoundAlignment(Document doc) : base(doc) { }

        /// <summary>
        /// 对齐方法
        /// </summary>
        public override bool connectAlignment(List<Duct> ducts, List<XYZ> points, out FamilyInstance teeFi)
        {
            bool res = false;

            teeFi = null;

            SubTransaction sub = null;

            try
            {
                #region 不满足条件

                if (!MeetFittingCondition(ducts, points)) return false;

                #endregion

                #region 获取id

                List<Alignments> alignments;

                List<Duct> newDucts = ducts;

                // Same UniqueId at indexes 0 and 1 means the main duct was picked twice.
                // Alignments are taken before GetNewdDucts cuts it, because afterwards the list
                // holds the two pieces.
                if (ducts[0].UniqueId == ducts[1].UniqueId)
                {
                    alignments = GetAlignmentBeforeSperate(ducts);

                    newDucts = GetNewdDucts(ducts, points);

                    if (newDucts == null || alignments == null) { return false; }
                }
                else
                {
                    alignments = GetAlignment(newDucts);
                }

                if (alignments == null || alignments.Count != 2)
                {
                    ErrorString = Application_SC.msg1000;
                    return false;
                }

                #endregion

                #region 寻找族名称

                HYPiping<Duct> ductT = new HYPiping<Duct>(newDucts[0]);   //T形，干管

                HYPiping<Duct> ductT1 = new HYPiping<Duct>(newDucts[1]);
                // Only the branch is built with its picked point, points[2]; the two main pieces
                // are built from the duct alone.
                HYPiping<Duct> ductLNew = new HYPiping<Duct>(newDucts[2], points[2]);

                //求出  延长线的交点          
                XYZ extendingLinesIntersectPoint = HYRevitTools.GetDLineP(ductLNew.StartConnector.Origin, ductLNew.EndConnector.Origin, ductT.StartConnector.Origin, ductT.EndConnector.Origin);

                // No intersection from GetDLineP stops the routine with CreatedErrorDuctTip.msg8.
                if (extendingLinesIntersectPoint == null)
                {
                    ErrorString = CreatedErrorDuctTip.msg8;
                    return false;
                }

                // The tee sits at the three ends nearest the intersection, so each connector is
                // chosen by distance to it.
                Connector tConnector = ductT.GetCloseConnector(extendingLinesIntersectPoint);
                Connector ductNewConnector = ductLNew.GetCloseConnector(extendingLinesIntersectPoint);
                Connector tConnector1 = ductT1.GetCloseConnector(extendingLinesIntersectPoint);

                // Any of the three ends already connected shows a message box and returns false
                // without setting ErrorString.
                if (tConnector.IsConnected || tConnector1.IsConnected || ductNewConnector.IsConnected)
                {
                    HYMessageBox.Show(CreatedErrorDuctTip.msg1);
                    return false;
                }

                // Reduces the two alignments to one of nine positions, which drives the switch in
                // ModifyTTeeRoundSizeConnect.
                NineAlignments na = GetOneAlignInNineAlignments(alignments);

                string familyName = "";

                // Fills familyName and returns the mirror flag. The same flag goes to placement
                // and to sizing, so both use one orientation.
                bool isNeedMirror = GetFamilyName(newDucts, na, ref familyName);

                teeFi = GetFamilyInstance(Doc, newDucts, familyName, isNeedMirror);

                if (teeFi == null)
                {
                    ErrorString = Application_SC.msg1001;
                    return false;
                }

                #endregion

                #region 旋转角度

                // Degrees between the main connector's Z axis and the reversed Z axis of the
                // branch connector, from 0 to 180 since AngleTo gives 0 to π.
                double angle = tConnector.CoordinateSystem.BasisZ.AngleTo(-1 * ductNewConnector.CoordinateSystem.BasisZ) * 180 / Math.PI;

                // In this class GetNineFamilyName returns msg1002 itself, so this check always
                // runs and only 25 to 90 degrees pass. For example, 20 or 95 degrees set msg1003
                // and return false.
                if (GetNineFamilyName().Contains(Application_SC.msg1002))
                {
                    if (angle > 90 || angle < 25)
                    {
                        ErrorString = Application_SC.msg1003;
                        return false;
                    }
                }

                // The angle parameter is set back in radians; a missing or read-only parameter is
                // skipped silently.
                var parAngle = teeFi.GetParameter(Application_SC.msg1014);

                if (parAngle != null && !parAngle.IsReadOnly) parAngle.Set(angle * Math.PI / 180);

                RotateElementToAlignAllDucts(teeFi, tConnector, tConnector1, ductNewConnector, Doc);

                #endregion

                #region 设置尺寸


                // Only sizing and connecting are inside the SubTransaction, so the placed
                // instance, its angle and its rotation are outside its rollback.
                sub = new SubTransaction(Doc);

                sub.Start();

                List<Connector> startConns = new List<Connector> { tConnector, tConnector1, ductNewConnector };

                ModifyTTeeRoundSizeConnect(startConns, teeFi, na, isNeedMirror, ductNewConnector);

                sub.Commit();
                res = true;
                #endregion
            }
            catch (Exception ex)
            {
                ErrorString = ex.ToString();
                return false;
            }
            finally
            {
                if (sub != null)
                {
                    // Rolls back only when sizing started and did not commit, as after an
                    // exception in ModifyTTeeRoundSizeConnect.
                    if (sub.GetStatus() != TransactionStatus.Committed)
                    {
                        sub.RollBack();
                    }
                }
            }


            return res;
        }

        /// <summary>
        /// 满足制作条件
        /// </summary>
        public override bool MeetFittingCondition(List<Duct> ducts, List<XYZ> points)
        {
            // Exactly three ducts and three points are required, since the checks below and
            // connectAlignment index 0 to 2.
            if (ducts.Count != 3 || points.Count != 3)
            {
                ErrorString = CreatedErrorDuctTip.msg13;
                return false;
            }

            HYPiping<Duct> ductT = new HYPiping<Duct>(ducts[0], points[0]);

            HYPiping<Duct> ductT1 = new HYPiping<Duct>(ducts[1], points[1]);

            HYPiping<Duct> ductLook = new HYPiping<Duct>(ducts[2], points[2]);

            // One duct picked three times is rejected first. Index 0 equal to index 1 alone
            // passes, because connectAlignment splits that duct.
            if (ductT.Piping.Id.Equals(ductT1.Piping.Id) && ductT.Piping.Id.Equals(ductLook.Piping.Id))
            {
                ErrorString = CreatedErrorDuctTip.msg11;
                return false;
            }

            if (ductT.Piping.Id.Equals(ductLook.Piping.Id))
            {
                ErrorString = CreatedErrorDuctTip.msg14;
                return false;
            }

            if (ductT1.Piping.Id.Equals(ductLook.Piping.Id))
            {
                ErrorString = CreatedErrorDuctTip.msg15;
                return false;
            }

            // The IsVertical test against the branch applies only when the family name lacks
            // msg1002. This class's name is msg1002, so here the test is skipped and the 25 to 90
            // degree check in connectAlignment limits the angle instead.
            if (!ductT.IsVertical(ducts[2]) && !GetNineFamilyName().Contains(Application_SC.msg1002))
            {
                ErrorString = CreatedErrorDuctTip.msg16;
                return false;
            }

            // This also runs when indexes 0 and 1 are the same duct.
            if (!ductT.IsParallel(ducts[1]))
            {
                ErrorString = CreatedErrorDuctTip.msg17;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取对齐类型
        /// </summary>
        public override List<Alignments> GetAlignment(List<Duct> ducts)
        {
            // Alignments for ducts that need no split come from GetAlignmentByRoundAngleTee.
            return GetAlignmentByRoundAngleTee(ducts);
        }

        /// <summary>
        /// 获取一定添加的管道
        /// </summary>
        public override List<Duct> GetNewdDucts(List<Duct> ducts, List<XYZ> points)
        {
            // The main duct is cut at its picked point, with the branch passed along; a null split
            // returns null, which connectAlignment turns into false.
            List<Duct> splitDucts = GetDuctsBySperateDuct(ducts[0], ducts[2], points[0]);

            if (splitDucts == null) { return null; }

            // The split pieces stay at 0 and 1 and the untouched branch at 2, the order the rest
            // of the class reads.
            return new List<Duct> { splitDucts[0], splitDucts[1], ducts[2] };
        }

        /// <summary>
        /// 获取族名称
        /// </summary>
        public override bool GetFamilyName(List<Duct> ducts, NineAlignments na, ref string familyName)
        {
            // The name is always GetNineFamilyName; only the returned mirror flag varies.
            familyName = GetNineFamilyName();

            HYPiping<Duct> ductMain = new HYPiping<Duct>(ducts[0]);

            HYPiping<Duct> ductLook = new HYPiping<Duct>(ducts[2]);


            // Main and branch ends facing each other are found by nearest-connector search toward
            // the other duct's start.
            var ductMainConnector = ductMain.GetCloseConnector(ductLook.StartConnector.Origin);

            var ductLookConnector = ductLook.GetCloseConnector(ductMain.StartConnector.Origin);

            var reversedMainX = -ductMainConnector.CoordinateSystem.BasisX;

            var lookZ = ductLookConnector.CoordinateSystem.BasisZ;

            // The reversed X axis of the main end is compared with the branch end's Z axis.
            // AngleTo gives 0 to π, so the lower bound never rejects and only angles under 90
            // degrees mirror. For example, π/3 returns true, and π/2 or more returns false.
            double angle = reversedMainX.AngleTo(lookZ);

            if (angle < Math.PI / 2 && angle > -Math.PI / 2)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 设置三通对齐方式风管连接关系
        /// </summary>
        public void ModifyTTeeRoundSizeConnect(List<Connector> listConn, FamilyInstance fi, NineAlignments na, bool isNeedMirror, Connector connC)
        {
            // Pairs connectors by GetFittingConnector. Keys are looked up by Id 1 and 2 for sizes,
            // and the same pairs are joined at the end.
            Dictionary<Connector, Connector> dicConns = GetFittingConnector(fi, listConn);

            Parameter parBottom = fi.GetParameter(Application_SC.msg1031);
            Parameter parLeft = fi.GetParameter(Application_SC.msg1032);
            Parameter parRight = fi.GetParameter(Application_SC.msg1033);

            Parameter parDN = fi.GetParameter(Application_SC.msg1004);
            Parameter parDN1 = fi.GetParameter(Application_SC.msg1005);
            Parameter parDN2 = fi.GetParameter(Application_SC.msg1006);

            // h is the diameter of the value paired with key Id 1, and d1 is the one for Id 2. If
            // a key is absent, FirstOrDefault yields a pair with a null Value and reading Radius
            // throws, which connectAlignment catches and rolls back.
            double h = dicConns.FirstOrDefault(o => o.Key.Id == 1).Value.Radius * 2;


            double d1 = dicConns.FirstOrDefault(o => o.Key.Id == 2).Value.Radius * 2;

            double h1 = 0;

            double h2 = 0;
            double deviation = 0; //主管偏移（根据九个点位）

            // conns follows the dictionary's enumeration order, so conns[1] and conns[2] need not
            // be the Id 1 and Id 2 entries.
            List<Connector> conns = new List<Connector>(dicConns.Values);

            parDN.Set(conns[0].Radius * 2);

            // The second word of the position (Top, Middle, Bottom) sets deviation: Top and Middle
            // swap d1/2 and h − d1/2 with isNeedMirror, and Bottom uses h/2. The first word (Left,
            // Middle, Right) sets h1 and h2: h minus each radius, the radius, or h/2. Example,
            // LeftTop unmirrored with h 0.5, d1 0.3 and conns[1].Radius 0.1: deviation 0.35 and h1
            // 0.4; mirrored, deviation is 0.15.
            switch (na)
            {
                case NineAlignments.LeftTop:
                    deviation = isNeedMirror ? d1 / 2 : h - d1 / 2;

                    h1 = h - conns[1].Radius;
                    h2 = h - conns[2].Radius;

                    break;
                case NineAlignments.LeftMiddle:
                    deviation = isNeedMirror ? h - d1 / 2 : d1 / 2;

                    h1 = h - conns[1].Radius;
                    h2 = h - conns[2].Radius;
                    break;
                case NineAlignments.LeftBottom:
                    deviation = h / 2;

                    h1 = h - conns[1].Radius;
                    h2 = h - conns[2].Radius;
                    break;
                case NineAlignments.MiddleTop:
                    deviation = isNeedMirror ? d1 / 2 : h - d1 / 2;

                    h1 = conns[1].Radius;
                    h2 = conns[2].Radius;

                    break;
                case NineAlignments.MiddleMiddle:
                    deviation = isNeedMirror ? h - d1 / 2 : d1 / 2;

                    h1 = conns[1].Radius;
                    h2 = conns[2].Radius;

                    break;
                case NineAlignments.MiddleBottom:
                    deviation = h / 2;

                    h1 = conns[1].Radius;
                    h2 = conns[2].Radius;

                    break;
                case NineAlignments.RightTop:
                    deviation = isNeedMirror ? d1 / 2 : h - d1 / 2;

                    h1 = h / 2;
                    h2 = h / 2;


                    break;
                case NineAlignments.RightMiddle:
                    deviation = isNeedMirror ? h - d1 / 2 : d1 / 2;

                    h1 = h / 2;
                    h2 = h / 2;

                    break;
                case NineAlignments.RightBottom:
                    deviation = h / 2;

                    h1 = h / 2;
                    h2 = h / 2;

                    break;
            }

            // parBottom, parLeft and parRight take h1, h2 and deviation; a parameter missing from
            // the family is null here and throws.
            parBottom.Set(h1);
            parLeft.Set(h2);
            parRight.Set(deviation);

            parDN1.Set(conns[1].Radius * 2);
            parDN2.Set(conns[2].Radius * 2);

            // The fitting is moved relative to the branch end connC before any connector is
            // joined.
            MoveTee(fi.Document, fi, connC);

            foreach (var item in dicConns)
            {
                var keyC = item.Key;
                var valueC = item.Value;
                // A pair is joined only when its Z axes point in opposite directions within
                // DEV_ANGLE; other pairs stay unconnected without an error.
                if (valueC.CoordinateSystem.BasisZ.IsAlmostEqualTo(-keyC.CoordinateSystem.BasisZ, DEV_ANGLE))
                    valueC.ConnectTo(keyC);
            }
            new HYRotateFamilyInstance().MoveFamilyInstance(fi, new XYZ(1, 0, 0));

        }

        /// <summary>
        /// 获取族类型
        /// </summary>
        public override string GetNineFamilyName()
        {
            return Application_SC.msg1002;
        }
    }
}
