// Part of the stand-in for the Revit API: reads the stand-in's family files (plain text instead of Revit's .rfa).
//
// Family file format. A family "<name>" is the file "<name>.rfa": UTF-8 text, one statement a
// line, "#" starts a comment, words with spaces go in double quotes. Lengths in mm, angles in degrees.
//
//   category DuctFitting           BuiltInCategory without "OST_" (DuctFitting, DuctTerminal,
//                                  MechanicalEquipment, DuctAccessory, GenericModel); default GenericModel
//   parttype Elbow                 PartType name (optional; Undefined if absent)
//   param 弯头半径 length 100       name kind value [readonly]; kinds: length (mm), angle (deg),
//                                  number, integer, text
//   connector 1 origin 0,-300,0 z 0,-1,0 x 1,0,0 rect 400 200
//   connector 2 origin 300,0,0 z 1,0,0 x 0,1,0 round 左侧-风管的半径*2
//                                  id, origin, BasisZ (outwards), BasisX (made square to BasisZ), then
//                                  "rect W H", "oval W H" or "round D"; a size is a number (mm) or
//                                  the name of a length parameter, whose current value it then follows
//
// The family's insertion point is its origin (0,0,0). Every family has one symbol, named like it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitStandIn
{
    /// <summary>Reads family files and finds them by family name.</summary>
    public static class FamilyFile
    {
        /// <summary>Folders searched (with their subfolders) for "&lt;name&gt;.rfa".</summary>
        public static List<string> SearchFolders { get; } = new List<string>();

        /// <summary>The path of a family file: in <paramref name="firstFolder"/> itself, else in the search folders.</summary>
        internal static string Find(string name, string firstFolder)
        {
            string file = name + ".rfa";
            if (firstFolder != null && File.Exists(Path.Combine(firstFolder, file)))
                return Path.Combine(firstFolder, file);
            return SearchFolders.Where(Directory.Exists)
                .Select(f => Directory.EnumerateFiles(f, file, SearchOption.AllDirectories).FirstOrDefault())
                .FirstOrDefault(p => p != null);
        }

        internal static FamilyDef Read(string path)
        {
            var def = new FamilyDef { Name = Path.GetFileNameWithoutExtension(path) };
            string[] lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                List<string> w = ModelText.Words(lines[i]);
                if (w.Count == 0)
                    continue;
                try
                {
                    ReadLine(def, w);
                }
                catch (Exception e)
                {
                    throw new FormatException(path + ":" + (i + 1) + ": " + e.Message);
                }
            }
            if (def.Connectors.GroupBy(c => c.Id).Any(g => g.Count() > 1) || def.Parameters.GroupBy(p => p.Name).Any(g => g.Count() > 1))
                throw new FormatException(path + ": a connector id or parameter name is used twice.");
            foreach (ConnectorDef c in def.Connectors)
                foreach (string size in c.Sizes.OfType<string>())
                    if (def.Parameters.All(p => p.Name != size || p.Kind != "length"))
                        throw new FormatException(path + ": connector " + c.Id + " names \"" + size + "\", which is no length parameter.");
            return def;
        }

        static void ReadLine(FamilyDef def, List<string> w)
        {
            switch (w[0])
            {
                case "category":
                    def.Category = ModelText.Enum<BuiltInCategory>("OST_" + ModelText.At(w, 1));
                    break;
                case "parttype":
                    def.PartType = ModelText.Enum<PartType>(ModelText.At(w, 1));
                    break;
                case "param":
                    string kind = ModelText.At(w, 2);
                    def.Parameters.Add(new ParamDef
                    {
                        Name = ModelText.At(w, 1),
                        Kind = kind,
                        StorageType = kind == "integer" ? StorageType.Integer : kind == "text" ? StorageType.String : StorageType.Double,
                        Value = ModelText.Value(kind, ModelText.At(w, 3)),
                        ReadOnly = w.Count > 4 && w[4] == "readonly",
                    });
                    break;
                case "connector":
                    if (w.Count < 10 || w[2] != "origin" || w[4] != "z" || w[6] != "x")
                        throw new FormatException("expected: connector ID origin X,Y,Z z X,Y,Z x X,Y,Z SHAPE SIZE...");
                    XYZ z = ModelText.Direction(w[5]).Normalize();
                    XYZ x = ModelText.Direction(w[7]);
                    x = (x - z * x.DotProduct(z)).Normalize();
                    if (z.IsZeroLength() || x.IsZeroLength())
                        throw new FormatException("the connector's z and x must be non-zero and not parallel");
                    string shape = w[8];
                    int sizes = shape == "round" ? 1 : 2;
                    if (shape != "round" && shape != "rect" && shape != "oval" || w.Count != 9 + sizes)
                        throw new FormatException("expected \"rect W H\", \"oval W H\" or \"round D\"");
                    def.Connectors.Add(new ConnectorDef
                    {
                        Id = ModelText.Int(w[1]),
                        Origin = ModelText.Point(w[3]) ?? throw new FormatException("cannot read the point " + w[3]),
                        BasisZ = z,
                        BasisX = x,
                        Shape = ModelText.Shape(shape),
                        Sizes = w.Skip(9).Select(s => ModelText.TryNumber(s, out double v) ? (object)(v / ModelText.MmPerFoot) : s).ToArray(),
                    });
                    break;
                default:
                    throw new FormatException("unknown statement \"" + w[0] + "\"");
            }
        }
    }

    /// <summary>A family as read from its file (internal units: feet, radians).</summary>
    internal class FamilyDef
    {
        public string Name;
        public BuiltInCategory Category = BuiltInCategory.OST_GenericModel;
        public PartType PartType = PartType.Undefined;
        public List<ParamDef> Parameters = new List<ParamDef>();
        public List<ConnectorDef> Connectors = new List<ConnectorDef>();
    }

    internal class ParamDef
    {
        public string Name;
        public string Kind;
        public StorageType StorageType;
        public object Value;
        public bool ReadOnly;
    }

    internal class ConnectorDef
    {
        public int Id;
        public XYZ Origin;
        public XYZ BasisZ;
        public XYZ BasisX;
        public ConnectorProfileType Shape;

        /// <summary>Width and height (or the diameter): a length in feet, or a parameter name.</summary>
        public object[] Sizes;
    }
}
