/*
 * Base class for a duct-connection command that subclasses specialise by overriding its virtual
 * hooks. Execute runs them in a fixed order: it reads the fitting style from the form, calls
 * SelectDucts, and only if that succeeds calls GetRuleList and then Connect; SetRuleList runs only
 * after a successful Connect. In this class the hooks do nothing or return false, so Execute here
 * always returns false with a null fitting. Shared state lives in the selected-duct and
 * selected-point lists, the rule list and the current fitting style. Helper checks compare duct
 * sizes and shapes, and SetUserInfo stores the parameters entered for each fitting style.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Revit;
using WelviVio.DataModel;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管连接操作数据类
    /// </summary>
    public class ConnOperation
    {
        /// <summary>
        /// UI文档
        /// </summary>
        private UIDocument uiDocument;

        /// <summary>
        /// 风管连接窗体
        /// </summary>
        private ConnDuctFrom ductConnForm;

        /// <summary>
        /// 所选风管
        /// </summary>
        private List<Duct> selectedDucts;

        /// <summary>
        /// 所选点
        /// </summary>
        private List<XYZ> selectedPoints;

        /// <summary>
        /// 错误信息
        /// </summary>
        private string errorString;

        /// <summary>
        /// 创建路由首选项规则集合
        /// </summary>
        public IList<RoutingPreferenceRule> RuleList;

        /// <summary>
        /// 生成管件类型
        /// </summary>
        public ConnectDuctStyle fittingStyle;

        /// <summary>
        /// 选择风管方式
        /// </summary>
        public SelectConnDucts SelectDuctsMethod;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorString
        {
            get { return errorString; }
            set { errorString = value; }
        }

        /// <summary>
        /// UI文档
        /// </summary>
        public UIDocument UIDoc
        {
            get { return uiDocument; }
            set { uiDocument = value; }
        }

        /// <summary>
        /// 风管连接窗体
        /// </summary>
        public ConnDuctFrom ConnForm
        {
            get { return ductConnForm; }
            set { ductConnForm = value; }
        }

        /// <summary>
        /// 所选风管
        /// </summary>
        public List<Duct> SelectedDucts
        {
            get { return selectedDucts; }
            set { selectedDucts = value; }
        }

        /// <summary>
        /// 所选点
        /// </summary>
        public List<XYZ> SelectedPoints
        {
            get { return selectedPoints; }
            set { selectedPoints = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public ConnOperation(UIDocument uiDoc)
        {
            // This default only lasts until Execute runs, because Execute replaces it with the
            // style chosen on ConnForm.
            fittingStyle = ConnectDuctStyle.靴形变径管;
            UIDoc = uiDoc;
            // The selection helper is built from the same UIDocument that is stored in UIDoc.
            SelectDuctsMethod = new SelectConnDucts(uiDoc);
            // Both lists start empty rather than null, so overrides can add to them without a null
            // check.
            SelectedDucts = new List<Duct>();
            SelectedPoints = new List<XYZ>();
        }

        /// <summary>
        /// 执行连接
        /// </summary>
        public virtual bool Execute(out FamilyInstance fi)
        {
            bool isSuccess = false;
            // An out parameter must be assigned on every path, so the fitting starts as null and
            // stays null unless Connect supplies one.
            fi = null;
            // ConnForm must be assigned before Execute is called, or this line throws a
            // NullReferenceException. The style is reread on every run, so a change made on the
            // form between runs takes effect.
            fittingStyle = ConnForm.connStyle;

            // Selection gates the rest of the run: if it fails, neither GetRuleList nor Connect is
            // called and the method returns false.
            if(SelectDucts())
            {
                GetRuleList();
                isSuccess = Connect(out fi);
            }

            // SetRuleList is reached only when Connect reports success. A failed selection or a
            // failed connection skips it.
            if (isSuccess)
                SetRuleList();

            return isSuccess;
        }

        /// <summary>
        /// 获取并清除原先的规则集
        /// </summary>
        public virtual void GetRuleList()
        {
            
        }

        /// <summary>
        /// 设置创建选项
        /// </summary>
        public virtual void SetRuleList()
        {
        }

        /// <summary>
        /// 选择风管
        /// </summary>
        public virtual bool SelectDucts()
        {
            // An override must fill the selection state and return true, otherwise Execute stops
            // at this step.
            return false;
        }

        /// <summary>
        /// 风管进行连接
        /// </summary>
        public virtual bool Connect(out FamilyInstance fi)
        {
            // The base version never creates a fitting, so an override must set fi and return true
            // for Execute to succeed.
            fi = null;
            return false;
        }

        /// <summary>
        /// 判断所选风管直径是否相等（误差小于1e-6）
        /// </summary>
        public bool DuctSizeEqual(IList<Duct> ducts)
        {
            // Only the first two ducts are compared, so any further ducts are ignored. A list with
            // fewer than two ducts throws an exception on indexing.
            HYPiping<Duct> ductFromInfo = new HYPiping<Duct>(ducts[0]);
            HYPiping<Duct> ductToInfo = new HYPiping<Duct>(ducts[1]);
            // The diameters are compared with an absolute tolerance rather than exact equality.
            // For example, 0.5 and 0.5000005 differ by 5e-7, which is below 1e-6, so they count as
            // equal.
            if (Math.Abs(ductFromInfo.GetDiameter() - ductToInfo.GetDiameter()) < 0.000001)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查是否同为矩形风管、同为圆形风管
        /// </summary>
        public bool CheckDuctShape(IList<Duct> ducts)
        {
            // Each supported count, 2, 3 or 4, chains equality between neighbouring ducts, so
            // every duct must have the same shape as the first. The branch matches the number of
            // ducts a two-way, three-way or four-way connection takes.
            if (ducts.Count == 2)
            {
                HYPiping<Duct> d1 = new HYPiping<Duct>(ducts[0]);
                HYPiping<Duct> d2 = new HYPiping<Duct>(ducts[1]);
                if (d1.Shape == d2.Shape)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (ducts.Count == 3)
            {
                HYPiping<Duct> d1 = new HYPiping<Duct>(ducts[0]);
                HYPiping<Duct> d2 = new HYPiping<Duct>(ducts[1]);
                HYPiping<Duct> d3 = new HYPiping<Duct>(ducts[2]);
                if (d1.Shape == d2.Shape && d2.Shape == d3.Shape)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (ducts.Count == 4)
            {
                HYPiping<Duct> d1 = new HYPiping<Duct>(ducts[0]);
                HYPiping<Duct> d2 = new HYPiping<Duct>(ducts[1]);
                HYPiping<Duct> d3 = new HYPiping<Duct>(ducts[2]);
                HYPiping<Duct> d4 = new HYPiping<Duct>(ducts[3]);
                if (d1.Shape == d2.Shape && d2.Shape == d3.Shape && d3.Shape == d4.Shape)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Any other count, including an empty list or a single duct, is treated as a
                // mismatch.
                return false;
            }
        }


        /// <summary>
        /// 记录用户配置信息
        /// </summary>
        /// <param name="connStyle">连接管件类型</param>
        /// <param name="listConnParam">连接参数</param>
        public void SetUserInfo(ConnectDuctStyle connStyle, List<string> listConnParam)
        {
            HVACUserSetting hvacUserSet = new HVACUserSetting();
            // The list is copied to an array because each writer takes a string array. The order
            // of the parameters is passed through unchanged.
            string[] dataArray = listConnParam.ToArray();

            // Each style is routed to its own writer on HVACUserSetting, so the parameters for one
            // fitting type are stored apart from the others.
            switch (connStyle)
            {
                case ConnectDuctStyle.分流弯头:
                    hvacUserSet.WriteDiversionElbowFittingText(dataArray);
                    break;
                case ConnectDuctStyle.消音弯头:
                    hvacUserSet.WriteSilencingElbowFittingText(dataArray);
                    break;
                case ConnectDuctStyle.圆弧弯头:
                    hvacUserSet.WriteArcElbowFittingText(dataArray);
                    break;
                case ConnectDuctStyle.圆弧渐变弯头:
                    hvacUserSet.WriteArcElbowRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.虾米弯头:
                    hvacUserSet.WriteShrimpElbowRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.扁圆斜Y形正三通:
                    hvacUserSet.WriteRoundAngleTeeFittingText(dataArray);
                    break;
                case ConnectDuctStyle.等径斜Y形正三通:
                    hvacUserSet.WriteYShapeTeeFittingText(dataArray);
                    break;
                case ConnectDuctStyle.普通三通:
                    hvacUserSet.WriteCommonTeeFittingText(dataArray);
                    break;
                case ConnectDuctStyle.T形三通:
                    hvacUserSet.WriteTShapeTeeFittingText(dataArray);
                    break;
                case ConnectDuctStyle.直角三通:
                    hvacUserSet.WriteRightAngleTeeFittingText(dataArray);
                    break;
                case ConnectDuctStyle.插管三通:
                    hvacUserSet.WriteIntubationTeeFittingText(dataArray);
                    break;
                case ConnectDuctStyle.直角矩角渐变三通:
                    hvacUserSet.WriteRightAngleTeeRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.斜插13度三通变径:
                    hvacUserSet.WriteSlantingTeeRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.矩角矩角渐变三通:
                    hvacUserSet.WriteCommonTeeRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.扁圆斜Y形正四通:
                    hvacUserSet.WriteRoundAngleCrossFittingText(dataArray);
                    break;
                case ConnectDuctStyle.直角四通:
                    hvacUserSet.WriteRightAngleCrossFittingText(dataArray);
                    break;
                case ConnectDuctStyle.插管四通:
                    hvacUserSet.WriteIntubationCrossFittingText(dataArray);
                    break;
                case ConnectDuctStyle.扁圆斜A形四通变径:
                    hvacUserSet.WriteRoundAngleCorssRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.正四通:
                    hvacUserSet.WriteIntubationCrossRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.斜四通:
                    hvacUserSet.WriteSlantingCrossRoundFittingText(dataArray);
                    break;
                case ConnectDuctStyle.变径管:
                    hvacUserSet.WriteVariableFittingText(dataArray);
                    break;
                case ConnectDuctStyle.天圆地方:
                    hvacUserSet.WriteCircleSquareFittingText(dataArray);
                    break;
                // Styles without a case here, such as the 靴形变径管 default set in the constructor,
                // write nothing and return silently.
                default:
                    break;
            }
        }
    }
}
