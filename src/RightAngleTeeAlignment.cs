/*
 * Reuses the round-angle tee alignment as it is and overrides only the family name, so the same
 * checks, splitting, rotation and resizing run for another tee family.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using WelviVio.Public;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 门型直角三通
    /// </summary>
    public class RightAngleTeeAlignment : RoundAngleTeeAlignment
    {
        public RightAngleTeeAlignment(Document doc) : base(doc)
        {
        }

        public override string GetNineFamilyName()
        {
            return "门型直角三通";
        }
    }
}
