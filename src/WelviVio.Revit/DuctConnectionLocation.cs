namespace WelviVio.Revit
{
    /// <summary>
    /// 风口相对风管的位置（HYDuctConnect.CheckTerminalBeCovered 给出）: past an end of the duct (11), beside it
    /// between its ends (22), or not beside it (33, over or under its outline).
    /// </summary>
    public enum DuctConnectionLocation
    {
        SideLeftTop = 11,
        SideRightBottom = 22,
        Not = 33
    }
}
