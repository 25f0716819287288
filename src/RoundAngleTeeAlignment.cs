/*
 * Connects three ducts with one tee fitting: two main ducts parallel to each other and a branch
 * perpendicular to the first. connectAlignment checks the input with MeetFittingCondition. When
 * the first two picks are one duct, it splits that duct. It then gets the alignments and picks the
 * facing connectors. Next it creates the tee through GetFamilyInstance and rotates it. Last, it
 * resizes and connects the tee inside a SubTransaction. IntubationTeeAlignment and
 * RightAngleTeeAlignment override only GetNineFamilyName, so the family name is the only step they
 * change.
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
    /// 对齐风管与圆弧三通
    /// </summary>
    public class RoundAngleTeeAlignment : TeeConnAlignment
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RoundAngleTeeAlignment(Document doc) : base(doc)
        {
        }

        /// <summary>
        /// 连接对齐方式
        /// </summary>
        public override bool connectAlignment(List<Duct> ducts, List<XYZ> points, out FamilyInstance teeFi)
        {
            // Every failure path returns false. Most set ErrorString, the already-connected case
            // shows a message box instead, and the split path sets nothing here.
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
                // Equal UniqueIds mean both main picks are on the same duct, which
                // MeetFittingCondition allows. The alignments are read from the unsplit list
                // before GetNewdDucts replaces it with the two pieces plus the branch.
                if (ducts[0].UniqueId == ducts[1].UniqueId)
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

                // Exactly two alignments are required, because GetOneAlignInNineAlignments reduces
                // them to a single NineAlignments value.
                if (alignments == null || alignments.Count != 2)
                {
                    ErrorString = "无法获取对齐方式！";
                    return false;
                }

                HYPiping<Duct> hYPiping = new HYPiping<Duct>(newDucts[0]);
                HYPiping<Duct> hYPiping2 = new HYPiping<Duct>(newDucts[1]);
                // Only the branch wrapper gets its pick point; the two main-duct wrappers are
                // built from the ducts alone.
                HYPiping<Duct> hYPiping3 = new HYPiping<Duct>(newDucts[2], points[2]);

                // Each connector is the end nearest to another duct's start connector. The first
                // main duct's end faces the branch, and the second main duct's end and the
                // branch's end face the first main duct's start. If any chosen end is already
                // connected, the method stops before anything is created.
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
                // The flag returned by GetFamilyName is passed on as isRectangle to both creation
                // and resizing.
                bool isRectangle = GetFamilyName(newDucts, mostFitNineAlignments, ref familyName);

                teeFi = GetFamilyInstance(Doc, newDucts, familyName, isRectangle);

                if (teeFi == null)
                {
                    ErrorString = "生成三通失败！";
                    return false;
                }

                // Rotation runs before the SubTransaction and outside it, so a rollback below
                // undoes only the resizing and connecting.
                RotateElementToAlignAllDucts(teeFi, connector, connector2, connector3, Doc);

                subt = new SubTransaction(Doc);
                subt.Start();
                List<Connector> connectors = new List<Connector>() { connector, connector2, connector3 };
                ModifyYTeeSizeConnect(connectors, teeFi, mostFitNineAlignments, isRectangle, connector3);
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
                // This also runs after the catch returns. An exception between Start and Commit
                // leaves the SubTransaction uncommitted, so it is rolled back here.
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
        /// Accepts ducts[0] and ducts[1] being the same duct, which is the split case in
        /// connectAlignment. Rejects the branch ducts[2] when it matches either main duct. Example:
        /// one main duct clicked twice plus a separate branch passes the identity checks, and then
        /// only the perpendicular and parallel tests remain.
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

            if (ductB.Piping.Id.Equals(ductC.Piping.Id))
            {
                ErrorString = "三通的主管和支管不能相同";
                return false;
            }

            // Geometry is tested only against ducts[0]: the branch must be perpendicular to it and
            // the second main duct parallel to it.
            if (!ductA.IsVertical(ducts[2]))
            {
                ErrorString = "主管之间需要垂直";
                return false;
            }

            if (!ductA.IsParallel(ducts[1]))
            {
                ErrorString = "两主管必须平行";
                return false;
            }

            return true;
        }

        public override List<Alignments> GetAlignment(List<Duct> ducts)
        {
            return this.GetAlignmentByRoundAngleTee(ducts);
        }

        /// <summary>
        /// Passes the main duct, the branch and the first pick point to GetDuctsBySperateDuct. Its
        /// first two results become the main pair and the branch stays third, the order
        /// connectAlignment indexes. A null result is returned as null.
        /// </summary>
        public override List<Duct> GetNewdDucts(List<Duct> ducts, List<XYZ> points)
        {
            List<Duct> newDucts = GetDuctsBySperateDuct(ducts[0], ducts[2], points[0]);
            if (newDucts == null)
            {
                return null;
            }
            return new List<Duct>() { newDucts[0], newDucts[1], ducts[2] };
        }

        /// <summary>
        /// familyName comes only from GetNineFamilyName, so na is not consulted. The connectors are
        /// chosen the same way as in connectAlignment. The flag is true when the branch end's Z
        /// axis lies within DEV_ANGLE of the reverse of the main end's X axis.
        /// </summary>
        public override bool GetFamilyName(List<Duct> ducts, NineAlignments na, ref string familyName)
        {
            familyName = GetNineFamilyName();

            HYPiping<Duct> hYPiping = new HYPiping<Duct>(ducts[0]);
            HYPiping<Duct> hYPiping3 = new HYPiping<Duct>(ducts[2]);
            Connector connector = hYPiping.GetCloseConnector(hYPiping3.StartConnector.Origin);

            Connector connector3 = hYPiping3.GetCloseConnector(hYPiping.StartConnector.Origin);
            return connector3.CoordinateSystem.BasisZ.IsAlmostEqualTo(-connector.CoordinateSystem.BasisX, DEV_ANGLE);
        }

        public override string GetNineFamilyName()
        {
            return "圆弧三通";
        }
    }
}
