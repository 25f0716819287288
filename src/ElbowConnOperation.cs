/*
 * Connects two ducts in a Revit document with an elbow fitting. SelectDucts fills the inherited
 * SelectedDucts and SelectedPoints lists, either through two interactive picks or through
 * SelectDuctsMethod. Connect reads those lists and chooses a FamilySymbol in one of two ways: from
 * the first duct type's Elbows routing rule when ConnForm.Flag is set, or otherwise from the
 * fitting name mapped from fittingStyle. It places the fitting through HYDuctConnect and, outside
 * routing-preference mode, writes a size value from ConnParameterList onto the new instance.
 * GetRuleList and SetRuleList work on rule group 1 of the first selected duct's type, so
 * SelectedDucts must already be filled when they run.
 */
namespace WelviVio.HVAC
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Mechanical;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    using DataModel;
    using WelviVio.Revit;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 弯头连接操作类
    /// </summary>
    public class ElbowConnOperation : ConnOperation
    {
        /// <summary>
        /// 是否手动选择接头连接点
        /// </summary>
        private bool PipeConnPointSel;
        /// <summary>
        /// 连接参数设置列表
        /// </summary>
        private List<string> ConnParameterList;

        /// <summary>
        /// 构造
        /// </summary>
        public ElbowConnOperation(
            UIDocument uiDoc, 
            bool connPointSel,
            List<string> listConnParam) : base(uiDoc)
        {
            // The list created here is replaced by the argument on the next assignment, so a null
            // argument leaves ConnParameterList null and Connect fails when it reads Count.
            ConnParameterList = new List<string>();
            this.PipeConnPointSel = connPointSel;
            this.ConnParameterList = listConnParam;
        }

        /// <summary>
        /// 选取连接管道
        /// </summary>
        public override bool SelectDucts()
        {
            // Manual mode picks two elements through DuctFilter and appends each duct with its
            // click point at the same index, so the fitting code knows where on each duct the user
            // clicked. The lists are appended to, not cleared. If the user cancels, PickObject
            // throws and the exception leaves this method.
            if (PipeConnPointSel)
            {
                #region 手动选择

                var ductFilter = new WelviVio.Revit.DuctFilter();
                Reference reference = UIDoc.Selection.PickObject(ObjectType.Element, ductFilter, "选择风管管道!");
                SelectedDucts.Add(UIDoc.Document.GetElement(reference) as Duct);
                SelectedPoints.Add(reference.GlobalPoint);

                // The shape code is read from the first duct before the second pick, and it only
                // decides whether the second prompt is shown.
                int shape = new ConnectDuctManage().GetDuctShape(this.SelectedDucts[0]);

                if (this.SelectedDucts.Count < 1)
                {
                    ErrorString = "至少要两段风管!";
                    return false;
                }

                string strSelectDuct = "";
                // Shape codes 0, 1 and 2 all lead to the same prompt. Any other code stops here
                // before the second pick, leaving one duct in the lists.
                if (shape == 1)
                {
                    strSelectDuct = "请选择要连接的风管管道!";
                }
                else if (shape == 0)
                {
                    strSelectDuct = "请选择要连接的风管管道!";
                }
                else if (shape == 2)
                {
                    strSelectDuct = "请选择要连接的风管管道!";
                }
                else
                {
                    ErrorString = "风管类型错误!";
                    return false;
                }
                reference = UIDoc.Selection.PickObject(ObjectType.Element, ductFilter, strSelectDuct);
                SelectedDucts.Add(UIDoc.Document.GetElement(reference) as Duct);
                SelectedPoints.Add(reference.GlobalPoint);
                // This check runs after both picks. When it fails, both ducts stay in
                // SelectedDucts and false is returned.
                if (!CheckDuctShape(SelectedDucts))
                {
                    ErrorString = "风管类型不一致!";
                    return false;
                }
                return true;

                #endregion
            }
            else
            {
                #region 自动连接

                // Automatic mode hands selection to SelectDuctsMethod with the elbow selection
                // type. When no method is set, the result is false and ErrorString is left
                // unchanged.
                bool flag = false;
                if (SelectDuctsMethod != null)
                {
                    string errorString = "";
                    IList<Duct> ducts = null;
                    IList<XYZ> pts = null;
                    flag = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.EblowConn, out ducts, out pts, out errorString);
                    if (flag)
                    {
                        // On success the lists are replaced by copies of the returned ducts and
                        // points, so any earlier picks are dropped.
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
        /// 连接弯头接头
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
            // All selected ducts must pass BeSameShapeDucts before a fitting is searched for.
            if (!ductConnectManage.BeSameShapeDucts(SelectedDucts))
            {
                ErrorString = "风管管道尺寸不一致!";
                return flag;
            }

            int shape = ductConnectManage.GetDuctShape(SelectedDucts[0]);
            FamilySymbol symbol = null;
            string info = string.Empty;
            // In routing-preference mode only rule 0 of the Elbows group is consulted. The style
            // checks below are skipped entirely.
            if (ConnForm.Flag)
            {
                // A type without an Elbows rule, or an id that is not a FamilySymbol, gives null
                // and ends here.
                if ((SelectedDucts[0].DuctType).RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Elbows) > 0)
                    symbol = UIDoc.Document.GetElementById((SelectedDucts[0].DuctType).RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Elbows, 0).MEPPartId) as FamilySymbol;
                if (symbol == null)
                {
                    ErrorString = "配置中没有指定管件";
                    return flag;
                }
            }
            else
            {
                // Short, long and silencing elbows need shape code 1, and arc and shrimp round
                // elbows need shape code 0. Any other fittingStyle passes this block unchecked.
                if (this.fittingStyle == ConnectDuctStyle.shortElbow || fittingStyle == ConnectDuctStyle.longElbow || fittingStyle == ConnectDuctStyle.silencingElbow)
                {
                    if(shape != 1)
                    {
                        ErrorString = "不是矩形截面的风道，不能进行矩形弯头的连接!";
                        return flag;
                    }
                }
                if (this.fittingStyle == ConnectDuctStyle.arcRoundElbow || fittingStyle == ConnectDuctStyle.shrimpRoundElbow)
                {
                    if (shape != 0)
                    {
                        ErrorString = "不是矩形截面的风道，不能进行矩形弯头的连接!";
                        return flag;
                    }
                }

                // Long and silencing elbows need exactly two ducts and two points. The lines from
                // each duct's end connector to its start connector must be perpendicular according
                // to HYLine.IsVertical.
                if (fittingStyle == ConnectDuctStyle.longElbow || fittingStyle == ConnectDuctStyle.silencingElbow)
                {
                    if (SelectedDucts.Count != 2 || SelectedPoints.Count != 2)
                    {
                        ErrorString = "该连接要选择2段管道以及连接位置!";
                        return flag;
                    }
                    HYPiping<Duct> d1 = new WelviVio.Revit.HYPiping<Duct>(SelectedDucts[0]);
                    HYPiping<Duct> d2 = new WelviVio.Revit.HYPiping<Duct>(SelectedDucts[1]);
                    WelviVio.Revit.HYLine l1 = new WelviVio.Revit.HYLine(d1.EndConnector.Origin, d1.StartConnector.Origin);
                    WelviVio.Revit.HYLine l2 = new WelviVio.Revit.HYLine(d2.EndConnector.Origin, d2.StartConnector.Origin);
                    if (!l1.IsVertical(l2.Line))
                    {
                        ErrorString = "两段风道必须垂直，不满足垂直的条件!";
                        return flag;
                    }
                }
                ductConnectManage = new ConnectDuctManage();
                // An empty name means no family is mapped to this fittingStyle, so the method
                // stops before any lookup.
                string fittingName = ductConnectManage.GetFittingName(this.fittingStyle);
                if (fittingName == "")
                {
                    ErrorString = "目前无此类接头!";
                    return flag;
                }
                // info receives the lookup message. When symbol is null this message is what
                // finally reaches ErrorString.
                symbol = ductConnectManage.GetFamilySymbol(fittingName, UIDoc.Document, out info);
            }

            // Without a symbol nothing is placed and info keeps the message from GetFamilySymbol;
            // ErrorString later receives it or the placement message.
            fi = symbol == null ? null : ductConnect.NewElbowFitting(SelectedDucts, SelectedPoints, symbol, out info);

            // The instance's type is set to the chosen symbol and the document is regenerated
            // before parameters are written below. This is the only place flag becomes true.
            if (fi != null && symbol != null)
            {
                fi.Symbol = symbol;
                UIDoc.Document.Regenerate();
                flag = true;
            }

            // The parameter stage runs only outside routing-preference mode. It still runs when fi
            // is null, in which case ConnParameterList can be filled but nothing is set.
            if (!ConnForm.Flag)
            {
                // An empty list is filled from the stored user setting for the current style. A
                // blank first entry defaults to "150" for long and silencing elbows and "100" for
                // the others. Styles without a case leave the list empty. Because the list is the
                // one given to the constructor, later Connect calls on this instance find it
                // already filled.
                if (this.ConnParameterList.Count == 0)
                {
                    HVACUserSetting setting = new HVACUserSetting();

                    switch (this.fittingStyle)
                    {
                        case ConnectDuctStyle.longElbow:
                            string[] connParameterProLongElbow = setting.GetDiversionElbowFittingText();
                            if (connParameterProLongElbow[0] == null || connParameterProLongElbow[0] == "")
                            {
                                connParameterProLongElbow[0] = "150";
                            }
                            // AddRange copies the whole setting array. If that array has more than
                            // one entry, Count is not 1 at the next check and no parameter is
                            // written.
                            this.ConnParameterList.AddRange(connParameterProLongElbow);
                            break;
                        case ConnectDuctStyle.silencingElbow:
                            string[] connParameterProSilencingElbow = setting.GetSilencingElbowFittingText();
                            if (connParameterProSilencingElbow[0] == null || connParameterProSilencingElbow[0] == "")
                            {
                                connParameterProSilencingElbow[0] = "150";
                            }
                            this.ConnParameterList.AddRange(connParameterProSilencingElbow);
                            break;
                        case ConnectDuctStyle.shortElbow:
                            string[] connParameterProArcElbow = setting.GetArcElbowFittingText();
                            if (connParameterProArcElbow[0] == null || connParameterProArcElbow[0] == "")
                            {
                                connParameterProArcElbow[0] = "100";
                            }
                            this.ConnParameterList.AddRange(connParameterProArcElbow);
                            break;
                        case ConnectDuctStyle.arcRoundElbow:
                            string[] connParameterProArcRoundElbow = setting.GetArcElbowRoundFittingText();
                            if (connParameterProArcRoundElbow[0] == null || connParameterProArcRoundElbow[0] == "")
                            {
                                connParameterProArcRoundElbow[0] = "100";
                            }
                            this.ConnParameterList.AddRange(connParameterProArcRoundElbow);
                            break;
                        case ConnectDuctStyle.shrimpRoundElbow:
                            string[] connParameterProShrimpElbow = setting.GetShrimpElbowRoundFittingText();
                            if (connParameterProShrimpElbow[0] == null || connParameterProShrimpElbow[0] == "")
                            {
                                connParameterProShrimpElbow[0] = "100";
                            }
                            this.ConnParameterList.AddRange(connParameterProShrimpElbow);
                            break;
                        default:
                            break;
                    }
                }
                if (this.ConnParameterList.Count == 1 && fi != null)
                {
                    Parameter p = fi.GetParameter("弯头半径");
                    if (p != null)
                    {
                        // This value is set without conversion, unlike the two parameters below.
                        p.Set(Convert.ToDouble(this.ConnParameterList[0]));
                    }

                    p = fi.GetParameter("弯头直径");
                    if (p != null)
                    {
                        // Dividing by 304.8 turns millimetres into feet, Revit's internal length
                        // unit; for example "150" becomes about 0.492.
                        p.Set(Convert.ToDouble(this.ConnParameterList[0]) / 304.8);
                    }

                    p = fi.GetParameter("导流片直径");
                    if (p != null)
                    {
                        p.Set(Convert.ToDouble(this.ConnParameterList[0]) / 304.8);
                    }
                }
            }

            // ErrorString takes info on every path that reaches here, success included, so it
            // holds the last message from the lookup or the placement.
            ErrorString = info;

            if (symbol == null)
            {
                UIDoc.Document.Regenerate();
            }

            return flag;
        }

        /// <summary>
        /// 获取参数表
        /// </summary>
        public override void GetRuleList()
        {
            // Reads rule group 1 of the first selected duct's type into RuleList. First() throws
            // InvalidOperationException when SelectedDucts is empty.
            this.RuleList = WelviVio.Revit.UnifiedModified.GetSegmentRuleFitting(this.SelectedDucts.First().DuctType, 1);
        }

        /// <summary>
        /// 设置参数表
        /// </summary>
        public override void SetRuleList()
        {
            // Writes RuleList back to the same duct type and group only when it is not null,
            // normally after GetRuleList has filled it.
            if (this.RuleList != null)
            {
                WelviVio.Revit.UnifiedModified.SetSegmentRuleFitting(this.SelectedDucts.First().DuctType, 1, this.RuleList);
            }
        }
    }
}
