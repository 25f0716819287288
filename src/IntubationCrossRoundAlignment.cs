/*
 * Provides a four-way duct fitting. It reuses the whole alignment, sizing and connection routine
 * of RoundAngleCorssRoundAlignment and differs only in the family name it returns.
 */
using WelviVio.Public;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using WelviVio.Controls;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 套管四通
    /// </summary> 
    public class IntubationCrossRoundAlignment : RoundAngleCorssRoundAlignment
    {
        public IntubationCrossRoundAlignment(Document doc) : base(doc) { }

        /// <summary>
        /// 获取族名称
        /// </summary>
        public override string GetNineFamilyName()
        {
            return Application_SC.msg1051;
        }
    }
}
