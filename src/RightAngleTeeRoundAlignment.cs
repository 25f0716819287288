/*
 * Tee fitting that inherits SlantingTeeRoundAlignment's behavior unchanged and only overrides
 * GetNineFamilyName to return its own family file name.
 */
using Autodesk.Revit.DB;
using WelviVio.Public;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 直角舒适型圆形三通管头
    /// </summary>
    public class RightAngleTeeRoundAlignment : SlantingTeeRoundAlignment
    {
        public RightAngleTeeRoundAlignment(Document doc) : base(doc)
        {
        }
        public override string GetNineFamilyName()
        {
            return "通用 - 三通-J - 1支平.rfa";
        }
    }
}
