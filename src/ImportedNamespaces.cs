// Namespaces that ConnDuctFrom.cs and CrossConnOperation.cs import but take nothing from: they only need to exist.
namespace WelviVio.LIB.Common { }
namespace WelviVio.UIPro.SetRevitColorUIPro { }
namespace WelviVio.RevitAPI.DuctTools.DuctConnect { }
namespace DataModel { }
namespace HYDuctConnectPro { }
// Namespaces that the terminal commands and ConnTerminalFormNew import but take nothing from: they only need to exist.
namespace WelviVio.Revit.Filter { }
namespace WelviVio.Data { }
namespace DataManagePro.DuctLengthFormat { }
