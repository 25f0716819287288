/*
 * Joins four ducts with one four-way fitting: ducts 0 and 1 are the main run, and 2 and 3 are the
 * branches. connectAlignment checks the selection and derives the two alignments, taking them
 * before GetNewdDucts when a duct appears twice. It then takes the duct end nearest another duct,
 * places and rotates the fitting, and sizes and connects it inside a SubTransaction. Failures set
 * ErrorString or show a message and return false. IntubationCrossRoundAlignment overrides only
 * GetNineFamilyName.
 */
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB;
using WelviVio.Controls;
using WelviVio.Revit;
using System.Collections.Generic;
using System;
using WelviVio.Public;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 四通相连带 
    /// </summary> 
    public class RoundAngleCorssRoundAlignment : CrossConnAlignment
    {
        public RoundAngleCorssRoundAlignment(Document doc) : base(doc) { }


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

                // MeetFittingCondition is inherited here, and failing it returns false without
                // setting ErrorString in this method.
                if (!MeetFittingCondition(ducts, points)) return false;

                #endregion

                #region 验证所选管道和 创建的对齐方式

                List<Alignments> alignments;

                List<Duct> newDucts = ducts;

                // Equal UniqueIds mean one duct was picked at two points, so alignments are read
                // from the picked ducts before GetNewdDucts replaces the list.
                if (ducts[0].UniqueId == ducts[1].UniqueId || ducts[2].UniqueId == ducts[3].UniqueId)
                {
                    alignments = GetAlignmentBeforeSperate(ducts);

                    newDucts = GetNewdDucts(ducts, points);

                    if (newDucts == null || alignments == null) { return false; }
                }
                else
                {
                    alignments = GetAlignment(newDucts);
                }

                // Exactly two alignments are needed to reduce them to one of the nine positions
                // below.
                if (alignments == null || alignments.Count != 2)
                {
                    ErrorString = Application_SC.msg1000;
                    return false;
                }
                #endregion

                #region 找出连接件的尺寸

                HYPiping<Duct> ductMain = new HYPiping<Duct>(newDucts[0]);  //干管  
                HYPiping<Duct> ductMain1 = new HYPiping<Duct>(newDucts[1]);

                HYPiping<Duct> ductBranch = new HYPiping<Duct>(newDucts[2]);
                HYPiping<Duct> ductBranch1 = new HYPiping<Duct>(newDucts[3]);

                // The first main and first branch look toward each other's start, while the second
                // main and second branch both look toward the first main's start.
                Connector ductMainConnector = ductMain.GetCloseConnector(ductBranch.StartConnector.Origin);
                Connector ductBranchConnector = ductBranch.GetCloseConnector(ductMain.StartConnector.Origin);

                Connector ductMainConnector1 = ductMain1.GetCloseConnector(ductMain.StartConnector.Origin);
                Connector ductBranchConnector1 = ductBranch1.GetCloseConnector(ductMain.StartConnector.Origin);

                // An end that is already connected cannot take the new fitting, so the user is
                // told by message box and no ErrorString is set.
                if (ductMainConnector.IsConnected || ductMainConnector1.IsConnected || ductBranchConnector.IsConnected || ductBranchConnector1.IsConnected)
                {
                    HYMessageBox.Show(CreatedErrorDuctTip.msg1);
                    return false;
                }

                NineAlignments na = GetOneAlignInNineAlignments(alignments);

                string familyName = GetNineFamilyName();

                // Always false in this class, both for placing the instance and for sizing it.
                bool isNeedMirror = false;

                teeFi = GetFamilyInstance(Doc, newDucts, familyName, false);

                if (teeFi == null)
                {
                    ErrorString = Application_SC.msg1001;
                    return false;
                }

                RotateElementToAlignAllDucts(teeFi, ductMainConnector, ductMainConnector1, ductBranchConnector, Doc);

                #endregion 

                #region 开启记录

                sub = new SubTransaction(Doc);

                sub.Start();
                // This order (main, second main, branch, second branch) is the order
                // ModifyCrossRoundSizeConnect receives the ends in.
                List<Connector> startConns = new List<Connector> { ductMainConnector, ductMainConnector1, ductBranchConnector, ductBranchConnector1 };

                ModifyCrossRoundSizeConnect(startConns, teeFi, na, isNeedMirror, 1);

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
                // Every early return happens before the SubTransaction exists. So sub is non-null
                // only once sizing began, and it is rolled back if sizing threw.
                if (sub != null)
                {
                    if (sub.GetStatus() != TransactionStatus.Committed)
                    {
                        sub.RollBack();
                    }
                }
            }


            return res;
        }
        /// <summary>
        /// 获取族名称
        /// </summary>
        public override string GetNineFamilyName()
        {
            return Application_SC.msg1050;
        }
    }
}
