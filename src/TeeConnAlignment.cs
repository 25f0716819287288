/*
 * Base for the tee alignments. It routes GetAlignmentBeforeSperate, which connectAlignment calls
 * in the split case, to GetAlignmentTeeBeforeSperate.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.Public;
using WelviVio.Revit;
using System.Collections.Generic;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 对齐风管和三通
    /// </summary>
    public class TeeConnAlignment : ConnAlignment
    {
        public TeeConnAlignment(Document doc) : base(doc)
        {
        }

        public override List<Alignments> GetAlignmentBeforeSperate(List<Duct> ducts)
        {
            return this.GetAlignmentTeeBeforeSperate(ducts);
        }
    }
}
