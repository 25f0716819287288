/*
 * Connects three ducts with one tee where ducts[0] must be perpendicular to both other ducts. The
 * flow matches RoundAngleTeeAlignment.connectAlignment, except that the split case is ducts[1] and
 * ducts[2] being one duct. After creation, the created symbol's family name selects the rotation
 * and resizing methods. TShapeTeeAlignment overrides only GetNineFamilyName.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Controls;
using WelviVio.Public;
using WelviVio.Revit;
using System.Collections.Generic;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 对齐风管与Y型三通
    /// </summary>
    public class YShapeTeeAlignment : TeeConnAlignment
    {
        public YShapeTeeAlignment(Document doc) : base(doc)
        {
        }

        public override bool connectAlignment(List<Duct> ducts, List<XYZ> points, out FamilyInstance teeFi)
        {
            // Failures return false. Most set ErrorString, the already-connected case shows a
            // message box, and the split path sets nothing here.
            bool result = false;
            teeFi = null;
            SubTransaction subt = null;
            try
            {
                if (!MeetFittingCondition(ducts, points))
                {
                    return false;
                }

                List<Alignments> alignments;
                List<Duct> newDucts = ducts;
                // Equal UniqueIds mean ducts[1] and ducts[2] were picked on the same duct, which
                // MeetFittingCondition allows. The alignments come from the unsplit list before
                // GetNewdDucts swaps in its pieces.
                if (ducts[1].UniqueId == ducts[2].UniqueId)
                {
                    alignments = GetAlignmentBeforeSperate(ducts);
                    newDucts = GetNewdDucts(ducts, points);
                    if (newDucts == null || alignments == null)
                    {
                        return false;
                    }
                }
                else
                {
                    alignments = GetAlignment(newDucts);
                }

                // Exactly two alignments are required before GetOneAlignInNineAlignments reduces
                // them to one NineAlignments value.
                if (alignments == null || alignments.Count != 2)
                {
                    ErrorString = "无法获取对齐方式！";
                    return false;
                }

                // Here only ducts[0] keeps its pick point, unlike the round-angle version, which
                // gives its pick point to the branch.
                HYPiping<Duct> hYPiping = new HYPiping<Duct>(newDucts[0], points[0]);
                HYPiping<Duct> hYPiping2 = new HYPiping<Duct>(newDucts[1]);
                HYPiping<Duct> hYPiping3 = new HYPiping<Duct>(newDucts[2]);

                // Each connector is the end nearest to another duct's start connector. If any of
                // the three is already connected, the method stops before a tee is created.
                Connector connector = hYPiping.GetCloseConnector(hYPiping3.StartConnector.Origin);
                Connector connector2 = hYPiping2.GetCloseConnector(hYPiping.StartConnector.Origin);
                Connector connector3 = hYPiping3.GetCloseConnector(hYPiping.StartConnector.Origin);
                if (connector.IsConnected || connector2.IsConnected || connector3.IsConnected)
                {
                    HYMessageBox.Show("风管已有连接构件，请全部断开后再操作");
                    return false;
                }

                NineAlignments mostFitNineAlignments = GetOneAlignInNineAlignments(alignments);

                string familyName = "";
                // GetFamilyName in this class always returns false, so isRectangle is false unless
                // a subclass overrides it.
                bool isRectangle = GetFamilyName(newDucts, mostFitNineAlignments, ref familyName);

                teeFi = GetFamilyInstance(Doc, newDucts, familyName,  isRectangle);

                if (teeFi == null)
                {
                    ErrorString = "生成三通失败！";
                    return false;
                }


                // The branch depends on the created symbol's family name, not on the string passed
                // in. A name containing either substring uses RotateElementToAlignDucts; any other
                // name rotates against all ducts.
                if (teeFi.Symbol.FamilyName.Contains("T型三通") || teeFi.Symbol.FamilyName.Contains("直径球型三通"))
                {
                    RotateElementToAlignDucts(teeFi, connector, connector2, connector3, Doc);
                }
                else
                {
                    RotateElementToAlignAllDucts(teeFi, connector, connector2, connector3, Doc);
                }



                subt = new SubTransaction(Doc);
                subt.Start();
                List<Connector> connectors = new List<Connector>() { connector, connector2, connector3 };
                // Repeats the same name test so that the resizing call matches the rotation chosen
                // above. The two tests must change together.
                if (teeFi.Symbol.FamilyName.Contains("T型三通") || teeFi.Symbol.FamilyName.Contains("直径球型三通"))
                {
                   
                    ModifyTTeeSizeConnect(connectors, teeFi, mostFitNineAlignments, isRectangle,  connector3);
                }
                else
                {
                    ModifyYTeeSizeConnect(connectors, teeFi, mostFitNineAlignments, isRectangle, connector3);
                }
       
               
                // Rotation happened before this SubTransaction, so a rollback here undoes only the
                // resizing and connecting.
                subt.Commit();

                result = true;
            }
            catch (System.Exception error)
            {
                ErrorString = error.ToString();
                return false;
            }
            finally
            {
                // This also runs after the catch returns. A SubTransaction that was started but
                // not committed is rolled back.
                if (subt != null)
                {
                    var status = subt.GetStatus();
                    if (status != TransactionStatus.Committed)
                    {
                        subt.RollBack();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the round-angle check, ducts[0] matching ducts[1] is rejected, while ducts[1]
        /// matching ducts[2] is allowed as the split case. Example: a main duct plus one other duct
        /// clicked twice as ducts[1] and ducts[2] passes the identity checks.
        /// </summary>
        public override bool MeetFittingCondition(List<Duct> ducts, List<XYZ> points)
        {
            //先判断输入的参数是否正确
            if (ducts.Count != 3 || points.Count != 3)
            {
                ErrorString = "输入风管数量及连接点数不是3个！";
                return false;
            }

            //判断是否是同一个管;
            HYPiping<Duct> ductA = new HYPiping<Duct>(ducts[0], points[0]);
            HYPiping<Duct> ductB = new HYPiping<Duct>(ducts[1], points[1]);
            HYPiping<Duct> ductC = new HYPiping<Duct>(ducts[2], points[2]);

            if (ductA.Piping.Id.Equals(ductB.Piping.Id) && ductA.Piping.Id.Equals(ductC.Piping.Id))
            {
                ErrorString = "作为主管的风管不能相同";
                return false;
            }

            if (ductA.Piping.Id.Equals(ductC.Piping.Id))
            {
                ErrorString = "法兰加三通的支管不能为主管";
                return false;
            }

            if (ductA.Piping.Id.Equals(ductB.Piping.Id))
            {
                ErrorString = "TY型三通的两个主管不能相同";
                return false;
            }

            // Both other ducts must be perpendicular to ducts[0]; ducts[1] and ducts[2] are never
            // compared with each other.
            if (!ductA.IsVertical(ducts[2]))
            {
                ErrorString = "主管之间需要垂直";
                return false;
            }

            if (!ductA.IsVertical(ducts[1]))
            {
                ErrorString = "支管和主管之间必须垂直";
                return false;
            }

            return true;
        }


        public override List<Alignments> GetAlignment(List<Duct> ducts)
        {
            return GetAlignmentByYShapeTee(ducts);
        }

        /// <summary>
        /// Passes ducts[2], ducts[0] and the second pick point to GetDuctsBySperateDuct. ducts[0]
        /// stays first, with the two results after it, and a null result is returned as null.
        /// </summary>
        public override List<Duct> GetNewdDucts(List<Duct> ducts, List<XYZ> points)
        {
            List<Duct> newDucts = GetDuctsBySperateDuct(ducts[2], ducts[0], points[1]);
            if (newDucts == null)
            {
                return null;
            }
            return new List<Duct>() { ducts[0], newDucts[0], newDucts[1] };
        }

        /// <summary>
        /// Ignores ducts and na. The name comes from GetNineFamilyName, and the returned flag is
        /// always false.
        /// </summary>
        public override bool GetFamilyName(List<Duct> ducts, NineAlignments na, ref string familyName)
        {
            familyName = GetNineFamilyName();
            return false;
        }

        public override string GetNineFamilyName()
        {
            return "Y型三通";
        }
    }
}
