// Namespaces that the terminal commands and ConnTerminalFormNew import but take nothing from: they only need to exist.
namespace WelviVio.Revit.Filter { }
namespace WelviVio.Data { }
namespace DataManagePro.DuctLengthFormat { }
