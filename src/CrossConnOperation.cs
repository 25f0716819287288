/*
 * Builds a four-way duct fitting between selected Revit ducts as a two-step ConnOperation:
 * SelectDucts fills the inherited SelectedDucts and SelectedPoints lists, then Connect reads them.
 * Selection works in one of two ways. It either prompts for four duct faces one by one and checks
 * their shapes against fittingStyle, or it hands the whole pick to SelectDuctsMethod and takes the
 * split ducts and points it returns. Connect either builds the fitting from the first duct type's
 * routing preference when ConnForm.Flag is set, or aligns a named fitting family through
 * ConnAlignmentFactory. When an aligned fitting comes back, its size parameters are written from
 * millimetre strings in the caller's list, or from HVACUserSetting defaults when that list is
 * empty.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DataModel;
using WelviVio.DataModel;
using WelviVio.Revit;
using HYDuctConnectPro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviVio.HVAC
{
    /// <summary>
    /// Carries the selection mode and the size strings from construction through SelectDucts to
    /// Connect. The duct and point lists, fittingStyle, ErrorString, UIDoc and SelectDuctsMethod it
    /// uses are inherited.
    /// </summary>
    public class CrossConnOperation : ConnOperation
    {
        /// <summary>
        /// True means the user picks each duct end face in turn; false lets SelectDuctsMethod drive
        /// the whole selection.
        /// </summary>
        private bool IsConnPointSel;
        /// <summary>
        /// Size strings in millimetres, one per fitting parameter. Connect picks which parameters
        /// to set by the list's count, and appends setting defaults when the list is empty.
        /// </summary>
        private List<string> textBoxValue;


        public CrossConnOperation(UIDocument uiDoc, 
            bool connPointSel, 
            List<string> listConnParam) : base(uiDoc)
        {
            this.textBoxValue = new List<string>();
            this.IsConnPointSel = connPointSel;
            // The field becomes listConnParam itself rather than a copy, so defaults appended in
            // Connect also show up in the caller's list; the empty list made above is replaced.
            this.textBoxValue = listConnParam;


        }


        /// <summary>
        /// Returns true when ducts and points are ready for Connect; on false, ErrorString holds
        /// the reason. In pick mode each pick appends to the inherited lists, so list order is pick
        /// order.
        /// </summary>
        public override bool SelectDucts()
        {


            if (this.IsConnPointSel)
            {
                ISelectionFilter SelFilter = new DuctFilter();
                // Each pick stores the duct and the exact point clicked on it, so
                // SelectedPoints[i] always pairs with SelectedDucts[i].
                Reference ductRef1 = this.UIDoc.Selection.PickObject(ObjectType.Element, SelFilter, "请选择第一根风管端面");
                SelectedDucts.Add(UIDoc.Document.GetElement(ductRef1) as Duct);
                SelectedPoints.Add(ductRef1.GlobalPoint);
                // Only the first duct's shape is compared with fittingStyle further down.
                int shape = new ConnectDuctManage().GetDuctShape(SelectedDucts[0]);
                if (SelectedDucts.Count < 1)
                {
                    this.ErrorString = "连接失败，不存在静压风管";
                    return false;
                }

                Document doc = UIDoc.Document;
                Selection sel = UIDoc.Selection;
                Reference ductRef2 = sel.PickObject(ObjectType.Element, SelFilter, "请选择第二根风管端面");

                SelectedDucts.Add(doc.GetElement(ductRef2) as Duct);
                SelectedPoints.Add(ductRef2.GlobalPoint);

                // Both branches pick two more ducts in the same order. Only the prompts differ:
                // for 异形四通 the third and fourth picks are asked for as branch ducts.
                if (fittingStyle != ConnectDuctStyle.异形四通)
                {
                    Reference ductRef3 = sel.PickObject(ObjectType.Element, SelFilter, "请选择第三根风管端面");
                    SelectedDucts.Add(doc.GetElement(ductRef3) as Duct);
                    SelectedPoints.Add(ductRef3.GlobalPoint);
                    Reference ductRef4 = sel.PickObject(ObjectType.Element, SelFilter, "请选择第四根风管端面");
                    SelectedDucts.Add(doc.GetElement(ductRef4) as Duct);
                    SelectedPoints.Add(ductRef4.GlobalPoint);
                }
                else
                {
                    Reference ductRef3 = sel.PickObject(ObjectType.Element, SelFilter, "请选择作为支管的第三根风管端面");
                    SelectedDucts.Add(doc.GetElement(ductRef3) as Duct);
                    SelectedPoints.Add(ductRef3.GlobalPoint);
                    Reference ductRef4 = sel.PickObject(ObjectType.Element, SelFilter, "请选择作为支管的第四根风管端面");
                    SelectedDucts.Add(doc.GetElement(ductRef4) as Duct);
                    SelectedPoints.Add(ductRef4.GlobalPoint);
                }

                //保证选择的风管是同形的
                if (!this.CheckDuctShape(SelectedDucts))
                {
                    this.ErrorString = "选择该类型四通风管是不同形态的风管！";
                    return false;
                }

                //判断选择的风管和下拉框选择的类型是否一样
                if (this.fittingStyle == ConnectDuctStyle.圆交圆四通 ||
                    this.fittingStyle == ConnectDuctStyle.直交圆四通 ||
                    this.fittingStyle == ConnectDuctStyle.插接四通)
                {
                    // 圆交圆四通, 直交圆四通 and 插接四通 need shape 1, and the other three cross styles need
                    // shape 0. Connect repeats this test because the other selection mode does not
                    // run it.
                    if (shape != 1)
                    {
                        this.ErrorString = "选择风管形状错误";
                        return false;
                    }

                }

                if (this.fittingStyle == ConnectDuctStyle.斜交四通 ||
                   this.fittingStyle == ConnectDuctStyle.直交四通 ||
                   this.fittingStyle == ConnectDuctStyle.异形四通)
                {
                    if (shape != 0)
                    {
                        this.ErrorString = "选择风管形状错误";
                        return false;
                    }

                }

                //第一，第二个风管为主管，后两个为分叉管
                var ducts = SelectedDucts.Where((o, s) => SelectedDucts.FindIndex(o2 => o2.Id == o.Id) == s).ToList();
                IList<Duct> splitDucts = null;
                IList<XYZ> splitPoints = null;
                // The list built on the line above keeps only the first occurrence of each element
                // Id, so picks A, B, A, C pass A, B, C. Only the returned string decides here,
                // with null or empty meaning success. SelectedDucts and SelectedPoints keep all
                // four picks for Connect.
                string Error = this.SelectDuctsMethod.ConnDuctsSelecting(ref splitDucts, ref splitPoints, ducts);
                if (!string.IsNullOrEmpty(Error))
                {
                    this.ErrorString = Error;
                    return false;
                }
                


                return true;

            }

            else
            {
                bool result = false;
                // Without a SelectDuctsMethod, result stays false and ErrorString is left
                // unchanged.
                if (this.SelectDuctsMethod != null)
                {
                    string Error = "";
                    IList<Duct> splitDucts = null; ;
                    IList<XYZ> splitPoints = null;
                    // Styles outside these six, such as the 三通 values, match no case. result then
                    // stays false and ErrorString is set to the empty Error.
                    switch (this.fittingStyle)
                    {
                        case ConnectDuctStyle.圆交圆四通:
                        case ConnectDuctStyle.直交圆四通:
                        case ConnectDuctStyle.插接四通:
                        case ConnectDuctStyle.直交四通:
                        case ConnectDuctStyle.斜交四通:
                            // Five styles share CrossConn; only 异形四通 uses CrossXConn.
                            result = this.SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.CrossConn,
                                                                ref splitDucts,
                                                                ref splitPoints,
                                                                ref Error);
                            break;
                        case ConnectDuctStyle.异形四通:
                            result = this.SelectDuctsMethod.ConnDuctsSelecting(ConnDuctSelectType.CrossXConn,
                                                            ref splitDucts,
                                                            ref splitPoints,
                                                            ref Error);
                            break;
                       

                    }

                    if (result)
                    {
                        // On success, the returned ducts and points replace both lists wholesale.
                        SelectedDucts = splitDucts.ToList();
                        SelectedPoints = splitPoints.ToList();
                    }
                    else
                    {
                        this.ErrorString = Error;
                    }

                }

                return result;
            }

        }
        /// <summary>
        /// Places the fitting for SelectedDucts and SelectedPoints. fi receives an instance only on
        /// the alignment path and stays null when ConnForm.Flag is set.
        /// </summary>
        public override bool Connect(out Autodesk.Revit.DB.FamilyInstance fi)
        {
            bool result = false;
            fi = null;
            // Fewer than two ducts means selection did not run or failed; the message reports zero
            // whatever the actual count.
            if (this.SelectedDucts.Count < 2)
            {
                this.ErrorString = "选中了0个对象";
                return result;
            }

            HYDuctConnect ductConnect = new HYDuctConnect();



            ConnectDuctManage connectDuctManage = new ConnectDuctManage();
            // Every selected duct must share one shape before either placement path runs.
            if (!connectDuctManage.BeSameShapeDucts(this.SelectedDucts))
            {
                this.ErrorString = "两根风管形状不同";
                return result;

            }


            // This shape, taken from the first duct, drives the style test and also decides which
            // parameter names receive the sizes at the end.
            int shape = connectDuctManage.GetDuctShape(SelectedDucts[0]);
            FamilySymbol symbol = null;
            string fittingName = "";
            if (ConnForm.Flag == true)
            {
                // The family comes from the first Crosses rule (index 0) in the first duct's
                // routing preferences. That makes the type's preferred cross fitting the source
                // here, not the chosen style. A type without a Crosses rule leaves symbol null.
                if (SelectedDucts[0].DuctType.RoutingPreferenceManager.GetNumberOfRules(RoutingPreferenceRuleGroupType.Crosses) > 0)
                    symbol = WelviVio.Revit.RevitDocumentExtension.GetElementById(this.UIDoc.Document, SelectedDucts[0].DuctType.RoutingPreferenceManager.GetRule(RoutingPreferenceRuleGroupType.Crosses, 0).MEPPartId) as Autodesk.Revit.DB.FamilySymbol;
                if (symbol == null)
                {
                    this.ErrorString = "一管多用风管类型未载入！";
                    return result;
                }
                // NewCrossFitting's return value is not kept, so fi stays null here. The empty
                // fittingName makes result true further down.
                ductConnect.NewCrossFitting(SelectedDucts, SelectedPoints, symbol);
                fittingName = "";
            }
            else
            {
                // Repeats the style-to-shape test from SelectDucts, which the SelectDuctsMethod
                // selection mode skips.
                if (fittingStyle == ConnectDuctStyle.圆交圆四通 ||
                    fittingStyle == ConnectDuctStyle.直交圆四通 ||
                    fittingStyle == ConnectDuctStyle.插接四通)
                {
                    if (shape != 1)
                    {
                        this.ErrorString = "该风管连接类型与选择的风管不符";
                        return result;
                    }

                }

                if (fittingStyle == ConnectDuctStyle.直交四通 ||
                    fittingStyle == ConnectDuctStyle.斜交四通 ||
                    fittingStyle == ConnectDuctStyle.异形四通)
                {
                    if (shape != 0)
                    {
                        this.ErrorString = "该风管连接类型与选择的风管不符";
                        return result;
                    }

                }



                fittingName = connectDuctManage.GetFittingName(this.fittingStyle);//获取族类型的名称
                // A null alignment for this style leaves fi null and keeps any earlier
                // ErrorString.
                ConnAlignment connAlignment = ConnAlignmentFactory.GetConnAlignment(fittingStyle, UIDoc.Document);
                if (connAlignment != null)
                {
                    result = connAlignment.connectAlignment(SelectedDucts, SelectedPoints, out fi);
                    // ErrorString is copied even when connectAlignment succeeds.
                    this.ErrorString = connAlignment.ErrorString;

                }


            }


            // result is forced to true whenever fittingName is empty, whatever connectAlignment
            // returned; that includes every Flag path. With a non-empty name, true needs a placed
            // fi.
            if ((fi != null && fittingName != "") || fittingName == "")
            {
                result = true;
                // Regenerate runs only in these success cases and comes before the size parameters
                // are written below.
                UIDoc.Document.Regenerate();
            }



            // Sizing needs fi, so it happens only on the alignment path.
            if (fi != null)
            {
                // An empty list is filled from HVACUserSetting for the current style; a
                // caller-supplied list is used as given.
                if (textBoxValue.Count == 0)
                {
                    HVACUserSetting setting = new HVACUserSetting();
                    switch (fittingStyle)
                    {
                        // The two 三通 styles add nothing, so the list stays empty and no size is
                        // set.
                        case ConnectDuctStyle.直交三通:
                        case ConnectDuctStyle.插接三通:
                            break;
                        case ConnectDuctStyle.圆交圆四通:
                            string[] roundAngleCrossTexts = setting.GetRoundAngleCrossFittingText();
                            // Only the first entry gets a fallback. The length of the returned
                            // array becomes the count that chooses a branch below.
                            if (roundAngleCrossTexts[0] == null || roundAngleCrossTexts[0] == "") roundAngleCrossTexts[0] = "0.5";
                            textBoxValue.AddRange(roundAngleCrossTexts);
                            break;
                        case ConnectDuctStyle.直交圆四通:
                            string[] rightAngleCrossTexts = setting.GetRightAngleCrossFittingText();
                            if (rightAngleCrossTexts[0] == null || rightAngleCrossTexts[0] == "") rightAngleCrossTexts[0] = "0.6";
                            if (rightAngleCrossTexts[1] == null || rightAngleCrossTexts[1] == "") rightAngleCrossTexts[1] = "0.6";
                            if (rightAngleCrossTexts[2] == null || rightAngleCrossTexts[2] == "") rightAngleCrossTexts[2] = "0.6";

                            // Null or empty entries among the first three were replaced with 0.6
                            // before the whole array is appended.
                            textBoxValue.AddRange(rightAngleCrossTexts);
                            break;
                        case ConnectDuctStyle.插接四通:
                            string[] intubationCrossTexts = setting.GetIntubationCrossFittingText();
                            if (intubationCrossTexts[0] == null || intubationCrossTexts[0] == "") intubationCrossTexts[0] = "0.6";
                            if (intubationCrossTexts[1] == null || intubationCrossTexts[1] == "") intubationCrossTexts[1] = "0.6";
                            if (intubationCrossTexts[2] == null || intubationCrossTexts[2] == "") intubationCrossTexts[2] = "0.6";
                            textBoxValue.AddRange(intubationCrossTexts);
                            break;
                        case ConnectDuctStyle.直交四通:
                            string[] intubationCrossRoundTexts = setting.GetIntubationCrossRoundFittingText();
                            // Each of the four entries falls back to setting._DefaultFrom when
                            // null or empty. 斜交四通 and 异形四通 below do the same with their own
                            // setting arrays.
                            if (intubationCrossRoundTexts[0] == null || intubationCrossRoundTexts[0] == "") intubationCrossRoundTexts[0] = setting._DefaultFrom; ;
                            if (intubationCrossRoundTexts[1] == null || intubationCrossRoundTexts[1] == "") intubationCrossRoundTexts[1] = setting._DefaultFrom; ;
                            if (intubationCrossRoundTexts[2] == null || intubationCrossRoundTexts[2] == "") intubationCrossRoundTexts[2] = setting._DefaultFrom; ;
                            if (intubationCrossRoundTexts[3] == null || intubationCrossRoundTexts[3] == "") intubationCrossRoundTexts[3] = setting._DefaultFrom; ;
                            textBoxValue.AddRange(intubationCrossRoundTexts);
                            break;
                        case ConnectDuctStyle.斜交四通:
                            string[] roundAngleCrossRoundTexts = setting.GetRoundAngleCorssRoundFittingText();
                            if (roundAngleCrossRoundTexts[0] == null || roundAngleCrossRoundTexts[0] == "") roundAngleCrossRoundTexts[0] = setting._DefaultFrom;
                            if (roundAngleCrossRoundTexts[1] == null || roundAngleCrossRoundTexts[1] == "") roundAngleCrossRoundTexts[1] = setting._DefaultFrom;
                            if (roundAngleCrossRoundTexts[2] == null || roundAngleCrossRoundTexts[2] == "") roundAngleCrossRoundTexts[2] = setting._DefaultFrom;
                            if (roundAngleCrossRoundTexts[3] == null || roundAngleCrossRoundTexts[3] == "") roundAngleCrossRoundTexts[3] = setting._DefaultFrom;
                            textBoxValue.AddRange(roundAngleCrossRoundTexts);
                            break;
                        case ConnectDuctStyle.异形四通:
                            string[] slantingCrossRoundTexts = setting.GetSlantingCrossRoundFittingText();
                            if (slantingCrossRoundTexts[0] == null || slantingCrossRoundTexts[0] == "") slantingCrossRoundTexts[0] = setting._DefaultFrom;
                            if (slantingCrossRoundTexts[1] == null || slantingCrossRoundTexts[1] == "") slantingCrossRoundTexts[1] = setting._DefaultFrom;
                            if (slantingCrossRoundTexts[2] == null || slantingCrossRoundTexts[2] == "") slantingCrossRoundTexts[2] = setting._DefaultFrom;
                            if (slantingCrossRoundTexts[3] == null || slantingCrossRoundTexts[3] == "") slantingCrossRoundTexts[3] = setting._DefaultFrom;
                            textBoxValue.AddRange(slantingCrossRoundTexts);
                            break;
                        default:
                            break;

                    }
                }



                // A single value sets 直径, in millimetres like the values below.
                if (textBoxValue.Count == 1)
                {
                    //圆交圆
                    Parameter pfi = fi.GetParameter("直径");
                    // Revit stores lengths in feet, so millimetres are divided by 304.8: "600"
                    // becomes 600 / 304.8 ≈ 1.969. A count of one sets 直径 for either shape, and a
                    // null parameter is skipped.
                    if (pfi != null) pfi.Set(Convert.ToDouble(textBoxValue[0]) / 304.8);
                }
                else if (textBoxValue.Count == 4)
                {
                    //四段
                    if (shape == 1)
                    {
                        // With four values and shape 1, the entries go in order to 主管直径1, 主管直径2,
                        // 支管直径 and 支管直径2.
                        Parameter pfi = fi.GetParameter("主管直径1");
                        if (pfi != null) pfi.Set(Convert.ToDouble(textBoxValue[0]) / 304.8);


                        Parameter pfi2 = fi.GetParameter("主管直径2");
                        if (pfi2 != null) pfi2.Set(Convert.ToDouble(textBoxValue[1]) / 304.8);

                        Parameter pfi3 = fi.GetParameter("支管直径");
                        if (pfi3 != null) pfi3.Set(Convert.ToDouble(textBoxValue[2]) / 304.8);

                        Parameter pfi4 = fi.GetParameter("支管直径2");
                        if (pfi4 != null) pfi4.Set(Convert.ToDouble(textBoxValue[3]) / 304.8);
                    }
                    else if (shape == 0)
                    {
                        // With shape 0, the same four positions feed 主管宽度1, 主管高度1, 支管宽度 and 支管高度.
                        Parameter pfi = fi.GetParameter("主管宽度1");
                        if (pfi != null) pfi.Set(Convert.ToDouble(textBoxValue[0]) / 304.8);


                        Parameter pfi2 = fi.GetParameter("主管高度1");
                        if (pfi2 != null) pfi2.Set(Convert.ToDouble(textBoxValue[1]) / 304.8);

                        Parameter pfi3 = fi.GetParameter("支管宽度");
                        if (pfi3 != null) pfi3.Set(Convert.ToDouble(textBoxValue[2]) / 304.8);

                        Parameter pfi4 = fi.GetParameter("支管高度");
                        if (pfi4 != null) pfi4.Set(Convert.ToDouble(textBoxValue[3]) / 304.8);
                    }


                }
                else if (textBoxValue.Count == 3)
                {
                    // Three values apply only to shape 1. Shape 0 with three values, and counts of
                    // 2 or above 4, set no parameter.
                    if (shape == 1)
                    {
                        //三段
                        Parameter pfi = fi.GetParameter("主管直径1");
                        if (pfi != null) pfi.Set(Convert.ToDouble(textBoxValue[0]) / 304.8);


                        Parameter pfi2 = fi.GetParameter("主管直径2");
                        if (pfi2 != null) pfi2.Set(Convert.ToDouble(textBoxValue[1]) / 304.8);

                        Parameter pfi3 = fi.GetParameter("支管直径");
                        if (pfi3 != null) pfi3.Set(Convert.ToDouble(textBoxValue[2]) / 304.8);

                        Parameter pfi4 = fi.GetParameter("支管直径2");
                        // The third value fills both 支管直径 and 支管直径2, so ["500", "500", "300"]
                        // gives each branch 300 mm.
                        if (pfi4 != null) pfi4.Set(Convert.ToDouble(textBoxValue[2]) / 304.8);
                    }


                }
            }

            // The returned value reflects placement only; parameter writes do not change it.
            return result;


        }
    }
}
