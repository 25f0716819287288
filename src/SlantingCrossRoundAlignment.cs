/*
 * Places a four-way fitting with size transitions where four ducts meet but are not all parallel.
 * connectAlignment first validates the ducts with MeetFittingCondition and derives one vertical
 * and one horizontal alignment with GetAlignment, or with the split path when one duct spans both
 * sides. It then finds the duct ends nearest a computed point and checks that the two main ends
 * face each other and that each branch leaves the main at 90 to 180 degrees. Next it inserts,
 * angles and rotates the family, and finally connects all four ends inside a sub-transaction. Any
 * failure sets ErrorString and returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Controls;
using WelviVio.Public;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 四通，四个风管连端且不平行，添加变径
    /// </summary>
    public class SlantingCrossRoundAlignment : CrossConnAlignment
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="doc">文档</param>
        public SlantingCrossRoundAlignment(Document doc) : base(doc)
        {
        }

        /// <summary>
        /// 自动连接的算法
        /// </summary>
        /// <param name="ducts">要进行处理的风管</param>
        /// <param name="points">风管与定位点的距离，共四个</param>
        /// <param name="crossFi">四通构键</param>
        /// <returns></returns>
        public override bool connectAlignment(List<Duct> ducts, List<XYZ> points, 
            out FamilyInstance crossFi)
        {
            bool result = false;
            crossFi = null;
            SubTransaction subTransaction = null;
            try
            {
                // The index pairing checked here is relied on below: ducts 0 and 1 must be
                // parallel and form the main run, and ducts 2 and 3 are the branches.
                if (!MeetFittingCondition(ducts, points))
                {
                    return result;
                }

                List<Alignments> aList;
                List<Duct> newducts = ducts;
                // When duct 0 equals duct 1, or duct 2 equals duct 3, one duct spans both sides.
                // Its alignment is read with GetAlignmentBeforeSperate before GetNewdDucts
                // supplies the four-element list used from here on.
                if (ducts[0].UniqueId == ducts[1].UniqueId ||
                   ducts[2].UniqueId == ducts[3].UniqueId)
                {
                    aList = GetAlignmentBeforeSperate(ducts);
                    newducts = GetNewdDucts(ducts, points);
                    if (newducts == null || aList == null)
                    {
                        return result;
                    }
                }
                //1 获取对齐代号
                else
                {
                    aList = GetAlignment(newducts);
                }

                //有可能为空
                if (aList == null || aList.Count != 2)
                {
                    ErrorString = LanguageTwo.GetLanguage(4072);
                    return result;
                }

                //2 寻找距离最近的两个连接器设置为三通的主管
                HYPiping<Duct> aDuct = new HYPiping<Duct>(newducts[0]);
                HYPiping<Duct> bDuct = new HYPiping<Duct>(newducts[1]);
                HYPiping<Duct> cDuct = new HYPiping<Duct>(newducts[2]);
                HYPiping<Duct> dDuct = new HYPiping<Duct>(newducts[3]);
                // The reference point comes from the connector origins of ducts c and a, and every
                // duct then joins the fitting with its connector nearest to this point.
                XYZ center = HYRevitTools.GetDLineP(
                    cDuct.StartConnector.Origin,
                    cDuct.EndConnector.Origin,
                    aDuct.StartConnector.Origin,
                    aDuct.EndConnector.Origin);
                Connector newConnA = aDuct.GetCloseConnector(center, false);
                Connector newConnC = cDuct.GetCloseConnector(center, false);
                Connector newConnB = bDuct.GetCloseConnector(center, false);
                Connector newConnD = dDuct.GetCloseConnector(center, false);
                // An end that is already joined cannot take the fitting, so the command stops here
                // with a message box rather than an ErrorString.
                if (newConnA.IsConnected || newConnB.IsConnected ||
                    newConnC.IsConnected || newConnD.IsConnected)
                {
                    HYMessageBox.Show(LanguageTwo.GetLanguage(4098));
                    return result;
                }

                //查看是否在一个平面内
                if (!newConnA.CoordinateSystem.BasisZ.IsAlmostEqualTo(-1 * newConnB.CoordinateSystem.BasisZ, DEV_ANGLE))
                {
                    // Reached when the two main ends do not point in opposite directions within
                    // the DEV_ANGLE tolerance, so ducts a and b do not form one straight run
                    // through the fitting.
                    ErrorString =  LanguageTwo.GetLanguage(5150);
                    return result;
                }
                // AngleTo gives 0 to π, and each branch end must lie π/2 to π from duct a's end,
                // so an acute angle is rejected. For example, a branch perpendicular to the main
                // gives π/2 and passes.
                double mainLeftAngle = newConnA.CoordinateSystem.BasisZ.AngleTo(newConnC.CoordinateSystem.BasisZ);
                double mainRightAngle = newConnA.CoordinateSystem.BasisZ.AngleTo(newConnD.CoordinateSystem.BasisZ);
                if (mainLeftAngle < Math.PI / 2 || mainLeftAngle > Math.PI)
                {
                    ErrorString =  LanguageTwo.GetLanguage(5174);
                    return result;
                }

                if (mainRightAngle < Math.PI / 2 || mainRightAngle > Math.PI)
                {
                    ErrorString = LanguageTwo.GetLanguage(5236);
                    return result;
                }

                //3、获取对齐方式
                NineAlignments na = GetOneAlignInNineAlignments(aList);

                //4、获取族名
                string familyName = "";
                // The return value says whether the primary direction is reversed; the family name
                // chosen does not depend on na.
                bool reversePrimary = GetFamilyName(newducts, na, ref familyName);

                //5、插入族
                crossFi = GetFamilyInstance(Doc, newducts, familyName, false);
                if (crossFi == null)
                {
                    ErrorString = LanguageTwo.GetLanguage(4138);
                    return result;
                }
                //添加角度
                Parameter paramIDV = crossFi.GetParameter(LanguageTwo.GetLanguage(5298));
                if (paramIDV != null && !paramIDV.IsReadOnly)
                {
                    // Branch angles are stored as their supplement: a branch at 3π/4 from the main
                    // end writes π/4, and a perpendicular one writes π/2. A parameter that is
                    // missing or read-only is skipped without an error.
                    paramIDV.Set(Math.PI - mainLeftAngle);
                }

                paramIDV = crossFi.GetParameter(LanguageTwo.GetLanguage(5312)); //ID角度参数
                if (paramIDV != null && !paramIDV.IsReadOnly)
                {
                    paramIDV.Set(Math.PI - mainRightAngle);
                }

                //旋转
                RotateElementToAlignAllDucts(crossFi, newConnA, newConnB, newConnC, Doc);

                //6、连接风管
                subTransaction = new SubTransaction(Doc);
                // Only the connection step runs inside the sub-transaction; insertion, angle
                // parameters and rotation happen before it starts, so the rollback in the finally
                // block leaves them in place.
                subTransaction.Start();
                // A and B are the opposed main ends and C and D the branch ends, in the order
                // ModifyCrossRoundSizeConnect receives them.
                List<Connector> newConns = new List<Connector> { newConnA, newConnB, newConnC, newConnD };
                ModifyCrossRoundSizeConnect(newConns, crossFi, na, reversePrimary, 1);
                subTransaction.Commit();
                result = true; 
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, becomes the message shown to the
                // user.
                ErrorString = e.ToString();
                return result;
            }
            finally
            {
                // Any exit before the commit, by return or by exception, undoes the
                // sub-transaction's changes.
                if(subTransaction != null)
                {
                    TransactionStatus subTransStatus = subTransaction.GetStatus();
                    if (TransactionStatus.Committed != subTransStatus)
                    {
                        subTransaction.RollBack();
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// 风管、点集是否满足对应的条件
        /// 避免算法出现错误的结果
        /// </summary>
        /// <param name="ducts">风管</param>
        /// <param name="points">定位点集</param>
        /// <returns>true:满足条件 false:不考虑满足条件</returns>
        public override bool MeetFittingCondition(List<Duct> ducts, List<XYZ> points)
        {
            // Requires four ducts and four pick points; here the points serve only to build the
            // HYPiping wrappers.
            if (ducts.Count != 4 || points.Count != 4)
            {   //四个风管
                ErrorString = LanguageTwo.GetLanguage(4600);
                return false;
            }

            HYPiping<Duct> d0 = new HYPiping<Duct>(ducts[0], points[0]);
            HYPiping<Duct> d1 = new HYPiping<Duct>(ducts[1], points[1]);
            HYPiping<Duct> d2 = new HYPiping<Duct>(ducts[2], points[2]);
            HYPiping<Duct> d3 = new HYPiping<Duct>(ducts[3], points[3]);
            // These identity checks let 0 equal 1 and 2 equal 3, which connectAlignment handles
            // through its split path. They reject all four being one duct and any duct appearing
            // in both a main and a branch position.
            if (d0.Piping.Id.Equals(d1.Piping.Id) && d0.Piping.Id.Equals(d2.Piping.Id) && d0.Piping.Id.Equals(d3.Piping.Id))
            {   //同一根管子
                ErrorString = LanguageTwo.GetLanguage(4628);
                return false;
            }

            if (d0.Piping.Id.Equals(d2.Piping.Id))
            {
                ErrorString = LanguageTwo.GetLanguage(4228);
                return false;
            }

            if (d0.Piping.Id.Equals(d3.Piping.Id))
            {
                ErrorString = LanguageTwo.GetLanguage(4660);
                return false;
            }

            if (d1.Piping.Id.Equals(d2.Piping.Id))
            {
                ErrorString = LanguageTwo.GetLanguage(4270);
                return false;
            }

            if (d1.Piping.Id.Equals(d3.Piping.Id))
            {
                ErrorString = LanguageTwo.GetLanguage(4702);
                return false;
            }

            if (d2.Piping.Id.Equals(d3.Piping.Id))
            {
                ErrorString = LanguageTwo.GetLanguage(5326);
                return false;
            }

            //组成是否正确
            if (!d0.IsParallel(ducts[1])) //之前设计导致：0点与1点连接对应错误
            {
                // Ducts 0 and 1 must be parallel because they form the straight main run.
                ErrorString = LanguageTwo.GetLanguage(4348);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取最终对齐方式
        /// </summary>
        /// <param name="ducts"></param>
        /// <returns></returns>
        public override List<Alignments> GetAlignment(List<Duct> ducts)
        {
            //1.得到两两之间的对齐方式
            HYPiping<Duct> d0 = new HYPiping<Duct>(ducts[0]);
            HYPiping<Duct> d1 = new HYPiping<Duct>(ducts[1]);
            // The Z basis of duct 0's end nearest duct 1 is the common reference direction for all
            // three pairwise checks.
            Connector connector = d0.GetCloseConnector(d1.StartConnector.Origin, false);
            DetermineTwoDuctsAlignment det01 = new DetermineTwoDuctsAlignment(connector.CoordinateSystem.BasisZ, ducts[0], ducts[1]);
            List<Alignments> aList01 = det01.GetVerticalAlignmentsByTwoDucts();
            if (aList01.Count <= 0)
            {
                ErrorString = LanguageTwo.GetLanguage(3562);
                return null;
            }

            DetermineTwoDuctsAlignment det02 = new DetermineTwoDuctsAlignment(connector.CoordinateSystem.BasisZ, ducts[0], ducts[2]);
            List<Alignments> aList02 = det02.GetVerticalAlignmentsByTwoDucts();
            if (aList02.Count <= 0)
            {
                ErrorString = LanguageTwo.GetLanguage(3670);
                return null;
            }

            // Intersecting keeps only the vertical alignments duct 0 shares with every other duct.
            // For example, if pair 0–1 allows two values and pair 0–2 only one of them, just that
            // one remains.
            List<Alignments> alignments = aList01.Intersect(aList02).ToList();
            if (alignments.Count <= 0)
            {
                ErrorString = LanguageTwo.GetLanguage(4816);
                return null;
            }

            DetermineTwoDuctsAlignment det03 = new DetermineTwoDuctsAlignment(connector.CoordinateSystem.BasisZ, ducts[0], ducts[3]);
            List<Alignments> aList03 = det03.GetVerticalAlignmentsByTwoDucts();
            if (aList03.Count <= 0)
            {
                ErrorString = LanguageTwo.GetLanguage(5368);
                return null;
            }

            alignments = alignments.Intersect(aList03).ToList();
            if (alignments.Count <= 0)
            {
                ErrorString = LanguageTwo.GetLanguage(4816);
                return null;
            }

            // Several surviving vertical candidates collapse to Center and several horizontal ones
            // to TopCenter, so the union holds at most one of each.
            if (alignments.Count > 1)
            {
                alignments.Clear();
                alignments.Add(Alignments.Center);
            }

            // Horizontal alignment comes from the 0–1 pair only, so the branches do not constrain
            // it.
            List<Alignments> hAlignments = det01.GetHorizontalAlignmentsByTwoDucts();
            if (hAlignments != null && hAlignments.Count > 1)
            {
                hAlignments.Clear();
                hAlignments.Add(Alignments.TopCenter);
            }

            alignments = alignments.Union(hAlignments).ToList();

            return alignments;
        }

        /// <summary>
        /// 获取族名
        /// </summary>
        /// <param name="ducts">四个风管</param>
        /// <param name="familyName">族名</param>
        /// <param name="na">最终对齐方式</param>
        /// <returns></returns>
        public override bool GetFamilyName(List<Duct> ducts, NineAlignments na, ref string familyName)
        {
            //第三种
            familyName = GetNineFamilyName();
            HYPiping<Duct> d0 = new HYPiping<Duct>(ducts[0]);
            HYPiping<Duct> d2 = new HYPiping<Duct>(ducts[2]);
            // The ends of ducts 0 and 2 closest to each other's start connector supply the two
            // vectors for the reversal test.
            Connector c0 = d0.GetCloseConnector(d2.StartConnector.Origin, false);
            Connector c2 = d2.GetCloseConnector(d0.StartConnector.Origin, false);
            XYZ bx0 = -c0.CoordinateSystem.BasisX;
            XYZ b2 = c2.CoordinateSystem.BasisZ;
            double angle = bx0.AngleTo(b2);
            // AngleTo yields 0 to π, so the result is true exactly when the two vectors are less
            // than π/2 apart; a perpendicular pair returns false.
            if (angle < Math.PI / 2 && angle > -Math.PI / 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  获取4通变径的族名
        /// </summary>
        /// <returns></returns>
        public override string GetNineFamilyName()
        {
            // The family name is looked up through GetLanguage by a numeric key rather than
            // written as a literal.
            return LanguageTwo.GetLanguage(5408);
        }
    }
}
