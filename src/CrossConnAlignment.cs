/*
 * Joins four ducts with one cross fitting. connectAlignment first checks the picks with
 * MeetFittingCondition. If one duct was picked on both sides of the crossing, it reads the
 * alignments from the unsplit ducts and then cuts them; otherwise GetAlignment reads them from the
 * four separate ducts. It turns the two alignments into a NineAlignments value and loads the
 * family named by GetNineFamilyName. It then rotates the fitting and resizes and connects it
 * inside a SubTransaction. Every false return leaves its reason in ErrorString, except the
 * already-connected case, which shows a message box; subclasses only change the family file name.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using WelviVio.Controls;
using WelviVio.Public;
using WelviVio.Revit;
using HYRevitPro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 十字交叉管头
    /// </summary>
    public class CrossConnAlignment : ConnAlignment
    {
        public CrossConnAlignment(Document doc) : base(doc)
        {
        }
        /// <summary>
        /// 执行替换操作
        /// </summary>
        /// <param name="ducts"></param>
        /// <param name="points"></param>
        /// <param name="teeFi"></param>
        /// <returns></returns>
        public override bool connectAlignment(List<Duct> ducts, List<XYZ> points, out FamilyInstance teeFi)
        {
            teeFi = null;
            SubTransaction trans = null;
            try
            {
                

                if (MeetFittingCondition(ducts, points) == false)
                {
                    return false;
                }
                //先按垂直分割四根管子
               
                List<Alignments> filtAlig;

                List<Duct> fDucts = ducts;
                // Ducts 0 and 1 form one direction and ducts 2 and 3 the other, so a shared
                // UniqueId within a pair means one duct runs through the crossing and must be cut.
                // The alignments are read before the cut, while the ducts are still as picked.
                if (ducts[0].UniqueId == ducts[1].UniqueId || ducts[2].UniqueId == ducts[3].UniqueId)
                {
                    filtAlig = GetAlignmentBeforeSperate(ducts);
                    fDucts = GetNewdDucts(ducts, points);
                    if (fDucts == null || filtAlig == null)
                    {
                        return false;
                    }
                }
                else
                {
                    filtAlig = GetAlignment(fDucts);
                }

                if (filtAlig == null || filtAlig.Count != 2)//如果为空或个数不等于2，那么拒绝建模
                {
                    ErrorString = "管子的路由关系不正确！无法建模";
                    return false;
                }

                HYPiping<Duct> hyduct1 = new HYPiping<Duct>(fDucts[0]);
                HYPiping<Duct> hyduct2 = new HYPiping<Duct>(fDucts[1]);
                HYPiping<Duct> hyduct3 = new HYPiping<Duct>(fDucts[2]);
                HYPiping<Duct> hyduct4 = new HYPiping<Duct>(fDucts[3]);
                // Each connector is the end of its duct nearest a reference point on the other
                // ducts, taken as the four ends the fitting joins. Any end that is already
                // connected stops the command.
                Connector scon1 = hyduct1.GetCloseConnector(hyduct3.StartConnector.Origin);
                Connector scon3 = hyduct3.GetCloseConnector(hyduct1.StartConnector.Origin);
                
                Connector scon2 = hyduct2.GetCloseConnector(hyduct1.StartConnector.Origin);
                Connector scon4 = hyduct4.GetCloseConnector(hyduct1.StartConnector.Origin);
                if (scon1.IsConnected || scon2.IsConnected || scon3.IsConnected || scon4.IsConnected)
                {
                    HYMessageBox.Show("存在十字交叉的管道已经连接到其它构件！");
                    return false;
                }

                NineAlignments na = GetOneAlignInNineAlignments(filtAlig);
                String FamilyName ="";
                bool isRoundTee = GetFamilyName(fDucts, na, ref FamilyName);
                // A null instance means the family could not be obtained, so the error names the
                // missing family file.
                teeFi = GetFamilyInstance(Doc, fDucts, FamilyName,false);
               
                if(teeFi==null)
                {
                    ErrorString = "没有" + FamilyName + "族文件";
                    return false;
                }
                //首先旋转族使之与两根垂直管子平行
                RotateElementToAlignAllDucts(teeFi, scon1, scon2, scon3, Doc);
                trans = new SubTransaction(Doc);
                trans.Start();
                List<Connector> cons = new List<Connector>{ scon1, scon2, scon3, scon4 };
                ModifyCrossSizeConnect(cons, teeFi,na, isRoundTee, 1);
               
                trans.Commit();
                return true;
            }
            catch (Exception e)
            {
                ErrorString = e.ToString();
                return false;
            }
            finally
            {
                // trans is still null on every return before it is created. Otherwise anything not
                // committed, such as when ModifyCrossSizeConnect throws, is rolled back here after
                // the catch has recorded the exception text.
                if (trans != null)
                {
                    TransactionStatus status = trans.GetStatus();
                    if (status != TransactionStatus.Committed)
                    {
                        trans.RollBack();
                    }
                }
            }

        }

        /// <summary>
        /// Requires exactly four ducts and four points. No duct may appear in both directions
        /// (pairs 1-3, 1-4, 2-3, 2-4 must differ). Duct 0 must pass IsVertical against ducts 2 and
        /// 3, and IsParallel must hold within each pair.
        /// </summary>
        public override bool MeetFittingCondition(List<Duct> ducts, List<XYZ> points)
        {
            if (ducts.Count != 4 || points.Count != 4)//四根管子和四个点
            {
                ErrorString = "有一根或多根管道是空的! 请重新选择！";
                return false;
            }
            HYPiping<Duct> hyduct1 = new HYPiping<Duct>(ducts[0], points[0]);
            HYPiping<Duct> hyduct2 = new HYPiping<Duct>(ducts[1], points[1]);
            HYPiping<Duct> hyduct3 = new HYPiping<Duct>(ducts[2], points[2]);
            HYPiping<Duct> hyduct4 = new HYPiping<Duct>(ducts[3], points[3]);
            if (hyduct1.Piping.Id.Equals(hyduct2.Piping.Id) && hyduct1.Piping.Id.Equals(hyduct3.Piping.Id) && hyduct1.Piping.Id.Equals(hyduct4.Piping.Id))//如果四根管子的id都一样，说明都是选择的一根管子
            {
                ErrorString = "必须至少有一根管子不同，否则四根垂直管子都在一条垂直线上，无法建模！";
                return false;
            }
            if(hyduct1.Piping.Id.Equals(hyduct3.Piping.Id))
            {
                ErrorString = "垂直方向上的管子一样，不能建十字交叉管头!";
                return false;
            }
            if(hyduct1.Piping.Id.Equals(hyduct4.Piping.Id))
            {
                ErrorString = "垂直方向上的管子一样，不能建十字交叉管头!4";
                return false;
            }
            if (hyduct2.Piping.Id.Equals(hyduct3.Piping.Id))
            {
                ErrorString = "垂直方向上的管子一样，不能建十字交叉管头!3";
                return false;
            }
            if (hyduct2.Piping.Id.Equals(hyduct4.Piping.Id))
            {
                ErrorString = "垂直方向上的管子一样，不能建十字交叉管头!2";
                return false;
            }
            if (hyduct1.IsVertical(ducts[2]) == false)
            {
                ErrorString = "选择的这些管子的拓扑关系不正确，无法建模！";
                return false;
            }
            if (hyduct1.IsVertical(ducts[3]) == false)
            {
                ErrorString = "选择的这些管子的拓扑关系不正确，无法建模！j";
                return false;
            }
            if (hyduct1.IsParallel(ducts[1]) == false)
            {
                ErrorString = "选择的这些管子的拓扑关系不正确，无法建模！11111";
                return false;
            }
            if (hyduct3.IsParallel(ducts[3]) == false)
            {
                ErrorString = "选择的这些管子的拓扑关系不正确，无法建模！3333";
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// 获取分割前的九种对位关系
        /// </summary>
        /// <param name="ducts"></param>
        /// <returns></returns>
        public override List<Alignments> GetAlignmentBeforeSperate(List<Duct> ducts)
        {
            
            //将四根管子分成T和Y和RoundAngleTee三种情况
            if (ducts[0].UniqueId == ducts[1].UniqueId && ducts[2].UniqueId == ducts[3].UniqueId)//Tee
            {
                // Both directions are single ducts, so the list holds the first duct twice plus
                // the second duct.
                List<Duct> ls = new List<Duct> { ducts[0], ducts[1], ducts[3] };
                return GetAlignmentTeeBeforeSperate(ls);
            }
            if(ducts[0].UniqueId == ducts[1].UniqueId && ducts[2].UniqueId != ducts[3].UniqueId)
            {
                // Only the first direction is one duct, so that duct is sent with the two separate
                // ducts of the other direction.
                List<Duct> ls = new List<Duct> { ducts[0], ducts[2], ducts[3] };
                return GetAlignmentByYShapeTee(ls);
            }
            if(ducts[0].UniqueId != ducts[1].UniqueId &&  ducts[2].UniqueId == ducts[3].UniqueId )
            {
                List<Duct> ls = new List<Duct> { ducts[0], ducts[1], ducts[3] };
                return GetAlignmentByRoundAngleTee(ls);
            }
            return null;
        }
        /// <summary>
        /// 实施分割
        /// </summary>
        /// <param name="ducts"></param>
        /// <param name="points"></param>
        /// <returns></returns>
        public override List<Duct> GetNewdDucts(List<Duct> ducts, List<XYZ> points)
        {
            // Cuts every duct that was picked twice at its pick point. The result is ordered so
            // slots 0 and 1 hold the first direction and slots 2 and 3 the second, matching what
            // connectAlignment expects. Any failed cut returns null.
            if(ducts[0].UniqueId== ducts[1].UniqueId && ducts[2].UniqueId == ducts[3].UniqueId)//Tee
            {
                List<Duct> d1 = GetDuctsBySperateDuct(ducts[0], ducts[3], points[0]);
                if (d1 == null) return null;
                // The second duct is cut at points[2], its own pick point, using the first piece
                // of the already cut duct as the other reference.
                List<Duct> d2 = GetDuctsBySperateDuct(ducts[3], d1[0], points[2]);
                if (d2 == null) return null;
                return new List<Duct> { d1[0], d1[1], d2[0], d2[1] };
            }
            if (ducts[0].UniqueId == ducts[1].UniqueId && ducts[2].UniqueId != ducts[3].UniqueId)
            {
                List<Duct> d2 = GetDuctsBySperateDuct(ducts[0], ducts[3], points[0]);
                if (d2 == null) return null;
                return new List<Duct> {d2[0],d2[1],ducts[2],ducts[3] };
            }

            if (ducts[0].UniqueId != ducts[1].UniqueId && ducts[2].UniqueId == ducts[3].UniqueId)
            {
                List<Duct> d2 = GetDuctsBySperateDuct(ducts[3], ducts[0], points[2]);
                if (d2 == null) return null;
                return new List<Duct> { ducts[0],ducts[1],d2[0], d2[1] };
            }
            return null;
        }

        /// <summary>
        /// Finds one vertical and one horizontal alignment by intersecting pairwise results.
        /// Example: if ducts 0-1 give {A, B} and ducts 0-2 give {B}, only B remains, and B must
        /// also appear for ducts 2-3. Any empty result returns null with ErrorString set.
        /// </summary>
        public override List<Alignments> GetAlignment(List<Duct> ducts)
        {
            HYPiping<Duct> hyduct1 = new HYPiping<Duct>(ducts[0]);
            HYPiping<Duct> hyduct2 = new HYPiping<Duct>(ducts[1]);
            Connector scon1 = hyduct1.GetCloseConnector(hyduct2.StartConnector.Origin);
            // The frame comes from duct 0's connector nearest duct 1, with BasisZ as the view axis
            // for duct 0 against the others.
            DetermineTwoDuctsAlignment dt = new DetermineTwoDuctsAlignment(scon1.CoordinateSystem.BasisZ, ducts[0], ducts[1]);
            List<Alignments> a12v = dt.GetVerticalAlignmentsByTwoDucts();
            if (a12v.Count <= 0)
            {
                ErrorString = "五个对齐关系的第一个分量结果为空，请检查,因为error！";
                return null;
            }

            List<Alignments> a13v = new DetermineTwoDuctsAlignment(scon1.CoordinateSystem.BasisZ, ducts[0], ducts[2]).GetVerticalAlignmentsByTwoDucts();
            if (a13v.Count <= 0)
            {
                ErrorString = "五个对齐关系的第二个分量结果为空，请检查，因为error ！";
                return null;
            }

            List<Alignments> avertical = (from n in a12v select n).Intersect(from n in a13v select n).ToList();

            if (avertical.Count <= 0)
            {
                ErrorString = "当前视角的六种对齐关系不正确，请检查。error！";
                return null;
            }

            // Ducts 2 and 3 are compared along -BasisX of the same connector, which views them
            // across the first direction.
            List<Alignments> a34v = new DetermineTwoDuctsAlignment(-scon1.CoordinateSystem.BasisX, ducts[2], ducts[3]).GetVerticalAlignmentsByTwoDucts();
            if (a34v.Count <= 0)
            {
                ErrorString = "当前视角的六种对齐关系都不存在，请检查。error！";
                return null;
            }

            avertical = (from n in avertical select n).Intersect(from n in a34v select n).ToList();//左右方向上的对齐关系
            if (avertical.Count <= 0)
            {
                ErrorString = "当前视角的六种对齐关系不正确，请检查。error！";
                return null;
            }

            // More than one surviving vertical alignment is reduced to the single value
            // alignmentError.
            if (avertical.Count > 1)
            {
                avertical.Clear();
                avertical.Add(Alignments.alignmentError);
            }


            List<Alignments> a12L = dt.GetHorizontalAlignmentsByTwoDucts();
            if (a12L.Count <= 0)
            {
                ErrorString = "五个对齐关系的第一个分量结果为空，请检查,因为error！";
                return null;
            }

            List<Alignments> a34 = new DetermineTwoDuctsAlignment(-scon1.CoordinateSystem.BasisX, ducts[2], ducts[3]).GetHorizontalAlignmentsByTwoDucts();
            if (a34.Count <= 0)
            {
                ErrorString = "当前视角的六种对齐关系都不存在，请检查。error！";
                return null;
            }
            List<Alignments> ahorizon = (from n in a12L select n).Intersect(from n in a34 select n).ToList();

            if (ahorizon.Count <= 0)
            {
                ErrorString = "当前视角的六种对齐关系不正确，请检查。error！";
                return null;
            }

            // More than one surviving horizontal alignment is reduced to alignmentFront.
            if (ahorizon.Count > 1)
            {
                ahorizon.Clear();
                ahorizon.Add(Alignments.alignmentFront);
            }

            // The union has two entries only when the vertical and horizontal values differ.
            // connectAlignment rejects any other count.
            return (from n in avertical select n).Union(from n in ahorizon select n).ToList();

        }

        /// <summary>
        /// Ignores the ducts and the alignment and takes the name from the virtual
        /// GetNineFamilyName. The false return is passed on to ModifyCrossSizeConnect as
        /// isRoundTee.
        /// </summary>
        public override bool GetFamilyName(List<Duct> ducts,NineAlignments na,ref string familyName)
        {
            familyName = GetNineFamilyName();
            return false;//非圆角十字交叉管头
        }
    }
}
