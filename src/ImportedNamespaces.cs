// Namespaces that ConnDuctFrom.cs and CrossConnOperation.cs import but take nothing from: they only need to exist.
namespace WelviVio.LIB.Common { }
namespace WelviVio.UIPro.SetRevitColorUIPro { }
namespace WelviVio.RevitAPI.DuctTools.DuctConnect { }
namespace DataModel { }
namespace HYDuctConnectPro { }
