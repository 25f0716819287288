// Stands in for Revit's part: opens a model file, shows a main window, runs one command of the add-in
// (picks typed on standard input) and prints the model afterwards.
//
//   mono RevitHost.exe <model file> <command class> [--journal FILE]
//
// --journal FILE replays the journal when FILE exists (key=value lines handed to the command as its
// JournalData), and otherwise records the command's JournalData to FILE after it has run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitStandIn;

namespace RevitHost
{
    static class Program
    {
        static int Main(string[] args)
        {
            var utf8 = new UTF8Encoding(false);
            Console.OutputEncoding = utf8;
            Console.InputEncoding = utf8;
            Console.SetIn(new StreamReader(Console.OpenStandardInput(), utf8));
            string journal = null;
            var rest = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--journal" && i + 1 < args.Length)
                    journal = args[++i];
                else
                    rest.Add(args[i]);
            }
            if (rest.Count != 2)
            {
                Console.Error.WriteLine("usage: mono RevitHost.exe <model file> <command class> [--journal FILE]");
                return 2;
            }

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            FamilyFile.SearchFolders.Add(Path.Combine(folder, "Families"));
            Document doc;
            try
            {
                doc = ModelFile.Load(rest[0]);
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine("Cannot load the model: " + e.Message);
                return 2;
            }

            Type type = FindCommand(Path.Combine(folder, "DuctConnectOperation.dll"), rest[1]);
            if (type == null)
            {
                Console.Error.WriteLine("The command " + rest[1] + " is not in the add-in.");
                return 3;
            }

            // Revit's main window: the add-in owns its palettes to the application's first form.
            var main = new Form { Text = "Revit (stand-in) - " + doc.Title, Width = 800, Height = 600 };
            main.Show();
            Application.DoEvents();

            ExternalCommandData data = Session.CreateCommandData(doc);
            bool replay = journal != null && File.Exists(journal);
            if (replay)
                foreach (string line in File.ReadAllLines(journal).Where(l => l.Contains("=")))
                    data.JournalData[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);

            string message = "";
            Result result;
            try
            {
                var command = (IExternalCommand)Activator.CreateInstance(type);
                result = command.Execute(data, ref message, new ElementSet());
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Console.Error.WriteLine("The command failed: " + e.GetType().Name + ": " + e.Message);
                return 1;
            }

            if (journal != null && !replay)
                File.WriteAllLines(journal, data.JournalData.Select(p => p.Key + "=" + p.Value));
            Console.WriteLine("Result: " + result);
            if (!string.IsNullOrEmpty(message))
                Console.WriteLine("Message: " + message);
            ModelFile.Print(doc, Console.Out);
            main.Close();
            return 0;
        }

        /// <summary>The add-in's command class of that simple name, or null.</summary>
        static Type FindCommand(string path, string name)
        {
            if (!File.Exists(path))
                return null;
            Type[] types;
            try
            {
                types = Assembly.LoadFrom(path).GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.FirstOrDefault(t => t.Name == name && !t.IsAbstract && typeof(IExternalCommand).IsAssignableFrom(t));
        }
    }
}
