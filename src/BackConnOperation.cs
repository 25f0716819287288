/*
 * Lets the user pick two ducts and joins them with a fitting of one of the 回转 connection styles.
 * SelectDucts fills the inherited SelectedDucts and SelectedPoints in one of two ways: by two
 * interactive picks, or through SelectDuctsMethod followed by one pick. When a rule fails it
 * writes a message to ErrorString and returns false. Connect must follow a successful SelectDucts.
 * It checks that the ducts share one shape, resolves a FamilySymbol for the style and asks
 * HYDuctConnect to build the fitting.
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
    /// 风管回转连接到风管处理类
    /// </summary>
    public class BackConnOperation : ConnOperation
    {
        /// <summary>
        /// When true, SelectDucts asks the user for both ducts. When false, it takes them from
        /// SelectDuctsMethod and asks only for the end duct.
        /// </summary>
        private bool isPointSel;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="uiDoc">UI文档</param>
        public BackConnOperation(Autodesk.Revit.UI.UIDocument uiDoc, bool connPointSel)
            : base(uiDoc)
        {
            isPointSel = connPointSel;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 选择风管
        /// </summary>
        /// <returns></returns>        
        public override bool SelectDucts()
        {
            // Point mode: the first pick also records the clicked point, which becomes
            // SelectedPoints[0]. The second pick adds only a duct.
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
                Reference r2 = UIDoc.Selection.PickObject(ObjectType.Element, filter, "结束到风管");
                SelectedDucts.Add(UIDoc.Document.GetElement(r2) as Duct);
                // CheckDuctShape must accept the pair, so ducts of differing shape end here before
                // any style is set.
                if (!CheckDuctShape(SelectedDucts))
                {
                    ErrorString = "错误提示:请选择同一种形状的风管。";
                    return false;
                }

                // Shape 1 maps to the rectangular style and shape 0 to the round one. For any
                // other shape, fittingStyle keeps the value it already held. The two checks below
                // therefore pass for shapes 0 and 1, and otherwise depend on that earlier value.
                if (shape == 1)
                {
                    fittingStyle = ConnectDuctStyle.回转矩_弧偏心_矩;
                }
                if (shape == 0)
                {
                    fittingStyle = ConnectDuctStyle.回转圆_弧偏心_圆;
                }
                if (fittingStyle == ConnectDuctStyle.回转矩_弧偏心_矩 && shape != 1)
                {
                    ErrorString = "错误提示:请选择满足该连接方式的风管。";
                    return false;
                }
                if (fittingStyle == ConnectDuctStyle.回转圆_弧偏心_圆 && shape != 0)
                {
                    ErrorString = "错误提示:请选择满足该连接方式的风管。";
                    return false;
                }

                return true;
            }
            else
            {
                // Delegated mode: the ducts and points come from another selector, and the user
                // then picks which of those ducts to end at.
                bool iResult = false;
                if (SelectDuctsMethod != null)
                {
                    string errString = "";
                    IList<Duct> ducts = null;
                    IList<XYZ> ptSels = null;
                    iResult = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.BackConn, out ducts, out ptSels, out errString);
                    if (iResult)
                    {
                        Autodesk.Revit.UI.Selection.ISelectionFilter filter = new DuctFilter();
                        Reference r2 = UIDoc.Selection.PickObject(ObjectType.Element, filter, "结束到风管");
                        Duct endDuct = UIDoc.Document.GetElement(r2) as Duct;

                        bool bResult = false;
                        if (endDuct != null)
                        {
                            // The end duct must be one of the delegated ducts, compared by element
                            // id. A null end pick counts as no match.
                            foreach (Duct duct in ducts)
                            {
                                if (duct.Id == endDuct.Id)
                                {
                                    bResult = true;
                                }
                            }
                        }
                        if (!bResult)
                        {
                            ErrorString = "错误提示:连接到的风管要与其它应用中选中的风管中的某一个风管一致，请重新连接";
                            return false;
                        }
                        // Puts the end duct first. Example: ducts [A, B] with end B become [B, A].
                        // The list is rebuilt from only the end duct and the old first duct, so
                        // any further ducts are dropped.
                        if (endDuct.Id != ducts.First().Id)
                        {
                            Duct tempDuct = ducts[0];
                            ducts.Clear();
                            ducts.Add(endDuct);
                            ducts.Add(tempDuct);
                        }
                        SelectedDucts = ducts.ToList();
                        SelectedPoints = ptSels.ToList();
                    }
                    else
                    {
                        ErrorString = errString;
                    }
                }
                // Also false when SelectDuctsMethod is null, and in that case ErrorString is left
                // unchanged.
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
            // fi is never assigned a fitting here, so success shows only in the return value.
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
            FamilySymbol fs = null;
            string strError = string.Empty;
            // If the duct type has an elbow routing rule, its first rule must resolve to a
            // FamilySymbol or the method stops. Either way, fs is then replaced by the family
            // found below.
            if (SelectedDucts[0].DuctType.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Elbows) > 0)
            {
                fs = UIDoc.Document.GetElementById(SelectedDucts[0].DuctType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Elbows, 0).MEPPartId) as FamilySymbol;
                if (fs == null)
                {
                    ErrorString = "错误提示:管段和尺寸中未找到风管首数。";
                    return bSuccess;
                }
            }
            // Round ducts (shape 0) always use the round style. Any other shape uses the style
            // chosen on the form.
            string family = cdm.GetFittingName(ductShape == 0 ? ConnectDuctStyle.回转圆_弧偏心_圆 : connStyle);
            if (family == "")
            {
                ErrorString = "错误提示:该连接方式未找到相应的三维族";
                return false;
            }
            fs = cdm.GetFamilySymbol(family, UIDoc.Document, out strError);
            if (fs == null)
            {
                ErrorString = strError;
                return false;
            }
            // A non-empty list of fittings counts as success, and the document is regenerated so
            // the new geometry is current. Otherwise the connector's error text is reported.
            IList<FamilyInstance> fittings = dc.NewLHWFitting(SelectedDucts, true, fs, out strError, true);
            if (fittings != null && fittings.Count > 0)
            {
                bSuccess = true;
                UIDoc.Document.Regenerate();
            }
            if (bSuccess == false)
            {
                ErrorString = strError;
            }
            return bSuccess;
        }
        #endregion
    }
}
