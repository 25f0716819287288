namespace WelviVio.Public
{
    /// <summary>
    /// One vertical and one horizontal alignment (see Alignments) in one value: Left/Middle/Right
    /// for tops flush, bottoms flush, centred; Up/Down/Middle for the horizontal relation.
    /// </summary>
    public enum NineAlignments
    {
        NULLSTATUS,
        LeftUp,
        LeftDown,
        LeftMiddle,
        MiddleUp,
        MiddleDown,
        MiddleMiddle,
        RightUp,
        RightDown,
        RightMiddle,

        // SlantingTeeRoundAlignment names the horizontal Up/Down as Top/Bottom. They are the same
        // values: its Top cases then size like the Up cases of ModifyYTeeSizeConnect and every
        // case gets its vertical offsets. As distinct values only its *Middle cases could ever
        // match and all Up/Down results would leave every offset at 0. (Its Bottom formula still
        // centres sideways where ModifyYTeeSizeConnect sets Down flush, and its Middle formula is
        // the flush one; left as written.)
        LeftTop = LeftUp,
        LeftBottom = LeftDown,
        MiddleTop = MiddleUp,
        MiddleBottom = MiddleDown,
        RightTop = RightUp,
        RightBottom = RightDown,
    }
}
