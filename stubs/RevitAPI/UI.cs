// Part of the stand-in for the Revit API: the UI objects a command gets, attributes and exceptions.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.DB
{
    /// <summary>The element set handed to a command (always empty here).</summary>
    public class ElementSet
    {
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1,
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class UIApplication
    {
        internal UIApplication(UIDocument document)
        {
            ActiveUIDocument = document;
        }

        public UIDocument ActiveUIDocument { get; }
    }

    public class UIDocument
    {
        internal UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }
    }

    /// <summary>What a command gets from the host: the application and the journal data.</summary>
    public class ExternalCommandData
    {
        internal ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
        public IDictionary<string, string> JournalData { get; set; } = new Dictionary<string, string>();
    }
}

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Automatic,
        Manual,
        ReadOnly,
    }

    public enum RegenerationOption
    {
        Manual,
    }

    public enum JournalingMode
    {
        UsingCommandData,
        NoCommandData,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
            Option = option;
        }

        public RegenerationOption Option { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class JournalingAttribute : Attribute
    {
        public JournalingAttribute(JournalingMode mode)
        {
            Mode = mode;
        }

        public JournalingMode Mode { get; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    /// <summary>Thrown when the user cancels a pick (Esc).</summary>
    public class OperationCanceledException : System.Exception
    {
        public OperationCanceledException(string message) : base(message)
        {
        }
    }

    /// <summary>Thrown for an action the model's state does not allow, e.g. a change outside a transaction.</summary>
    public class InvalidOperationException : System.Exception
    {
        public InvalidOperationException(string message) : base(message)
        {
        }
    }

    /// <summary>Thrown for an argument the model cannot use.</summary>
    public class ArgumentException : System.Exception
    {
        public ArgumentException(string message) : base(message)
        {
        }
    }
}
