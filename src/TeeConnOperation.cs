/*
 * Builds a three-way duct fitting in a Revit document from three selected ducts. SelectDucts fills
 * the inherited SelectedDucts and SelectedPoints lists, either from three interactive picks or by
 * passing the fitting style to SelectDuctsMethod for automatic selection. It rejects combinations
 * whose duct shape or branch size does not suit fittingStyle. Connect must run afterwards because
 * it reads those lists: it either places the junction family from the duct type's routing
 * preferences, or dispatches on fittingStyle to an alignment helper or to HYDuctConnect. On the
 * style path, once a fitting exists and no error text is set, extra length parameters are written
 * to it from a string list or from user settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Structure;
using WelviVio.Revit;
using WelviVio.DataModel;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 三通构件操作类
    /// </summary>
    public class TeeConnOperation : ConnOperation
    {
        #region 字段
        /// <summary>
        /// When true, the user picks the three ducts by hand; when false, SelectDuctsMethod chooses
        /// them and supplies the points.
        /// </summary>
        private bool _connPointSel;
        /// <summary>
        /// Extra lengths in millimetres, held as strings; Connect reads the count of entries (1, 2
        /// or 3) to decide which family parameters receive them.
        /// </summary>
        private List<string> _listConnParam;
        #endregion

        #region 构造函数
        public TeeConnOperation(UIDocument uiDoc, bool connPointSel,List<string> listConnParam)
            : base(uiDoc)
        {
            _listConnParam = new List<string>();
            _connPointSel = connPointSel;
            // The caller's list is kept by reference, so values Connect appends from settings also
            // land in the caller's list, and a later Connect on the same list sees it non-empty
            // and skips the settings lookup.
            _listConnParam = listConnParam;
        }
        #endregion

        #region 方法区
        /// <summary>
        /// 选择风管－方法
        /// </summary>
        public override bool SelectDucts()
        {
            //手动选择
            if (_connPointSel)
            {
                //选择风管
                ISelectionFilter filter = new DuctFilter();
                // Each pick adds a duct and the clicked global point together, so
                // SelectedPoints[i] always belongs to SelectedDucts[i].
                Reference r = UIDoc.Selection.PickObject(ObjectType.Element, filter, "请选择风管");
                SelectedDucts.Add(UIDoc.Document.GetElement(r) as Duct);
                SelectedPoints.Add(r.GlobalPoint);
                // Shape is read from the first pick only; CheckDuctShape below is what makes the
                // other two ducts agree with it.
                int ductShape = new ConnectDuctManage().GetDuctShape(SelectedDucts[0]);
                //提示选择其他风管
                if (SelectedDucts.Count < 1)
                {
                    ErrorString = "请选择其他风管";
                    return false;
                }
                //选择风管
                r = UIDoc.Selection.PickObject(ObjectType.Element, filter, "请选择风管1");
                SelectedDucts.Add(UIDoc.Document.GetElement(r) as Duct);
                SelectedPoints.Add(r.GlobalPoint);
                //选择风管
                r = UIDoc.Selection.PickObject(ObjectType.Element, filter, "请选择风管2");
                SelectedDucts.Add(UIDoc.Document.GetElement(r) as Duct);
                SelectedPoints.Add(r.GlobalPoint);
                //判断是否选择了相同形状
                if (!CheckDuctShape(SelectedDucts))
                {
                    ErrorString = "存在不同形状风管";
                    return false;
                }
                //检查圆形风管
                if (fittingStyle == ConnectDuctStyle.T固定角ShapeTee ||
                   fittingStyle == ConnectDuctStyle.等径正斜三通短弯TeeSlanting ||
                   fittingStyle == ConnectDuctStyle.等径斜ShapeTee ||
                   fittingStyle == ConnectDuctStyle.T斜ShapeTee ||
                   fittingStyle == ConnectDuctStyle.Y型TeeY ||
                   fittingStyle == ConnectDuctStyle.等角TeeF)
                {
                    // These styles accept only shape code 1; any other code stops selection here
                    // with an error.
                    if (ductShape != 1)
                    {
                        ErrorString = "当前仅支持用于圆形风管的三通";
                        return false;
                    }
                    //选出一个支管
                    //获取选中管道中的风管
                    List<Duct> selectedDucts = SelectedDucts.Where((o, s) => SelectedDucts.FindIndex(p => p.Id == o.Id) == s).ToList();
                    //选择分支风管
                    int type = SelectDuctsMethod.ConnDuctsSelecting(selectedDucts);
                    switch (type)
                    {
                        case 11:
                            ErrorString = "未选中主管！";
                            return false;
                        case 12:
                            ErrorString = "主管中间没有支管汇合！";
                            return false;
                        case 13:
                            ErrorString = "请选择三根风管！";
                            return false;
                        case 31:
                            ErrorString = "请选择三根风管！";
                            return false;
                        default:
                            break;
                    }
                }

                //检查斜向三通是否矩形风管
                if ((fittingStyle == ConnectDuctStyle.一般TeeF ||
                    fittingStyle == ConnectDuctStyle.等角斜ShapeTee ||
                    fittingStyle == ConnectDuctStyle.X型TeeX) && ductShape != 0)
                {
                    // These styles require shape code 0. Note that the shape checks in this branch
                    // run only for manual picks; the automatic branch relies on Connect repeating
                    // them.
                    ErrorString = "当前仅支持用于圆形风管的三通";
                    return false;
                }
            }
            else
            {

                //自动选择
                bool flag = false;
                // If SelectDuctsMethod is null, nothing is selected or reported here, and the
                // method falls through to the size check with whatever SelectedDucts already
                // holds.
                if (SelectDuctsMethod != null)
                {
                    string errorStr = "";
                    IList<Duct> selectedDucts = null;
                    IList<XYZ> selectingPoints = null;
                    // Each fitting style maps to one ConnDuctSelectType. A style not listed leaves
                    // flag false, so the method returns false with the empty errorStr.
                    switch (fittingStyle)
                    {
                        //自动选择T形风管
                        case ConnectDuctStyle.T固定角ShapeTee:
                        case ConnectDuctStyle.等径正斜三通短弯TeeSlanting:
                        case ConnectDuctStyle.等径斜ShapeTee:
                        case ConnectDuctStyle.等角斜ShapeTee:
                            flag = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.TeeTConn, ref selectedDucts, ref selectingPoints, ref errorStr);
                            break;
                        //自动选择一般tee风管
                        case ConnectDuctStyle.T斜ShapeTee:
                        case ConnectDuctStyle.Y型TeeY:

                            flag = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.TeeFConn, ref selectedDucts, ref selectingPoints, ref errorStr);
                            break;
                        //自动选择x形tee风管
                        case ConnectDuctStyle.X型TeeX:
                            flag = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.TeeXConn, ref selectedDucts, ref selectingPoints, ref errorStr);
                            break;
                        //自动select Y类风管
                        case ConnectDuctStyle.等角TeeF:
                        case ConnectDuctStyle.一般TeeF:
                            flag = SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.TeeYConn, ref selectedDucts, ref selectingPoints, ref errorStr);
                            break;
                        default:
                            break;
                    }
                    //赋值
                    if (flag)
                    {
                        // The lists are replaced wholesale only on success; on failure the earlier
                        // contents stay untouched.
                        SelectedDucts = selectedDucts.ToList();
                        SelectedPoints = selectingPoints.ToList();
                    }
                    //反馈自动不成功
                    else
                    {
                        ErrorString = errorStr;
                        return flag;
                    }
                }
            }
            //偏置三通支管不能小于干管
            if (fittingStyle == ConnectDuctStyle.T固定角ShapeTee ||
               fittingStyle == ConnectDuctStyle.等径正斜三通短弯TeeSlanting ||
               fittingStyle == ConnectDuctStyle.等径斜ShapeTee)
            {
                // Only the first two selected ducts are compared, using the dimension
                // GetDuctWidthOrHeight(0) returns for each.
                HYPiping<Duct> d1 = new HYPiping<Duct>(SelectedDucts[0]);
                HYPiping<Duct> d2 = new HYPiping<Duct>(SelectedDucts[1]);
                //支管不能大于干管
                double w1 = d1.GetDuctWidthOrHeight(0);
                double w2 = d2.GetDuctWidthOrHeight(0);
                // Dimensions are in Revit feet, so 1.0 / 304.8 is a 1 mm tolerance. Example: with
                // w2 at 500 mm, w1 = 499.5 mm passes (not below 499 mm), while 498 mm fails.
                if (w1 < w2 - 1.0 / 304.8)
                {
                    ErrorString = "偏心Y型三通的支管宽或高不能小于主管宽或高";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 是否存在相同的风管链接
        /// </summary>
        private bool JudgeSameLineLink(Duct aDuct, Duct bDuct)
        {
            // Projects aDuct's start connector onto the line through bDuct's connectors. It then
            // measures from that projection to a point with aDuct's X and Y and the projection's
            // Z, so only horizontal offset counts; under 3 mm (3.0 / 304.8 ft) is treated as the
            // same line.
            bool flag = false;
            HYPiping<Duct> aPipe = new HYPiping<Duct>(aDuct);
            HYPiping<Duct> bPipe = new HYPiping<Duct>(bDuct);
            //原始风管
            HYLine bLine = new HYLine(bPipe.StartConnector.Origin, bPipe.EndConnector.Origin);
            // Unbounding lets the projection fall beyond bDuct's ends, so a riser standing past
            // the end of the main duct can still be matched.
            bLine.MakeUnBound();
            XYZ aOrg = bLine.GetProject(aPipe.StartConnector.Origin);
            XYZ tempOrg = new XYZ(aPipe.StartConnector.Origin.X, aPipe.StartConnector.Origin.Y, aOrg.Z);
            // Example: a riser start 2 mm off the main duct's axis in plan returns true; at 5 mm
            // it returns false.
            if (tempOrg.DistanceTo(aOrg) < 3.0 / 304.8)
            {
                flag = true;
            }
            return flag;
        }
        /// <summary>
        /// 连接构件
        /// </summary>
        public override bool Connect(out FamilyInstance fi)
        {
            // Stays false unless a branch below sets it, so any path that only sets ErrorString
            // reports failure.
            bool flagReturn = false;
            fi = null;
            if (SelectedDucts.Count < 1)
            {
                ErrorString = "缺少所需类型三根风管！";
                return flagReturn;
            }
            //对象实例化
            HYDuctConnect ductConnect = new HYDuctConnect();
            ConnectDuctManage ductConnMan = new ConnectDuctManage();
            //检查风管的类型
            if (!ductConnMan.BeSameShapeDucts(SelectedDucts))
            {
                ErrorString = "风管品类不同";
                return flagReturn;
            }
            //判断风管形状
            int ductShape = ductConnMan.GetDuctShape(SelectedDucts[0]);
            FamilySymbol fs = null;
            string errorString = string.Empty;
            string teeFittingName = "";
            // When ConnForm.Flag is set, fittingStyle is ignored and the fitting comes from the
            // duct type's routing preferences instead.
            if (ConnForm.Flag == true)
            {
                MEPCurveType ductType = SelectedDucts[0].DuctType;
                RoutingPreferenceRuleGroupType rType = RoutingPreferenceRuleGroupType.Junctions;
                RoutingPreferenceManager routM = ductType.RoutingPreferenceManager;
                if (routM.GetNumberOfRules(rType) > 0)
                {
                    // Only the first Junctions rule (index 0) is used; its MEPPartId is resolved
                    // to a FamilySymbol, and a missing or non-symbol element leaves fs null.
                    RoutingPreferenceRule rule = routM.GetRule(rType, 0);
                    ElementId id = rule.MEPPartId;
                    fs = UIDoc.Document.GetElementById(id) as FamilySymbol;
                }

                //如果没有获取管件类型，返回0
                if (fs == null)
                {
                    ErrorString = "未找到可用申铝风管异径弯头！";
                    return flagReturn;
                }
                // This path returns true without using a result from NewTeeFittingY, leaves fi
                // null, and never reaches the parameter assignment below.
                ductConnect.NewTeeFittingY(SelectedDucts, SelectedPoints, fs);
                return true;
            }
            else
            {
                //检查风管为圆形风管
                if (fittingStyle == ConnectDuctStyle.等径斜ShapeTee ||
                    fittingStyle == ConnectDuctStyle.Y型TeeY ||
                    fittingStyle == ConnectDuctStyle.T斜ShapeTee ||
                    fittingStyle == ConnectDuctStyle.等角TeeF ||
                    fittingStyle == ConnectDuctStyle.T固定角ShapeTee ||
                    fittingStyle == ConnectDuctStyle.等径正斜三通短弯TeeSlanting)
                {
                    // Shape rules are checked again here because automatically selected ducts
                    // never passed the shape checks in SelectDucts.
                    if (ductShape != 1)
                    {
                        ErrorString = "仅支持圆形风管到三通";
                        return flagReturn;
                    }
                }
                //对于矩形三通，检查矩形风管
                if (fittingStyle == ConnectDuctStyle.等角斜ShapeTee ||
                    fittingStyle == ConnectDuctStyle.X型TeeX ||
                    fittingStyle == ConnectDuctStyle.一般TeeF)
                {
                    if (ductShape != 0)
                    {
                        ErrorString = "仅支持圆形风管到三通";
                        return flagReturn;
                    }
                }

                //<1>判断生成三通的类型
                teeFittingName = ductConnMan.GetFittingName(fittingStyle);
                switch (fittingStyle)
                {
                    case ConnectDuctStyle.T斜ShapeTee:
                    case ConnectDuctStyle.T固定角ShapeTee:
                    case ConnectDuctStyle.等径正斜三通短弯TeeSlanting:
                    case ConnectDuctStyle.等径斜ShapeTee:
                    case ConnectDuctStyle.Y型TeeY:
                        // If the factory returns null, nothing is created: flagReturn stays false
                        // and ErrorString keeps its previous value.
                        ConnAlignment connAlign = ConnAlignmentFactory.GetConnAlignment(fittingStyle, UIDoc.Document);
                        if (connAlign != null)
                        {
                            //如果是立管
                            if (HYRevitTools.IsRiserDuct(SelectedDucts[2]))
                            {
                                //判断是否在同一个管道中
                                if (JudgeSameLineLink(SelectedDucts[2], SelectedDucts[0]))
                                {
                                    fi = ductConnect.NewTeeFittingHT(SelectedDucts, SelectedPoints, "RE矩形斜三通-T形", ref errorString, true);
                                    ErrorString = errorString;
                                    flagReturn = fi != null;
                                }
                                else
                                {
                                    ErrorString = "立管与主管不在同一直线上，无法生成三通！";
                                }
                            }
                            else
                            {
                                // Non-riser cases go through the alignment helper, which both
                                // creates the fitting through fi and reports its own error text.
                                flagReturn = connAlign.connectAlignment(SelectedDucts, SelectedPoints, out fi);
                                ErrorString = connAlign.ErrorString;
                            }
                        }
                        break;
                    case ConnectDuctStyle.等角斜ShapeTee:
                    case ConnectDuctStyle.X型TeeX:
                        ConnAlignment connAlignment = ConnAlignmentFactory.GetConnAlignment(fittingStyle, UIDoc.Document);
                        if (connAlignment != null)
                        {
                            //如果是立管
                            if (HYRevitTools.IsRiserDuct(SelectedDucts[2]))
                            {
                                //直接生成三通
                                fi = ductConnect.NewTeeFittingHT(SelectedDucts, SelectedPoints, teeFittingName, ref errorString, false);
                                ErrorString = errorString;
                                flagReturn = fi != null;
                            }
                            else
                            {
                                flagReturn = connAlignment.connectAlignment(SelectedDucts, SelectedPoints, out fi);
                                ErrorString = connAlignment.ErrorString;
                            }
                        }
                        break;
                    case ConnectDuctStyle.等角TeeF:
                    case ConnectDuctStyle.一般TeeF:
                        // Success here is judged by empty error text rather than by fi being
                        // non-null.
                        fi = ductConnect.NewCommonTeeFittingY(SelectedDucts, SelectedPoints, teeFittingName, ref errorString);
                        ; ErrorString = errorString;
                        if (String.IsNullOrEmpty(ErrorString))
                        {
                            flagReturn = true;
                        }
                        break;
                    default: break;
                }

                //检查是否返回成功
                if (!String.IsNullOrEmpty(ErrorString))
                {
                    return flagReturn;
                }

                //如果fi不为空，再对管件的属性赋值
                if (fi != null)
                {
                    //从计算书中获取为赋值的参数
                    if (_listConnParam.Count == 0)
                    {
                        HVACUserSetting set = new HVACUserSetting();
                        string[] texts;
                        // The length of the settings array each style returns determines how many
                        // entries are appended, and that count picks the assignment branch below.
                        switch (fittingStyle)
                        {
                            //get等径斜三通配置参数
                            case ConnectDuctStyle.T固定角ShapeTee:
                                texts = set.GetRoundAngleTeeFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "20";
                                _listConnParam.AddRange(texts);
                                break;
                            //get Y型三通配置参数
                            case ConnectDuctStyle.Y型TeeY:
                                texts = set.GetYShapeTeeFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "20";
                                _listConnParam.AddRange(texts);
                                break;
                            //get一般三通配置参数
                            case ConnectDuctStyle.等角TeeF:
                                texts = set.GetCommonTeeFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "20";
                                _listConnParam.AddRange(texts);
                                break;
                            //get斜向三通配置参数
                            case ConnectDuctStyle.T斜ShapeTee:
                                texts = set.GetTShapeTeeFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "0";
                                if (texts[1] == null || texts[1] == "") texts[1] = "0";
                                _listConnParam.AddRange(texts);
                                break;
                            //get等径正斜三通带偏裤配置参数
                            case ConnectDuctStyle.等径正斜三通短弯TeeSlanting:
                                texts = set.GetRightAngleTeeFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "0";
                                if (texts[1] == null || texts[1] == "") texts[1] = "0";
                                if (texts[2] == null || texts[2] == "") texts[2] = "0";
                                _listConnParam.AddRange(texts);
                                break;
                            //get等径斜三通配置参数
                            case ConnectDuctStyle.等径斜ShapeTee:
                                texts = set.GetIntubationTeeFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "0";
                                if (texts[1] == null || texts[1] == "") texts[1] = "0";
                                if (texts[2] == null || texts[2] == "") texts[2] = "0";
                                _listConnParam.AddRange(texts);
                                break;
                            //get 等径正斜圆三通的属性
                            case ConnectDuctStyle.等角斜ShapeTee:
                                texts = set.GetRightAngleTeeRoundFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "0";
                                if (texts[1] == null || texts[1] == "") texts[1] = "0";
                                if (texts[2] == null || texts[2] == "") texts[2] = "0";
                                _listConnParam.AddRange(texts);
                                break;
                            //get 斜接同心三通的属性
                            case ConnectDuctStyle.X型TeeX:
                                texts = set.GetSlantingTeeRoundFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "0";
                                if (texts[1] == null || texts[1] == "") texts[1] = "0";
                                if (texts[2] == null || texts[2] == "") texts[2] = "0";
                                _listConnParam.AddRange(texts);
                                break;
                            //get 等角三通（圆形）的属性
                            case ConnectDuctStyle.一般TeeF:
                                texts = set.GetCommonTeeRoundFittingText();
                                if (texts[0] == null || texts[0] == "") texts[0] = "20";
                                _listConnParam.AddRange(texts);
                                break;
                            default: break;
                        }
                    }

                    //对三通的弯头分支长度赋值
                    if (_listConnParam.Count == 1)
                    {
                        Parameter paramL = fi.GetParameter("附加分支长度");
                        if (paramL != null)
                        {
                            paramL.Set(Convert.ToDouble(_listConnParam[0]) / 304.8);
                        }
                    }
                    //对斜向三通的参数赋值
                    else if (_listConnParam.Count == 3)
                    {
                        //对于圆形风管的赋值
                        if (ductShape == 1)
                        {
                            Parameter paramL1 = fi.GetParameter("斜三通附加长度1");
                            // Each parameter is set only if the family defines it, so families
                            // lacking a name are skipped without error.
                            if (paramL1 != null) paramL1.Set(Convert.ToDouble(_listConnParam[0]) / 304.8);
                            Parameter paramL2 = fi.GetParameter("斜三通附加长度2");
                            if (paramL2 != null) paramL2.Set(Convert.ToDouble(_listConnParam[1]) / 304.8);
                            Parameter paramL3 = fi.GetParameter("斜三通附加长度3");
                            if (paramL3 != null) paramL3.Set(Convert.ToDouble(_listConnParam[2]) / 304.8);
                        }
                        else if (ductShape == 0)
                        {
                            Parameter paramL1 = fi.GetParameter("主管附加长度");
                            if (paramL1 != null) paramL1.Set(Convert.ToDouble(_listConnParam[0]) / 304.8);
                            Parameter paramL2 = fi.GetParameter("支管附加长度");
                            if (paramL2 != null) paramL2.Set(Convert.ToDouble(_listConnParam[1]) / 304.8);
                            Parameter paramLP = fi.GetParameter("P长度");
                            if (paramLP != null) paramLP.Set(Convert.ToDouble(_listConnParam[2]) / 304.8);
                        }
                    }//对斜接同心圆的赋值
                    else if (_listConnParam.Count == 2)
                    {
                        if (ductShape == 1)
                        {
                            Parameter paramL1 = fi.GetParameter("斜三通附加长度1");
                            if (paramL1 != null) paramL1.Set(Convert.ToDouble(_listConnParam[0]) / 304.8);
                            Parameter paramL2 = fi.GetParameter("斜三通附加长度2");
                            if (paramL2 != null) paramL2.Set(Convert.ToDouble(_listConnParam[1]) / 304.8);
                            Parameter paramL3 = fi.GetParameter("斜三通附加长度3");
                            if (paramL3 != null) paramL3.Set(Convert.ToDouble(_listConnParam[1]) / 304.8);
                        }
                    }
                }
            }
            // Reached by the style path with no error text; the result reflects whichever creation
            // branch ran.
            return flagReturn;
        }
        #endregion
    }
}
