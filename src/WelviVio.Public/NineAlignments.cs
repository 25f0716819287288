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

        // SlantingTeeRoundAlignment's switch names the horizontal Up/Down as Top/Bottom; they are
        // the same values. As distinct values its Top/Bottom cases could never match, since
        // GetOneAlignInNineAlignments only gives the Up/Down names, and every Up/Down result would
        // leave all three offsets at 0. As aliases its Top cases size as the Up cases of
        // ModifyYTeeSizeConnect do, and every case sets the vertical offsets; its Bottom formula
        // (centred) and Middle formula (one side flush) stay as the maker wrote them.
        LeftTop = LeftUp,
        LeftBottom = LeftDown,
        MiddleTop = MiddleUp,
        MiddleBottom = MiddleDown,
        RightTop = RightUp,
        RightBottom = RightDown,
    }
}
