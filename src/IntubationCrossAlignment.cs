/*
 * Cross fitting that reuses all of CrossConnAlignment's routine and only supplies its own family
 * file name through GetNineFamilyName.
 */
using Autodesk.Revit.DB;
using WelviVio.Public;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 矩形套管十字交叉管头
    /// </summary>
    public class IntubationCrossAlignment : CrossConnAlignment
    {
        public IntubationCrossAlignment(Document doc) : base(doc)
        {
        }

        public override string GetNineFamilyName()
        {
            return "矩形套管十字交叉.rfa";
        }
    }
}
