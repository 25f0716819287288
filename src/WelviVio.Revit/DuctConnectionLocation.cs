namespace WelviVio.Revit
{
    /// <summary>
    /// 风口相对风管的位置（HYDuctConnect.CheckTerminalBeCovered 给出）: beside the duct on its top/left or
    /// bottom/right side as the plan is drawn, or not beside it (over or under its outline).
    /// </summary>
    public enum DuctConnectionLocation
    {
        SideLeftTop = 11,
        SideRightBottom = 22,
        Not = 33
    }
}
