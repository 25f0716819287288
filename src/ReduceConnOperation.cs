/*
 * Lets the user pick two ducts of one shape but different sizes and joins them with a transition
 * (reducer) fitting. SelectDucts fills the inherited SelectedDucts and SelectedPoints, either by
 * two picks or through SelectDuctsMethod. Connect then resolves a FamilySymbol, taken from the
 * duct type's transition routing rule or from the family named for the style, and has
 * HYDuctConnect place it. When the family route is used, a length from TransParam or the user
 * settings is written to the new fitting. GetRuleList and SetRuleList read and write a rule list
 * for the first duct's type through UnifiedModified.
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
    ///  风管异径管连接到风管处理类
    /// </summary>
    public class ReduceConnOperation : ConnOperation
    {
        /// <summary>
        /// When true, SelectDucts asks the user for both ducts. When false, it takes them from
        /// SelectDuctsMethod.
        /// </summary>
        private bool isPointSel;

        /// <summary>
        /// Length values in millimetres for the fitting. The constructor replaces this list with
        /// the caller's list, so values that Connect appends also appear in the caller's list.
        /// </summary>
        System.Collections.Generic.List<string> TransParam = new System.Collections.Generic.List<string>();

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uiDoc">UI文档</param>
        public ReduceConnOperation(Autodesk.Revit.UI.UIDocument uiDoc, bool connPointSel, System.Collections.Generic.List<string> listConnParam)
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
                // Shape codes 1, 0 and 2 choose a prompt for a larger rectangular, round or
                // elliptical duct. Any other code ends with an error before the second pick.
                if (shape == 1)
                {
                    strSelectDuct = "选择要连接的大尺寸矩形风管";
                }
                else if (shape == 0)
                {
                    strSelectDuct = "选择要连接的大尺寸圆形风管";
                }
                else if (shape == 2)
                {
                    strSelectDuct = "选择要连接的大尺寸椭圆形风管";
                }
                else
                {
                    ErrorString = "连接形状不符合要求";
                    return false;
                }
                Reference r2 = UIDoc.Selection.PickObject(ObjectType.Element, filter, strSelectDuct);
                SelectedDucts.Add(UIDoc.Document.GetElement(r2) as Duct);
                // The pair must pass the shape check and differ in size. Equal sizes end with an
                // error.
                if (!CheckDuctShape(SelectedDucts))
                {
                    ErrorString = "错误提示:连接的风管不正确。";
                    return false;
                }
                if (DuctSizeEqual(SelectedDucts))
                {
                    ErrorString = "错误提示:连接的风管一样大。请选择不同尺寸风管。";
                    return false;
                }
                // Only rectangular and round shapes set fittingStyle. An elliptical pair keeps the
                // earlier value.
                if (shape == 1)
                {
                    fittingStyle = ConnectDuctStyle.矩_异径大角_矩;
                }
                if (shape == 0)
                {
                    fittingStyle = ConnectDuctStyle.圆_异径大圆_圆;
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
                    // its order, with no further picks.
                    iResult = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.ReduceConn, out ducts, out ptSels, out errString);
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
            if (!cdm.BeSameShapeDucts(SelectedDucts))
            {
                ErrorString = "错误提示:请选择同一种形状的风管。";
                return bSuccess;
            }

            ConnectDuctStyle connStyle = this.ConnForm.connStyle;
            int ductShape = cdm.GetDuctShape(SelectedDucts[0]);
            // For rectangular and round ducts, the form's style is replaced. As a result, the
            // mismatch checks below can only reject other shapes, such as elliptical ducts paired
            // with a rectangular or round style chosen on the form.
            if (ductShape == 1)
            {
                connStyle = ConnectDuctStyle.矩_异径大角_矩;
            }
            else if (ductShape == 0)
            {
                connStyle = ConnectDuctStyle.圆_异径大圆_圆;
            }

            FamilySymbol fs = null;
            string strError = string.Empty;

            // With Flag set, the fitting comes from the duct type's routing preferences. Otherwise
            // it comes from the family named for the connection style.
            if (ConnForm.Flag)
            {
                // The first Transitions rule gives the fitting; a type without one leaves fs null
                // and ends below.
                if (SelectedDucts[0].DuctType.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Transitions) > 0)
                    fs = UIDoc.Document.GetElementById(SelectedDucts[0].DuctType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Transitions, 0).MEPPartId) as FamilySymbol;
                if (fs == null)
                {
                    ErrorString = "错误提示:管段和尺寸中未找到风管首数。";
                    return bSuccess;
                }
            }
            else
            {
                if (connStyle == ConnectDuctStyle.矩_异径大角_矩 && ductShape != 1)
                {
                    ErrorString = "错误提示:请选择与连接方式相符的风管。";
                    return bSuccess;
                }
                else if (connStyle == ConnectDuctStyle.圆_异径大圆_圆 && ductShape != 0)
                {
                    ErrorString = "错误提示:请选择与连接方式相符的风管。";
                    return bSuccess;
                }

                cdm = new ConnectDuctManage();
                string family = cdm.GetFittingName(connStyle);
                if (family == "")
                {
                    ErrorString = "错误提示:该连接方式未找到相应的三维族";
                    return bSuccess;
                }
                // A null result leaves the error text from GetFamilySymbol in strError, and that
                // text is reported below.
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
                #region 获取变外径管长度
                // When no lengths were given, the stored text from the user settings is used, and
                // an empty or null first entry defaults to 200. The values are appended to
                // TransParam.
                if (TransParam.Count == 0)
                {
                    DataModel.HVACUserSetting userSet = new DataModel.HVACUserSetting();
                    string[] strText = userSet.GetVariableFittingText();
                    if (strText[0] == null || strText[0] == "")
                    {
                        strText[0] = "200";
                    }
                    TransParam.AddRange(strText);
                }
                // Only a single-value list is applied. The value is divided by 304.8 to turn
                // millimetres into feet, Revit's internal length unit. Example: 200 / 304.8 ≈
                // 0.656.
                if (TransParam.Count == 1 && fi != null)
                {
                    Parameter para = fi.GetParameter("M_变尺寸管段2.Ex1.dim");
                    if (para != null)
                    {
                        para.Set(Convert.ToDouble(TransParam[0]) / 304.8);
                    }
                }
                #endregion
            }
            // When no symbol was found, the lookup's error is reported and the document is still
            // regenerated, although no fitting was placed.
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
            // Reads the rule list for the first selected duct's type using selector 4. First()
            // throws if no duct is selected, so call this after SelectDucts.
            RuleList = UnifiedModified.GetSegmentRuleFitting(SelectedDucts.First().DuctType, 4);
        }

        /// <summary>
        /// 根据不同管径类型设置约束设定列表
        /// </summary>
        public override void SetRuleList()
        {
            // Writes back only a list that was read, to the same duct type and with the same
            // selector 4.
            if (RuleList != null)
            {
                UnifiedModified.SetSegmentRuleFitting(SelectedDucts.First().DuctType, 4, RuleList);
            }
        }
    }
}
