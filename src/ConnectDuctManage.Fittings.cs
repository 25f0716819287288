/*
 * Classifies ducts by cross-section, tells whether a set of ducts shares one section, and names
 * the fitting family for each connection style. GetFamilySymbol then turns such a name into a
 * usable type. It looks the name up in the document first, loads it from the product's per-version
 * 风管 family folder when it is missing, and activates the result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.LIB;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管连接管理：风管形状与管件族。
    /// </summary>
    public partial class ConnectDuctManage
    {
        /// <summary>
        /// 风管形状：0 圆形，1 矩形，2 椭圆，其他 -1（即 ConnectorProfileType 的值）
        /// </summary>
        public int GetDuctShape(Duct duct)
        {
            // Only connector 0 is read, so the shape is taken from the duct's start end; a null
            // duct counts as Invalid and yields -1.
            switch (duct == null ? ConnectorProfileType.Invalid : duct.ConnectorManager.Lookup(0).Shape)
            {
                case ConnectorProfileType.Round:
                    return 0;
                case ConnectorProfileType.Rectangular:
                    return 1;
                case ConnectorProfileType.Oval:
                    return 2;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 风管形状是否相同
        /// </summary>
        public bool BeSameShapeDucts(List<Duct> ducts)
        {
            // An empty list gives a distinct count of 0 and so false; round plus rectangular gives
            // {0, 1}, count 2, false.
            return ducts.Select(GetDuctShape).Distinct().Count() == 1;
        }

        /// <summary>
        /// 管件样式对应的族名称，无对应族时为 ""。Tees and crosses placed by an alignment use the alignment's family.
        /// </summary>
        public string GetFittingName(ConnectDuctStyle style)
        {
            switch (style)
            {
                case ConnectDuctStyle.longElbow:
                    return "矩形分流弯头";
                case ConnectDuctStyle.silencingElbow:
                    return "矩形消音弯头";
                case ConnectDuctStyle.shortElbow:
                    return "矩形圆弧弯头";
                case ConnectDuctStyle.arcRoundElbow:
                    return "圆形圆弧弯头";
                case ConnectDuctStyle.shrimpRoundElbow:
                    return "圆形虾米弯头";
                case ConnectDuctStyle.rectangleTakeOff:
                    return "矩形风管侧接";
                case ConnectDuctStyle.roundTakeOff:
                    return "圆形风管侧接";
                case ConnectDuctStyle.baratorRoundTakeOff:
                    return "矩形天圆地方侧接";
                case ConnectDuctStyle.baratorRoundTakeOffRound:
                    return "圆形天圆地方侧接";
                // 变径管 has no family of its own and uses the rectangular reducer family.
                case ConnectDuctStyle.变径管:
                case ConnectDuctStyle.矩_异径大角_矩:
                    return "矩_异径大角_矩";
                case ConnectDuctStyle.圆_异径大圆_圆:
                    return "圆_异径大圆_圆";
                case ConnectDuctStyle.天圆地方:
                    return "天圆地方";
                case ConnectDuctStyle.回转矩_弧偏心_矩:
                    return "回转矩_弧偏心_矩";
                case ConnectDuctStyle.回转圆_弧偏心_圆:
                    return "回转圆_弧偏心_圆";
                case ConnectDuctStyle.等角TeeF:
                    return "矩形三通";
                case ConnectDuctStyle.一般TeeF:
                    return "圆形三通";
                default:
                    // A null document is enough here, because the alignment is built only to read
                    // its family name.
                    ConnAlignment align = ConnAlignmentFactory.GetConnAlignment(style, null);
                    // Styles that neither this switch nor the factory covers, such as None or
                    // 靴形变径管, give "".
                    return align == null ? "" : align.GetNineFamilyName();
            }
        }

        /// <summary>
        /// 按族名称取管件类型：未载入时从族库（风管）载入，并激活。失败时返回 null 和错误信息。
        /// </summary>
        public FamilySymbol GetFamilySymbol(string familyName, Document doc, out string err)
        {
            err = "";
            FamilySymbol fs = HYRevitTools.GetFamilySymbol(familyName, doc);
            if (fs == null)
            {
                // The extension is stripped before it is added, so both "X" and "X.rfa" resolve to
                // X.rfa in that folder.
                string path = Path.Combine(Product.FamilyLocation, RevitVersion.Version, "风管", familyName.Replace(".rfa", "") + ".rfa");
                Family family;
                // When the file is missing, LoadFamily is never called, and the caller gets null
                // with the missing family named in err.
                if (!File.Exists(path) || !doc.LoadFamily(path, out family))
                {
                    err = "缺少管件族：" + familyName;
                    return null;
                }
                fs = HYRevitTools.GetFamilySymbol(familyName, doc);
            }
            if (fs != null && !fs.IsActive)
            {
                // Loading and activating both change the document, so this needs an open
                // transaction.
                fs.Activate();
            }
            return fs;
        }
    }
}
