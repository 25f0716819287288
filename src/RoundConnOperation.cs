/*
 * Lets the user pick a rectangular and a round duct and joins them with a transition fitting
 * between the two shapes. SelectDucts fills the inherited SelectedDucts and SelectedPoints, either
 * by two picks or through SelectDuctsMethod. Connect requires the ducts to differ in shape. It
 * resolves a FamilySymbol from the duct type's rectangular-to-round routing rule or from the
 * family named for the form's style, and has HYDuctConnect place it. On the family route, a length
 * from TransParam or the user settings is written to the new fitting. GetRuleList and SetRuleList
 * move the first duct type's rule list through UnifiedModified.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    ///  风管方圆转换连接到风管处理类
    /// </summary>
    public class RoundConnOperation : ConnOperation
    {
        private bool isPointSel;

        /// <summary>
        /// Length values in millimetres for the fitting. This is the caller's list, so values that
        /// Connect appends also appear there.
        /// </summary>
        System.Collections.Generic.List<string> TransParam = new System.Collections.Generic.List<string>();

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uiDoc">UI文档</param>
        public RoundConnOperation(Autodesk.Revit.UI.UIDocument uiDoc, bool connPointSel, System.Collections.Generic.List<string> listConnParam)
            : base(uiDoc)
        {
            isPointSel = connPointSel;
            this.TransParam = listConnParam;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 选择风管
        /// </summary>
        /// <returns></returns>
        public override bool SelectDucts()
        {
            if (isPointSel == true)
            {
                Autodesk.Revit.UI.Selection.ISelectionFilter filter = new DuctFilter();
                Reference r1 = UIDoc.Selection.PickObject(ObjectType.Element, filter, "选择要连接的首风管");
                SelectedDucts.Add(UIDoc.Document.GetElement(r1) as Duct);
                SelectedPoints.Add(r1.GlobalPoint);
                ConnectDuctManage cdm = new ConnectDuctManage();
                int shape = cdm.GetDuctShape(SelectedDucts[0]);
                if (SelectedDucts.Count < 1)
                {
                    ErrorString = "错误提示：请选择风管。";
                    return false;
                }
                string strSelectDuct = "";

                // Shape 1 asks next for a round duct, and shapes 0 and 2 ask for a rectangular
                // one. Any other code ends before the second pick.
                if (shape == 1)
                {
                    strSelectDuct = "选择要连接的圆形风管";
                }
                else if (shape == 0||shape == 2)
                {
                    strSelectDuct = "选择要连接的矩形风管";
                }
                else
                {
                    ErrorString = "连接形状不符合要求";
                    return false;
                }
                Reference r2 = UIDoc.Selection.PickObject(ObjectType.Element, filter, strSelectDuct);
                SelectedDucts.Add(UIDoc.Document.GetElement(r2) as Duct);
                // The pair is rejected when CheckDuctShape accepts it, the reverse of the other
                // operations, because here the two shapes must differ.
                if (CheckDuctShape(SelectedDucts))
                {
                    ErrorString = "错误提示:不可使用同一形状的风管。";
                    return false;
                }

                return true;
            }
            else
            {
                bool iResult = false;
                if (SelectDuctsMethod != null)
                {
                    string errString = "";
                    IList<Duct> ducts = null;
                    IList<XYZ> ptSels = null;
                    // Delegated mode takes the ducts and points as the selector returns them, in
                    // its order.
                    iResult = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.RoundConn, out ducts, out ptSels, out errString);
                    if (iResult)
                    {
                        SelectedDucts = ducts.ToList();
                        SelectedPoints = ptSels.ToList();
                    }
                    else
                    {
                        ErrorString = errString;
                    }
                }
                return iResult;
            }
        }

        /// <summary>
        /// 对选择的进行风管连接
        /// </summary>
        /// <param name="fi">创建的首数</param>
        /// <returns></returns>
        public override bool Connect(out FamilyInstance fi)
        {
            bool bSuccess = false;
            fi = null;
            if (SelectedDucts.Count < 1)
            {
                ErrorString = "错误提示：请选择风管。";
                return bSuccess;
            }
            HYDuctConnect dc = new HYDuctConnect();
            ConnectDuctManage cdm = new ConnectDuctManage();
            // Ducts of the same shape are rejected, because this fitting joins two different
            // shapes.
            if (cdm.BeSameShapeDucts(SelectedDucts))
            {
                ErrorString = "错误提示:请选择不同形状的风管。";
                return bSuccess;
            }

            // The form's style is used unchanged. The duct shape does not affect the choice.
            ConnectDuctStyle connStyle = this.ConnForm.connStyle;

            FamilySymbol fs = null;
            string strError = string.Empty;

            // With Flag set, the fitting comes from the duct type's routing preferences. Otherwise
            // it comes from the family named for the form's style.
            if (ConnForm.Flag)
            {
                // The first rectangular-to-round transition rule gives the fitting; a type without
                // one leaves fs null and ends below.
                if (SelectedDucts[0].DuctType.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.TransitionsRectangularToRound) > 0)
                    fs = UIDoc.Document.GetElementById(SelectedDucts[0].DuctType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.TransitionsRectangularToRound, 0).MEPPartId) as FamilySymbol;
                if (fs == null)
                {
                    ErrorString = "错误提示:管段和尺寸中未找到风管方圆变首数。";
                    return bSuccess;
                }

            }
            else
            {
                cdm = new ConnectDuctManage();
                string family = cdm.GetFittingName(connStyle);
                if (family == "")
                {
                    ErrorString = "错误提示:该连接方式未找到相应的三维族";
                    return bSuccess;
                }

                fs = cdm.GetFamilySymbol(family, UIDoc.Document, out strError);
            }
            // The fitting is placed only when a symbol was found. On success the symbol is
            // assigned to the instance again and the document is regenerated.
            fi = fs == null ? null : dc.NewTransitionFitting(SelectedDucts, true, fs, out strError);
            if (fi != null && fs != null)
            {
                bSuccess = true;
                fi.Symbol = fs;
                UIDoc.Document.Regenerate();
            }
            if (!ConnForm.Flag)
            {
                // When no values were given, the stored circle-square text from the user settings
                // is used, and an empty or null first entry defaults to 200.
                if (TransParam.Count == 0)
                {
                    DataModel.HVACUserSetting userSet = new DataModel.HVACUserSetting();
                    string[] strText = userSet.GetCircleSquareFittingText();
                    if (strText[0] == null || strText[0] == "")
                    {
                        strText[0] = "200";
                    }
                    TransParam.AddRange(strText);
                }

                // Only a single-value list is written to the fitting's 方变圆1H parameter, converted
                // from millimetres to feet. Example: 200 / 304.8 ≈ 0.656.
                if (TransParam.Count == 1 && fi != null)
                {
                    Parameter para = fi.GetParameter("方变圆1H");
                    if(para!=null)
                    {
                        para.Set(Convert.ToDouble(TransParam[0]) / 304.8);
                    }
                }
            }
            // When no symbol was found, the lookup's error is reported and the document is
            // regenerated, although nothing was placed.
            if (fs == null)
            {
                ErrorString = strError;
                UIDoc.Document.Regenerate();
            }
            if (bSuccess == false)
            {
                ErrorString = strError;
            }
            return bSuccess;
        }
        #endregion

        /// <summary>
        /// 根据不同管径类型获取约束设定列表
        /// </summary>
        public override void GetRuleList()
        {
            // Reads the rule list for the first selected duct's type using selector 5. First()
            // throws if no duct is selected, so call this after SelectDucts.
            RuleList = UnifiedModified.GetSegmentRuleFitting(SelectedDucts.First().DuctType, 5);
        }

        /// <summary>
        /// 根据不同管径类型设置约束设定列表
        /// </summary>
        public override void SetRuleList()
        {
            // Writes back only a list that was read, to the same duct type and with the same
            // selector 5.
            if (RuleList != null)
            {
                UnifiedModified.SetSegmentRuleFitting(SelectedDucts.First().DuctType, 5, RuleList);
            }
        }
    }
}
