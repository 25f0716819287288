using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace WelviVio.Revit
{
    /// <summary>
    /// Moves, mirrors and rotates fittings and ducts.
    /// </summary>
    public class HYRotateFamilyInstance
    {
        /// <summary>
        /// Moves the instance by v and back (a nudge), so the connected duct ends are laid onto its
        /// connectors again. Net position unchanged.
        /// </summary>
        public void MoveFamilyInstance(FamilyInstance fi, XYZ v)
        {
            Nudge(fi, v);
        }

        /// <summary>
        /// The same nudge on a duct, by one foot along X and back.
        /// </summary>
        public void MovePiping(Duct duct)
        {
            Nudge(duct, XYZ.BasisX);
        }

        /// <summary>
        /// Leaves a mirrored copy of fi (ElementTransformUtils.MirrorElement) about the plane
        /// through origin spanned by v1 and v2; fi itself is unchanged.
        /// </summary>
        public void MirrorFamilyInstance(FamilyInstance fi, XYZ v1, XYZ v2, XYZ origin)
        {
            var plane = Plane.CreateByNormalAndOrigin(v1.CrossProduct(v2).Normalize(), origin);
            ElementTransformUtils.MirrorElement(fi.Document, fi.Id, plane);
        }

        /// <summary>
        /// Rotates fi by angle degrees about the axis through origin along axisDir.
        /// </summary>
        public void RotateElem(FamilyInstance fi, XYZ origin, XYZ axisDir, double angle)
        {
            var axis = Line.CreateBound(origin, origin + axisDir);
            ElementTransformUtils.RotateElement(fi.Document, fi.Id, axis, angle * Math.PI / 180);
        }

        private static void Nudge(Element element, XYZ v)
        {
            ElementTransformUtils.MoveElement(element.Document, element.Id, v);
            ElementTransformUtils.MoveElement(element.Document, element.Id, -v);
        }
    }
}
