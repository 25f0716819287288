// Part of the stand-in for the Revit API: picking elements, read as typed lines (see RevitStandIn.Session).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using RevitStandIn;

namespace Autodesk.Revit.DB
{
    /// <summary>A picked element and the picked point on it.</summary>
    public class Reference
    {
        internal Reference(ElementId id, XYZ point)
        {
            ElementId = id;
            GlobalPoint = point;
        }

        public ElementId ElementId { get; }
        public XYZ GlobalPoint { get; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Element,
    }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    /// <summary>
    /// Picks read from <see cref="Session.Picks"/>, one line per pick: <c>ID [X Y Z]</c> in mm
    /// (without a point: the element's middle), or for the multi-pick calls several <c>ID</c> or
    /// <c>ID@X,Y,Z</c> on one line. <c>esc</c>, the end of input or an Escape key sent through user32
    /// throws OperationCanceledException; a refused element is reported and the line asked again.
    /// </summary>
    public class Selection
    {
        readonly Document document;
        ICollection<ElementId> selected = new List<ElementId>();

        internal Selection(Document document)
        {
            this.document = document;
        }

        public void SetElementIds(ICollection<ElementId> elementIds) => selected = elementIds.ToList();

        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) =>
            Pick(selectionFilter, statusPrompt, false)[0];

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) =>
            Pick(selectionFilter, statusPrompt, true);

        public IList<Element> PickElementsByRectangle(ISelectionFilter selectionFilter, string statusPrompt) =>
            Pick(selectionFilter, statusPrompt, true).Select(r => document.GetElement(r)).ToList();

        List<Reference> Pick(ISelectionFilter filter, string prompt, bool several)
        {
            PickInput.Start();
            TextWriter output = Session.Prompts;
            output.WriteLine((several ? "Pick several: " : "Pick: ") + prompt);
            output.Flush();
            Session.RaisePickWaiting();
            while (true)
            {
                string line = PickInput.ReadLine();
                if (line == null || line.Trim().Equals("esc", StringComparison.OrdinalIgnoreCase))
                    throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                string problem;
                List<Reference> picks = Read(line, several, out problem);
                if (problem == null)
                {
                    Element refused = picks.Select(r => document.GetElement(r)).FirstOrDefault(e => filter != null && !filter.AllowElement(e));
                    if (refused == null)
                        return picks;
                    problem = "element " + refused.Id + " is not allowed here";
                }
                output.WriteLine("Refused: " + problem + ". Pick again: " + prompt);
                output.Flush();
            }
        }

        List<Reference> Read(string line, bool several, out string problem)
        {
            problem = null;
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (!several && words.Length == 4 && !words[0].Contains("@"))
                words = new[] { words[0] + "@" + words[1] + "," + words[2] + "," + words[3] };
            if (!several && words.Length > 1)
            {
                problem = "type one element: ID [X Y Z]";
                return null;
            }
            var picks = new List<Reference>();
            foreach (string word in words)
            {
                string[] parts = word.Split('@');
                Element e = int.TryParse(parts[0], out int id) ? document.GetElement(new ElementId(id)) : null;
                if (e == null)
                {
                    problem = "there is no element \"" + parts[0] + "\"";
                    return null;
                }
                XYZ point = parts.Length > 1 ? ModelText.Point(parts[1]) : Middle(e);
                if (point == null || parts.Length > 2)
                {
                    problem = "cannot read the point in \"" + word + "\"";
                    return null;
                }
                picks.Add(new Reference(e.Id, point));
            }
            return picks;
        }

        static XYZ Middle(Element e)
        {
            if (e is MEPCurve curve)
                return curve.Line.Evaluate(0.5, true);
            return (e as FamilyInstance)?.GetTransform().Origin ?? XYZ.Zero;
        }
    }

    /// <summary>
    /// Lines of <see cref="Session.Picks"/>, read one at a time by a background thread so that the
    /// waiting pick keeps the windows answering (Application.DoEvents every 10 ms) and can watch for
    /// an Escape sent through the user32 stand-in. A line read after its pick was cancelled is kept
    /// for the next pick, and so is an Escape sent while no pick waits, as Revit keeps a key pressed
    /// while it is busy; the end of the command drops it (see <see cref="Session.Picks"/>).
    /// </summary>
    static class PickInput
    {
        static TextReader reader;
        static readonly ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
        static SemaphoreSlim wanted;
        static bool asked, ended, noUser32;

        [DllImport("libhvacuser32.so")]
        static extern int hvac_user32_take_escape();

        internal static void Start()
        {
            if (reader == Session.Picks)
                return;
            reader = Session.Picks;
            while (lines.TryDequeue(out string _))
            {
            }
            asked = ended = false;
            var want = wanted = new SemaphoreSlim(0);
            TextReader from = reader;
            var thread = new Thread(() =>
            {
                while (true)
                {
                    want.Wait();
                    if (want != wanted)
                        return;
                    string line = from.ReadLine();
                    if (want != wanted)
                        return;
                    lines.Enqueue(line);
                    if (line == null)
                        return;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>The next line, or null at the end of input; throws when an Escape is pending.</summary>
        internal static string ReadLine()
        {
            if (ended)
                return null;
            if (!asked)
            {
                asked = true;
                wanted.Release();
            }
            while (true)
            {
                if (TakeEscape())
                    throw new Exceptions.OperationCanceledException("The user aborted the pick operation.");
                if (lines.TryDequeue(out string line))
                {
                    asked = false;
                    ended = line == null;
                    return line;
                }
                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                    System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static bool TakeEscape()
        {
            if (noUser32)
                return false;
            try
            {
                return hvac_user32_take_escape() != 0;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                noUser32 = true;
                return false;
            }
        }
    }
}
