using System;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.DB;
using WelviVio.Revit;



namespace WelviVio.HVAC
{
    /// <summary>
    /// 限定风管类型的选择过滤器。即用户鼠标只能选择风管。比如“用户选择风管连接的线管件”，这里设置为构件的类别为风管类型。
    /// </summary>
    public class DuctSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        /// <summary>
        /// 如果构件是属于风管，则返回真。于是用户的鼠标选中的元素是合法的风管。
        /// </summary>
        /// <param name="elem">需要判断的构件</param>
        /// <returns>判断的结果。true：返回。false：未返回</returns>
        public bool AllowElement(Element elem)
        {
            // Only Duct instances pass; fittings, flex ducts and terminals are rejected here
            // because they are not of type Duct.
            if (elem is Duct)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 无意义，不做检查。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            // Returning false means the filter never accepts a pick by reference, so faces, edges
            // and points on a duct cannot be chosen; only whole elements can.
            return false;
        }
    }



    /// <summary>
    /// 指定风管的选择过滤器。即用户鼠标只能选择指定的风管。此风管必须满足条件：（1）必须是风管；（2）且风管感官对象ID等于输入的风管元素ID。
    /// </summary>
    public class ConfirmDuctSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        /// <summary>
        /// The one duct the user may pick; it must be non-null before AllowElement runs, since its
        /// Id is read on every call.
        /// </summary>
        private Autodesk.Revit.DB.Mechanical.Duct givenDuct;

        /// <summary>
        /// 初始化函数，输入指定的风管。
        /// </summary>
        /// <param name="duct">指定的风管</param>
        public ConfirmDuctSelectionFilter(Duct duct)
        {
            givenDuct = duct;
        }



        #region ISelectionFilter接口


        /// <summary>
        /// 用户鼠标是否选择了指定的风管。
        /// </summary>
        /// <param name="elem">需要判断的元素</param>
        /// <returns>布尔类型（是否选择了指定的风管）</returns>
        public bool AllowElement(Element elem)
        {
            // Both checks are needed: the type test rejects non-ducts before the Id comparison,
            // and the Id match narrows the pick to the single duct given to the constructor.
            if (elem is Duct && elem.Id == givenDuct.Id)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// <remarks>无必要可不做检查。</remarks>
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }


        #endregion


    }



    /// <summary>
    /// 风管终端（即风口）的选择过滤器。即用户鼠标只能选择风口。
    /// </summary>
    public class DuctTerminalSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        #region ISelectionFilter接口。


        /// <summary>
        /// 构建是否属于风口的选择过滤器。即用户鼠标只能选择风口。
        /// </summary>
        /// <param name="elem">需要判断的构件</param>
        /// <returns>判断的结果。true：是。false：不是</returns>
        public bool AllowElement(Element elem)
        {
            // A terminal must be a FamilyInstance in the duct terminal category; Category is read
            // only after the type test passes.
            if (elem is FamilyInstance && elem.Category.Id.IntegerValue ==(int)BuiltInCategory.OST_DuctTerminal)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }


        #endregion
    }


    /// <summary>
    /// 水平风口的选择过滤器。即用户鼠标只能选择水平风口。对于水平风口的判断方式是：风口连接件的Z轴基准方向余弦在X、Y方向分量均为0。
    /// </summary>
    public class DuctTerminalHorizontalSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        #region ISelectionFilter接口。


        /// <summary>
        /// 判断风口是否为水平方向上的风口，判断依据是风口连接件中的Z向基准方向在X、Y轴的余弦分量为0。
        /// </summary>
        /// <param name="elem">需要判断的构件</param>
        /// <returns>判断结果。true：水平风口。false：不是水平风口</returns>
        public bool AllowElement(Element elem)
        {
            // 如果判断构件为族实例
            if (elem is FamilyInstance)
            {
                // 构建必须是风口族
                if (elem.Category.Id.IntegerValue != (int)BuiltInCategory.OST_DuctTerminal)
                {
                    return false;
                }


                // 获取构件的连接
                Connector conn = HYRevitTools.GetElementConnector(Domain.DomainHvac, elem);


                // X、Y向基准方向余弦为0
                XYZ zBasis = conn.CoordinateSystem.BasisZ;
                // X and Y are compared with a 1e-9 tolerance, so rounding such as (1e-12, 0, 1)
                // still passes. It passes only when the axis lies along global Z, up or down.
                if (Math.Abs(zBasis.X) < 1e-9 && Math.Abs(zBasis.Y) < 1e-9 && zBasis.Z != 0)
                {
                    return true;
                }


                // A duct terminal whose connector axis is not parallel to Z is rejected here.
                return false;
            }


            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }



        #endregion
    }



    /// <summary>
    /// 垂直风口的选择过滤器。即用户鼠标只能选择垂直风口。对于垂直风口的判断方式是：风口连接件的Z轴基准方向余弦在Z方向分量为0。
    /// </summary>
    public class DuctTerminalVerticalSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        #region ISelectionFilter接口。


        /// <summary>
        /// 判断风口是否为垂直方向上的风口，判断依据是风口连接件中的Z向基准方向在Z轴的余弦分量为0。
        /// </summary>
        /// <param name="elem">需要判断的构件</param>
        /// <returns>判断结果。true：垂直风口。false：不是垂直风口</returns>
        public bool AllowElement(Element elem)
        {
            // 如果判断构件为族实例
            if (elem is FamilyInstance)
            {
                // 构建必须是风口族
                if (elem.Category.Id.IntegerValue != (int)BuiltInCategory.OST_DuctTerminal)
                {
                    return false;
                }


                // 获取构件的连接
                Connector conn = HYRevitTools.GetElementConnector(Domain.DomainHvac, elem);


                // Z向基准方向余弦为0
                XYZ zBasis = conn.CoordinateSystem.BasisZ;
                // The axis must lie in the XY plane within a 1e-9 tolerance, so (0.7, 0.7, 0) and
                // (1, 0, 1e-12) pass. A tilted terminal matches neither the horizontal filter nor
                // this one.
                if (Math.Abs(zBasis.Z) < 1e-9)
                {
                    return true;
                }


                return false;
            }


            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }


        #endregion
    }



    /// <summary>
    /// 当前文档中的风管 + 风管风口的选择过滤器。
    /// </summary>
    public class DuctAndTerminalSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        #region ISelectionFilter接口。


        /// <summary>
        ///  构建是否属于风管或风口类型的选择过滤器。
        /// </summary>
        /// <param name="elem">需要被检查的构件</param>
        /// <returns>检查的结果</returns>
        public bool AllowElement(Element elem)
        {
            // Ducts are accepted first, before any terminal check, so ducts never reach the
            // category or connector lookup.
            if (elem is Duct)
            {
                return true;
            }
            if (elem is FamilyInstance && elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DuctTerminal)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }


        #endregion
    }



    /// <summary>
    /// 风管和水平风口的选择过滤器。用户只能选择这两种构件。
    /// </summary>
    public class DuctAndTerminalHorizontalSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        /// <summary>
        /// 是否是风管或水平风口。
        /// </summary>
        /// <param name="elem">构件</param>
        /// <returns>判断的结果</returns>
        public bool AllowElement(Element elem)
        {
            // 检查1：当前构件为风管。
            if (elem is Duct)
            {
                return true;
            }



            // 检查2：当前构件为水平风口。
            if (elem is FamilyInstance)
            {
                // 构件必须是风口族
                if (elem.Category.Id.IntegerValue != (int)BuiltInCategory.OST_DuctTerminal)
                {
                    return false;
                }


                // 获取构件的连接
                Connector conn = HYRevitTools.GetElementConnector(Domain.DomainHvac, elem);


                // 判断：Z方向余弦不为0，X、Y方向余弦为0.
                XYZ zBasis = conn.CoordinateSystem.BasisZ;
                // This is the same Z-axis test used by DuctTerminalHorizontalSelectionFilter;
                // the two checks must be changed together.
                if (Math.Abs(zBasis.X) < 1e-9 && Math.Abs(zBasis.Y) < 1e-9 && zBasis.Z != 0)
                {
                    return true;
                }
            }


            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }



    /// <summary>
    /// 风管和垂直风口的选择过滤器。用户只能选择这两种构件。
    /// </summary>
    public class DuctAndTerminalVerticalSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        /// <summary>
        /// 是否是风管或垂直风口。
        /// </summary>
        /// <param name="elem">构件</param>
        /// <returns>判断的结果</returns>
        public bool AllowElement(Element elem)
        {
            // 检查1：当前构件为风管。
            if (elem is Duct)
            {
                return true;
            }



            // 检查2：当前构件为垂直风口。
            if (elem is FamilyInstance)
            {
                // 构建必须是风口族
                if (elem.Category.Id.IntegerValue != (int)BuiltInCategory.OST_DuctTerminal)
                {
                    return false;
                }


                // 获取构件的连接
                Connector conn = HYRevitTools.GetElementConnector(Domain.DomainHvac, elem);


                // Z方向余弦为0
                XYZ zBasis = conn.CoordinateSystem.BasisZ;
                // This is the same zero-Z test used by DuctTerminalVerticalSelectionFilter;
                // the two checks must be changed together.
                if (Math.Abs(zBasis.Z) < 1e-9)
                {
                    return true;
                }
            }


            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }



    /// <summary>
    /// 当前文档中的风管 + 设备的选择过滤器。
    /// </summary>
    public class DuctAndEquipmentSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        #region ISelectionFilter接口。


        /// <summary>
        ///  构建是否属于风管或设备类型的选择过滤器。
        /// </summary>
        /// <param name="elem">需要被检查的构件</param>
        /// <returns>检查的结果</returns>
        public bool AllowElement(Element elem)
        {
            if (elem is Duct)
            {
                return true;
            }
            // Equipment is matched by the mechanical equipment category only; any connector
            // direction is allowed.
            if (elem is FamilyInstance && elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_MechanicalEquipment)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 不允许选择引用。
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }


        #endregion
    }



    /// <summary>
    /// 风管设备的选择过滤器，用户鼠标只能选择设备。
    /// </summary>
    public class EquipmentSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {

        #region ISelectionFilter接口


        /// <summary>
        /// 构建是否属于设备类型。
        /// </summary>
        /// <param name="elem">需要检查构件</param>
        /// <returns>判断结果</returns>
        public bool AllowElement(Element elem)
        {
            // This is the same category test as the equipment branch of
            // DuctAndEquipmentSelectionFilter, but ducts are rejected here.
            if (elem is FamilyInstance && elem.Category.Id.IntegerValue == (int)BuiltInCategory.OST_MechanicalEquipment)
            {
                return true;
            }
            return false;
        }



        /// <summary>
        /// 不允许选择引用。
        /// <remarks>无必要可不做检查。</remarks>
        /// </summary>
        /// <param name="reference">引用</param>
        /// <param name="position">位置</param>
        /// <returns>始终为假</returns>
        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }


        #endregion

    }




}
