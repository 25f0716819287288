using Autodesk.Revit.DB;

namespace WelviVio.Revit
{
    /// <summary>
    /// Connector profiles under their older names.
    /// </summary>
    public static class ConnectorSharp
    {
        public const ConnectorProfileType Invalid = ConnectorProfileType.Invalid;

        public const ConnectorProfileType Oval = ConnectorProfileType.Oval;
    }
}
