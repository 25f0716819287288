/*
 * Cross fitting that keeps CrossConnAlignment's whole connection routine and only returns a
 * different family file name from GetNineFamilyName.
 */
using Autodesk.Revit.DB;
using WelviVio.Public;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 直角方形十字交叉管头
    /// </summary>
    public class RightAngleCrossAlignment : CrossConnAlignment
    {
        public RightAngleCrossAlignment(Document doc) : base(doc)
        {
        }
        public override string GetNineFamilyName()
        {
            return "1基座矩形十字交叉.rfa";
        }
    }
}
