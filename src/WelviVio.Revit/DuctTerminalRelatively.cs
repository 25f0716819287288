/*
 * Names the nonzero results that ConnectHelper's terminal checks return as ints.
 */
namespace WelviVio.Revit
{
    /// <summary>
    /// 风口连接件与风管的相对关系（ConnectHelper 的位置检查给出，0 为可以连接）。
    /// </summary>
    public enum DuctTerminalRelatively
    {
        ConnectorInSamePlane = 1,
        ConnectorDifferenceDirection = 2,
        /// <summary>
        /// Also given for a tilted terminal connector.
        /// </summary>
        ConnectorInPlanAndLeftRightBuq = 3
    }
}
