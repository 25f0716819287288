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
    /// 对齐风管与套管三通
    /// </summary>
    public class IntubationTeeAlignment : RoundAngleTeeAlignment
    {
        public IntubationTeeAlignment(Document doc) : base(doc)
        {
        }

        public override string GetNineFamilyName()
        {
            return "套管三通";
        }
    }
}
