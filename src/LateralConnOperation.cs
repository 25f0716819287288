/*
 * Joins a branch duct to the side of a main duct with a take-off fitting. SelectDucts fills the
 * inherited SelectedDucts and SelectedPoints lists through two picks or through SelectDuctsMethod,
 * and in manual mode it also sets fittingStyle from the first duct's shape code. Connect picks a
 * FamilySymbol in one of two ways. With ConnForm.Flag it scans the Junctions routing rules,
 * placing and deleting a trial instance to test each candidate's part type; otherwise it uses the
 * stored lateral style and the shape code. It then places the fitting through
 * HYDuctConnect.NewTakeOffFitting. GetRuleList and SetRuleList work on rule group 6 of the first
 * duct's type.
 */
namespace WelviVio.HVAC
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using System.Collections.Generic;
    using System.Linq;
    using DataModel;
    using Autodesk.Revit.DB.Mechanical;
    using Autodesk.Revit.DB.Structure;
    using WelviVio.Revit;

    /// <summary>
    /// 侧接管道操作类
    /// </summary>
    public class LateralConnOperation : ConnOperation
    {
        /// <summary>
        /// 是否手动选择接头连接点
        /// </summary>
        private bool PipeConnPointSel;

        /// <summary>
        /// 构造
        /// </summary>
        public LateralConnOperation(
            UIDocument uiDoc,
            bool connPointSel) : base(uiDoc)
        {
            this.PipeConnPointSel = connPointSel;
        }

        /// <summary>
        /// 选取连接管道
        /// </summary>
        public override bool SelectDucts()
        {
            // Manual mode appends each picked duct and its click point at matching indices.
            // Cancelling a pick throws out of this method.
            if (PipeConnPointSel)
            {
                #region 手动选择

                Autodesk.Revit.UI.Selection.ISelectionFilter ductFilter = new WelviVio.Revit.DuctFilter();
                Reference reference = UIDoc.Selection.PickObject(ObjectType.Element, ductFilter, "选择风管管道!");
                SelectedDucts.Add(UIDoc.Document.GetElement(reference) as Duct);
                SelectedPoints.Add(reference.GlobalPoint);

                // The shape is read from the first duct but is only used after the second pick, to
                // choose fittingStyle.
                int shape = new ConnectDuctManage().GetDuctShape(this.SelectedDucts[0]);

                if (this.SelectedDucts.Count < 1)
                {
                    ErrorString = "至少要两段风管!";
                    return false;
                }

                reference = UIDoc.Selection.PickObject(ObjectType.Element, ductFilter, "选择要连接的风管管道!");
                SelectedDucts.Add(UIDoc.Document.GetElement(reference) as Duct);
                SelectedPoints.Add(reference.GlobalPoint);
                if (!CheckDuctShape(SelectedDucts))
                {
                    ErrorString = "风管类型不一致!";
                    return false;
                }
                // Shape code 1 sets rectangleTakeOff and code 0 sets roundTakeOff, so both checks
                // below pass. For any other code, fittingStyle keeps its earlier value, and the
                // checks reject it only if that value was already one of these two styles.
                if (shape == 1)
                {
                    fittingStyle = ConnectDuctStyle.rectangleTakeOff;
                }
                if (shape == 0)
                {
                    fittingStyle = ConnectDuctStyle.roundTakeOff;
                }
                if (fittingStyle == ConnectDuctStyle.rectangleTakeOff && shape != 1)
                {
                    ErrorString = "不是矩形断面，不能用矩形风管侧接三通连接!";
                    return false;
                }
                if (fittingStyle == ConnectDuctStyle.roundTakeOff && shape != 0)
                {
                    ErrorString = "不是矩形断面，不能用矩形风管侧接三通连接!";
                    return false;
                }
                
                return true;

                #endregion
            }
            else
            {
                #region 选择接头

                // Automatic mode uses the take-off selection type. On success it replaces the
                // lists with copies; with no SelectDuctsMethod it returns false and leaves
                // ErrorString unchanged.
                bool flag = false;
                if (SelectDuctsMethod != null)
                {
                    string errorString = "";
                    IList<Duct> ducts = null;
                    IList<XYZ> pts = null;
                    flag = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.TakeOffConn, out ducts, out pts, out errorString);
                    if (flag)
                    {
                        this.SelectedDucts = ducts.ToList();
                        this.SelectedPoints = pts.ToList();
                    }
                    else
                    {
                        this.ErrorString = errorString;
                    }
                }
                return flag;

                #endregion
            }
        }

        /// <summary>
        /// 连接侧接接头
        /// </summary>
        public override bool Connect(out FamilyInstance fi)
        {
            bool flag = false;
            fi = null;
            if (this.SelectedDucts.Count < 1)
            {
                ErrorString = "至少要两段风管!";
                return flag;
            }

            HYDuctConnect ductConnect = new HYDuctConnect();
            ConnectDuctManage ductConnectManage = new ConnectDuctManage();
            if (!ductConnectManage.BeSameShapeDucts(SelectedDucts))
            {
                ErrorString = "风管管道尺寸不一致!";
                return flag;
            }

            int shape = ductConnectManage.GetDuctShape(SelectedDucts[0]);
            FamilySymbol symbol = null;
            Element ele = null;
            string info = string.Empty;
            if (ConnForm.Flag)
            {
                // Each Junctions rule whose part id resolves to an element is tried in order.
                int ruleCount = SelectedDucts[0].DuctType.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Junctions);
                for (int i = 0; i < ruleCount; i++)
                {
                    if (SelectedDucts[0].DuctType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Junctions, i).MEPPartId != null)
                    {
                        ele = UIDoc.Document.GetElementById(SelectedDucts[0].DuctType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Junctions, i).MEPPartId);
                    }
                    if (ele != null)
                    {
                        // The symbol is activated before placement, because Revit cannot create an
                        // instance of an inactive symbol.
                        UnifiedModified.ActivateFamilySymbol(ele as FamilySymbol);
                        Level level = HYRevitTools.GetLevelClose(UIDoc.Document.ActiveView.GenLevel, XYZ.Zero, UIDoc.Document);
                        // A trial instance is placed at the origin on the level that HYRevitTools
                        // picks for the active view. It exists only so its MechanicalFitting part
                        // type can be read, and it is deleted on both branches, so only the chosen
                        // symbol remains.
                        FamilyInstance ins = UIDoc.Document.Create.NewFamilyInstance(new XYZ(0, 0, 0), ele as FamilySymbol, ele, level, StructuralType.NonStructural);
                        // Only TapAdjustable and TapPerpendicular parts are accepted. The break
                        // makes the first matching rule win, and later rules are not tried.
                        if ((ins.MEPModel as MechanicalFitting).PartType == PartType.TapAdjustable || (ins.MEPModel as MechanicalFitting).PartType == PartType.TapPerpendicular)
                        {
                            symbol = ele as FamilySymbol;
                            UIDoc.Document.Delete(ins.Id);
                            break;
                        }
                        else
                        {
                            UIDoc.Document.Delete(ins.Id);
                        }
                    }
                }
                if (symbol == null)
                {
                    ErrorString = "配置中没有指定管件";
                    return flag;
                }
            }
            else
            {
                ductConnectManage = new ConnectDuctManage();
                // The stored lateral style is compared with one fixed name, which selects the
                // barator take-off styles. Any other value selects the rectangle or round
                // take-off. Shape codes other than 0 and 1 leave fittingStyle unchanged in both
                // branches.
                string connName = new HVACUserSetting().GetDuctConnLateralStyle();
                if (connName == "天圆地方")
                {
                    if (shape == 1)
                    {
                        fittingStyle = ConnectDuctStyle.baratorRoundTakeOff;
                    }
                    else if (shape == 0)
                    {
                        fittingStyle = ConnectDuctStyle.baratorRoundTakeOffRound;
                    }
                }
                else
                {
                    if (shape == 1)
                    {
                        fittingStyle = ConnectDuctStyle.rectangleTakeOff;
                    }
                    else if (shape == 0)
                    {
                        fittingStyle = ConnectDuctStyle.roundTakeOff;
                    }
                }

                // An empty fitting name means the style has no mapped family, so the method stops
                // before the lookup.
                string fittingName = ductConnectManage.GetFittingName(this.fittingStyle);
                if (fittingName == "")
                {
                    ErrorString = "目前无此类接头!";
                    return flag;
                }
                symbol = ductConnectManage.GetFamilySymbol(fittingName, UIDoc.Document, out info);
            }
            // As in the elbow case, without a symbol nothing is placed and the lookup message
            // from GetFamilySymbol reaches ErrorString.
            fi = symbol == null ? null : ductConnect.NewTakeOffFitting(SelectedDucts, SelectedPoints, symbol, out info);

            // The placed fitting is retyped to the chosen symbol. flag becomes true only on this
            // path.
            if (fi != null && symbol != null)
            {
                fi.Symbol = symbol;
                UIDoc.Document.Regenerate();//这步很关键
                flag = true;
            }

            if (symbol == null)
            {
                ErrorString = info;
                UIDoc.Document.Regenerate();
            }
            // Every path that reaches here ends with ErrorString equal to info, whether the
            // fitting was placed or not.
            ErrorString = info;

            return flag;
        }

        /// <summary>
        /// 获取参数表
        /// </summary>
        public override void GetRuleList()
        {
            // Reads rule group 6 of the first selected duct's type. First() throws when
            // SelectedDucts is empty.
            this.RuleList = WelviVio.Revit.UnifiedModified.GetSegmentRuleFitting(this.SelectedDucts.First().DuctType, 6);
        }

        /// <summary>
        /// 设置参数表
        /// </summary>
        public override void SetRuleList()
        {
            // RuleList is written back only when it is not null, normally after GetRuleList has
            // filled it from the same duct type.
            if (this.RuleList != null)
            {
                WelviVio.Revit.UnifiedModified.SetSegmentRuleFitting(this.SelectedDucts.First().DuctType, 6, this.RuleList);
            }
        }
    }
}
