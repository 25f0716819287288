/*
 * Reuses the Y-shape tee alignment and changes only the family name. That name equals the first
 * substring YShapeTeeAlignment.connectAlignment tests, which selects the alternate rotation and
 * resizing.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using WelviVio.Public;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 对齐风管与T形三通
    /// </summary>
    public class TShapeTeeAlignment : YShapeTeeAlignment
    {
        public TShapeTeeAlignment(Document doc) : base(doc)
        {
        }

        public override string GetNineFamilyName()
        {
            return "T型三通";
        }
    }
}
