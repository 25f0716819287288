/*
 * Maps each tee or cross connection style to the alignment class that places that fitting, and
 * gives back null for every other style. The duct manager calls it with a null document only to
 * read the chosen alignment's family name.
 */
using Autodesk.Revit.DB;

namespace WelviVio.HVAC
{
    /// <summary>
    /// Chooses the tee or cross alignment class for a connection style.
    /// </summary>
    public static class ConnAlignmentFactory
    {
        /// <summary>
        /// A new alignment object for the style, or null when the style has none.
        /// </summary>
        public static ConnAlignment GetConnAlignment(ConnectDuctStyle style, Document doc)
        {
            // Each case builds a new object bound to doc, so callers must not share one instance
            // between documents.
            switch (style)
            {
                case ConnectDuctStyle.T固定角ShapeTee: return new RoundAngleTeeAlignment(doc);
                case ConnectDuctStyle.Y型TeeY: return new YShapeTeeAlignment(doc);
                case ConnectDuctStyle.T斜ShapeTee: return new TShapeTeeAlignment(doc);
                case ConnectDuctStyle.等径正斜三通短弯TeeSlanting: return new RightAngleTeeAlignment(doc);
                case ConnectDuctStyle.等径斜ShapeTee: return new IntubationTeeAlignment(doc);
                case ConnectDuctStyle.等角斜ShapeTee: return new RightAngleTeeRoundAlignment(doc);
                case ConnectDuctStyle.X型TeeX: return new SlantingTeeRoundAlignment(doc);
                case ConnectDuctStyle.圆交圆四通: return new RoundAngleCrossAlignment(doc);
                case ConnectDuctStyle.直交圆四通: return new RightAngleCrossAlignment(doc);
                case ConnectDuctStyle.插接四通: return new IntubationCrossAlignment(doc);
                case ConnectDuctStyle.直交四通: return new IntubationCrossRoundAlignment(doc);
                case ConnectDuctStyle.斜交四通: return new RoundAngleCorssRoundAlignment(doc);
                case ConnectDuctStyle.异形四通: return new SlantingCrossRoundAlignment(doc);
                // Styles with no alignment class land here, such as elbows, reducers, take-offs
                // and the two tees 等角TeeF and 一般TeeF. GetFittingName names those itself.
                default: return null;
            }
        }
    }
}
