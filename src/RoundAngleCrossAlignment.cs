/*
 * Cross fitting that reuses CrossConnAlignment's full routine, changing only the family file name
 * returned by GetNineFamilyName.
 */
using Autodesk.Revit.DB;
using WelviVio.Public;
namespace WelviVio.HVAC
{
    /// <summary>
    /// 圆角十字交叉管头
    /// </summary>
    public class RoundAngleCrossAlignment : CrossConnAlignment
    {
        public RoundAngleCrossAlignment(Document doc) : base(doc)
        {
        }

        public override string GetNineFamilyName()
        {
            return "圆角十字交叉.rfa";
        }
    }
}
