// Part of the stand-in for the Revit API: the stand-in's own session settings (picks, prompts, command data).
using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitStandIn
{
    /// <summary>Where picks come from and prompts go to, and the command data the host hands in.</summary>
    public static class Session
    {
        static TextReader picks;
        static TextWriter prompts;

        /// <summary>
        /// The lines picks are read from (default: standard input). Setting it starts the input of a new
        /// command: an Escape that the last command left pending is dropped, as the host drops it when a
        /// command ends.
        /// </summary>
        public static TextReader Picks
        {
            get => picks ?? Console.In;
            set
            {
                picks = value;
                Autodesk.Revit.UI.Selection.PickInput.TakeEscape();
            }
        }

        /// <summary>Where pick prompts and refusals are written (default: standard output).</summary>
        public static TextWriter Prompts
        {
            get => prompts ?? Console.Out;
            set => prompts = value;
        }

        /// <summary>Raised when a pick starts, after its prompt is written.</summary>
        public static event EventHandler PickWaiting;

        /// <summary>Command data for a document, with an empty journal.</summary>
        public static ExternalCommandData CreateCommandData(Document doc) =>
            new ExternalCommandData(new UIApplication(new UIDocument(doc)));

        internal static void RaisePickWaiting() => PickWaiting?.Invoke(null, EventArgs.Empty);
    }
}
