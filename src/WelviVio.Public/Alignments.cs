namespace WelviVio.Public
{
    /// <summary>
    /// How two duct sections line up, as DetermineTwoDuctsAlignment reports it. Vertical:
    /// Left = tops flush, Center = bottoms flush, Right = centred. Horizontal, along X = up × view
    /// direction (the BasisX of a connector facing the view direction): Up = the +X faces flush,
    /// Down = the −X faces flush, Middle = centred.
    /// The other three are the callers' markers for an undecided case.
    /// </summary>
    public enum Alignments
    {
        Left,
        Center,
        Right,
        Up,
        Down,
        Middle,
        TopCenter,
        alignmentError,
        alignmentFront,
    }
}
