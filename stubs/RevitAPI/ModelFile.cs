// Part of the stand-in for the Revit API: reads and prints the stand-in's model files.
//
// Model file format: UTF-8 text, one statement a line, "#" starts a comment, words with spaces go
// in double quotes. Points are X,Y,Z in mm (no spaces), directions x,y,z (any length), angles in
// degrees. Statements may come in any order (levels and duct types are read first, connections last).
//
//   level L1 0                       name, elevation
//   view CeilingPlan L1              ViewType (FloorPlan, CeilingPlan, Elevation, ThreeD, Section),
//                                    optional level (GenLevel, plans only); the first view is active
//   ducttype rect rect [connstyle 1] name, shape (rect|round|oval), DUCT_CONN_STYLE_TYPE;
//                                    types "rect" and "round" are added if the file lacks them
//   routing rect Elbows 矩形弯头 [...]  duct type, RoutingPreferenceRuleGroupType, family names in order
//   duct 1 rect 800 400 0,0,3000 10000,0,3000 [type NAME]     id, shape, width height | diameter,
//                                    start, end; type defaults to the one named like the shape
//   terminal 5 风口 2000,1500,2600 [rot DEG] [z 0,0,-1 x 1,0,0] [mirrored]
//   fitting 7 Y型三通 5000,0,3000 [rot DEG] [z a,b,c x a,b,c] [mirrored]
//                                    a family instance (both words mean the same; the family's
//                                    category decides). Its axes: x, y = z × x (negated if mirrored)
//                                    and z, then turned by rot about global Z; default: no turn
//   param 7 弯头半径 150              instance parameter value (length mm, angle deg, number, integer, text)
//   connect 1:1 7:2                  element:connector joined to element:connector; a duct's curve
//                                    connector (id 2, 3, …) that does not exist yet is made at the
//                                    other side's connector, facing it (connect 1:2 27:2)
//
// Ducts and instances belong to the highest level at or below them (else the lowest level). Without
// a level line there is "level L1 0"; without a view line, "view FloorPlan <first level>". Families
// are found by name as "<name>.rfa" in the model file's folder, then in FamilyFile.SearchFolders.
// Print writes the same statements (levels, views, duct types, routing, elements in id order each
// with its parameters, connections), mm rounded to 0.1, angles to 0.001 degree and directions to 4
// decimals. An instance turned only about global Z is printed with "rot", others with "z ... x ...";
// such a tilted one may move in the 4th decimal when it is read and printed again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace RevitStandIn
{
    /// <summary>Loads a document from a model file and prints one.</summary>
    public static class ModelFile
    {
        static readonly string[] order = { "level", "ducttype", "view", "routing", "duct", "terminal", "fitting", "param", "connect" };

        public static Document Load(string path) =>
            Parse(File.ReadAllText(path, Encoding.UTF8), Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileName(path));

        public static Document Parse(string text, string baseDirectory) => Parse(text, baseDirectory, "model");

        static Document Parse(string text, string folder, string source)
        {
            var lines = text.Split('\n').Select((l, i) => new { Words = ModelText.Words(l), Line = i + 1 })
                .Where(l => l.Words.Count > 0).ToList();
            foreach (var l in lines.Where(l => Array.IndexOf(order, l.Words[0]) < 0))
                throw new FormatException(source + ":" + l.Line + ": unknown statement \"" + l.Words[0] + "\"");
            var doc = new Document(Path.GetFileNameWithoutExtension(source)) { Loading = true };
            var reader = new Reader(doc, folder);
            foreach (var l in lines.Where(l => l.Words[0] == "duct" || l.Words[0] == "terminal" || l.Words[0] == "fitting"))
                if (int.TryParse(l.Words[1], out int id))
                    doc.NextId = Math.Max(doc.NextId, id + 1);
            foreach (string statement in order)
            {
                if (statement == "view")
                    reader.Defaults();
                foreach (var l in lines.Where(l => l.Words[0] == statement))
                {
                    try
                    {
                        reader.Read(l.Words);
                    }
                    catch (Exception e)
                    {
                        throw new FormatException(source + ":" + l.Line + ": " + e.Message);
                    }
                }
            }
            if (!doc.Elements.OfType<View>().Any())
                doc.AddElement(new View(doc, ViewType.FloorPlan, doc.Elements.OfType<Level>().First()));
            doc.Loading = false;
            return doc;
        }

        /// <summary>Writes every element of the document as model-file statements.</summary>
        public static void Print(Document doc, TextWriter output)
        {
            var all = doc.Elements.ToList();
            foreach (Level l in all.OfType<Level>())
                output.WriteLine("level " + ModelText.Quote(l.Name) + " " + ModelText.Mm(l.Elevation));
            foreach (View v in all.OfType<View>())
                output.WriteLine("view " + v.ViewType + (v.GenLevel != null ? " " + ModelText.Quote(v.GenLevel.Name) : ""));
            foreach (DuctType t in all.OfType<DuctType>())
            {
                int style = t.get_Parameter(BuiltInParameter.DUCT_CONN_STYLE_TYPE).AsInteger();
                output.WriteLine("ducttype " + ModelText.Quote(t.Name) + " " + ModelText.Shape(t.Shape) + (style != 0 ? " connstyle " + style : ""));
            }
            foreach (DuctType t in all.OfType<DuctType>())
                foreach (RoutingPreferenceRuleGroupType g in Enum.GetValues(typeof(RoutingPreferenceRuleGroupType)))
                {
                    var names = t.RoutingPreferenceManager.Rules(g).Select(r => doc.GetElement(r.MEPPartId) as FamilySymbol)
                        .Where(s => s != null).Select(s => ModelText.Quote(s.FamilyName)).ToList();
                    if (names.Count > 0)
                        output.WriteLine("routing " + ModelText.Quote(t.Name) + " " + g + " " + string.Join(" ", names));
                }
            foreach (Element e in all)
            {
                if (e is Duct d)
                {
                    string shape = ModelText.Shape(d.DuctType.Shape);
                    output.WriteLine("duct " + d.Id + " " + shape + " " + ModelText.Mm(d.Width)
                        + (shape == "round" ? "" : " " + ModelText.Mm(d.Height))
                        + " " + ModelText.Point(d.Line.Origin) + " " + ModelText.Point(d.Line.GetEndPoint(1))
                        + (d.DuctType.Name != shape ? " type " + ModelText.Quote(d.DuctType.Name) : ""));
                }
                else if (e is FamilyInstance fi)
                {
                    Transform t = fi.GetTransform();
                    string turn = " z " + ModelText.Direction(t.BasisZ) + " x " + ModelText.Direction(t.BasisX);
                    if (t.BasisZ.IsAlmostEqualTo(XYZ.BasisZ))
                    {
                        string angle = ModelText.Angle(Math.Atan2(t.BasisX.Y, t.BasisX.X));
                        turn = angle == "0" ? "" : " rot " + angle;
                    }
                    output.WriteLine((fi.Category.Id.IntegerValue == (int)BuiltInCategory.OST_DuctTerminal ? "terminal " : "fitting ")
                        + fi.Id + " " + ModelText.Quote(fi.Symbol.FamilyName) + " " + ModelText.Point(t.Origin)
                        + turn + (t.HasReflection ? " mirrored" : ""));
                    foreach (Parameter p in fi.Parameters)
                        output.WriteLine("param " + fi.Id + " " + ModelText.Quote(p.Definition.Name) + " " + ModelText.Format(p.Kind, p.Value));
                }
            }
            foreach (Element e in all)
                foreach (Connector c in e.OwnConnectors)
                    foreach (Connector o in c.Refs)
                        if (e.Id.IntegerValue < o.Owner.Id.IntegerValue)
                            output.WriteLine("connect " + e.Id + ":" + c.Id + " " + o.Owner.Id + ":" + o.Id);
            output.Flush();
        }

        /// <summary>Reads one statement at a time into the document.</summary>
        class Reader
        {
            readonly Document doc;
            readonly string folder;

            public Reader(Document doc, string folder)
            {
                this.doc = doc;
                this.folder = folder;
            }

            /// <summary>The default duct types and level, made after the file's own.</summary>
            public void Defaults()
            {
                foreach (string name in new[] { "rect", "round" })
                    if (TypeNamed(name) == null)
                        doc.AddElement(new DuctType(doc, name, ModelText.Shape(name)));
                if (!doc.Elements.OfType<Level>().Any())
                    doc.AddElement(new Level(doc, "L1", 0));
            }

            public void Read(List<string> w)
            {
                switch (w[0])
                {
                    case "level":
                        if (doc.Elements.OfType<Level>().Any(l => l.Name == ModelText.At(w, 1)))
                            throw new FormatException("level " + w[1] + " is defined twice");
                        doc.AddElement(new Level(doc, w[1], ModelText.Length(ModelText.At(w, 2))));
                        break;
                    case "view":
                        Level level = w.Count > 2 ? LevelNamed(w[2]) : null;
                        doc.AddElement(new View(doc, ModelText.Enum<ViewType>(ModelText.At(w, 1)), level));
                        break;
                    case "ducttype":
                        if (TypeNamed(ModelText.At(w, 1)) != null)
                            throw new FormatException("duct type " + w[1] + " is defined twice");
                        var type = new DuctType(doc, w[1], ModelText.Shape(ModelText.At(w, 2)));
                        doc.AddElement(type);
                        if (w.Count > 3)
                            type.get_Parameter(BuiltInParameter.DUCT_CONN_STYLE_TYPE).SetValue(ModelText.Int(Option(w, 3, "connstyle")));
                        break;
                    case "routing":
                        DuctType owner = TypeNamed(ModelText.At(w, 1)) ?? throw new FormatException("no duct type " + w[1]);
                        var group = ModelText.Enum<RoutingPreferenceRuleGroupType>(ModelText.At(w, 2));
                        foreach (string family in w.Skip(3))
                            owner.RoutingPreferenceManager.AddRule(group, new RoutingPreferenceRule(Symbol(family).Id, ""));
                        break;
                    case "duct":
                        ReadDuct(w);
                        break;
                    case "terminal":
                    case "fitting":
                        ReadInstance(w);
                        break;
                    case "param":
                        Element e = Element(ModelText.At(w, 1));
                        Parameter p = e.LookupParameter(ModelText.At(w, 2));
                        if (!(e is FamilyInstance) || p == null || w.Count != 4)
                            throw new FormatException("element " + w[1] + " has no family parameter " + w[2] + ", or no single value is given");
                        p.SetValue(ModelText.Value(p.Kind, w[3]));
                        break;
                    case "connect":
                        if (w.Count != 3)
                            throw new FormatException("expected: connect ID:CONNECTOR ID:CONNECTOR");
                        Connector(w[1], w[2]).ConnectTo(Connector(w[2], w[1]));
                        break;
                }
            }

            void ReadDuct(List<string> w)
            {
                string shape = ModelText.At(w, 2);
                int n = shape == "round" ? 4 : 5;
                if (w.Count != n + 2 && w.Count != n + 4)
                    throw new FormatException("expected: duct ID SHAPE WIDTH HEIGHT|DIAMETER START END [type NAME]");
                string typeName = w.Count > n + 2 ? Option(w, n + 2, "type") : shape;
                DuctType type = TypeNamed(typeName) ?? throw new FormatException("no duct type " + typeName);
                if (type.Shape != ModelText.Shape(shape))
                    throw new FormatException("duct type " + type.Name + " is not " + shape);
                double width = ModelText.Length(w[3]), height = ModelText.Length(w[n - 1]);
                XYZ start = Point(w[n]), end = Point(w[n + 1]);
                Line.CreateBound(start, end);
                AddWithId(new Duct(doc, type, start, end, width, height, doc.LevelAt(Math.Min(start.Z, end.Z))), w[1]);
            }

            void ReadInstance(List<string> w)
            {
                FamilySymbol symbol = Symbol(ModelText.At(w, 2));
                XYZ origin = Point(ModelText.At(w, 3));
                XYZ x = XYZ.BasisX, z = XYZ.BasisZ;
                double rot = 0;
                bool mirrored = false;
                for (int i = 4; i < w.Count; i++)
                {
                    if (w[i] == "rot")
                        rot = ModelText.Number(ModelText.At(w, ++i)) * Math.PI / 180;
                    else if (w[i] == "z")
                        z = ModelText.Direction(ModelText.At(w, ++i)).Normalize();
                    else if (w[i] == "x")
                        x = ModelText.Direction(ModelText.At(w, ++i));
                    else if (w[i] == "mirrored")
                        mirrored = true;
                    else
                        throw new FormatException("unknown word \"" + w[i] + "\"");
                }
                x = (x - z * x.DotProduct(z)).Normalize();
                if (z.IsZeroLength() || x.IsZeroLength())
                    throw new FormatException("z and x must be non-zero and not parallel");
                XYZ y = mirrored ? x.CrossProduct(z) : z.CrossProduct(x);
                Transform t = Transform.CreateRotationAtPoint(XYZ.BasisZ, rot, XYZ.Zero).Multiply(new Transform(XYZ.Zero, x, y, z));
                t = Transform.CreateTranslation(origin).Multiply(t);
                symbol.Activate();
                AddWithId(new FamilyInstance(doc, symbol, t, doc.LevelAt(origin.Z), null), w[1]);
            }

            void AddWithId(Element e, string id)
            {
                int n = ModelText.Int(id);
                if (n <= 0 || doc.GetElement(new ElementId(n)) != null)
                    throw new FormatException("element id " + id + " is not positive or is used twice");
                doc.AddElement(e, n);
            }

            FamilySymbol Symbol(string family)
            {
                Family f = doc.Elements.OfType<Family>().FirstOrDefault(x => x.Name == family);
                if (f == null)
                {
                    string path = FamilyFile.Find(family, folder) ?? throw new FormatException("no family file " + family + ".rfa");
                    f = doc.AddFamily(FamilyFile.Read(path));
                }
                return f.Symbol;
            }

            static string Option(List<string> w, int i, string word) =>
                w[i] == word ? ModelText.At(w, i + 1) : throw new FormatException("expected \"" + word + "\" instead of \"" + w[i] + "\"");

            static XYZ Point(string s) => ModelText.Point(s) ?? throw new FormatException("cannot read the point " + s);

            DuctType TypeNamed(string name) => doc.Elements.OfType<DuctType>().FirstOrDefault(t => t.Name == name);

            Level LevelNamed(string name) =>
                doc.Elements.OfType<Level>().FirstOrDefault(l => l.Name == name) ?? throw new FormatException("no level " + name);

            Element Element(string id) => doc.GetElement(new ElementId(ModelText.Int(id))) ?? throw new FormatException("no element " + id);

            /// <summary>The connector s; a missing curve connector of a duct is made facing <paramref name="other"/>.</summary>
            Connector Connector(string s, string other = null)
            {
                string[] parts = s.Split(':');
                if (parts.Length != 2)
                    throw new FormatException("expected ID:CONNECTOR instead of " + s);
                Element e = Element(parts[0]);
                int id = ModelText.Int(parts[1]);
                Connector c = e.OwnConnectors.FirstOrDefault(x => x.Id == id);
                if (c == null && id > 1 && e is MEPCurve curve && other != null && Connector(other).Owner is FamilyInstance)
                    c = curve.AddCurveConnector(id, Connector(other));
                return c ?? throw new FormatException("element " + parts[0] + " has no connector " + parts[1]);
            }
        }
    }

    /// <summary>Words, numbers and points of model and family files.</summary>
    internal static class ModelText
    {
        internal const double MmPerFoot = 304.8;
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>The words of a line; "..." keeps spaces; a word starting with # ends the line.</summary>
        internal static List<string> Words(string line)
        {
            var words = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                if (char.IsWhiteSpace(line[i]))
                {
                    i++;
                    continue;
                }
                if (line[i] == '#')
                    break;
                int start = line[i] == '"' ? i + 1 : i;
                int end = line[i] == '"' ? line.IndexOf('"', start) : line.IndexOfAny(new[] { ' ', '\t', '\r' }, start);
                if (end < 0)
                    end = line.Length;
                words.Add(line.Substring(start, end - start));
                i = end + 1;
            }
            return words;
        }

        internal static string At(List<string> w, int i) =>
            i < w.Count ? w[i] : throw new FormatException("\"" + w[0] + "\" needs more words");

        internal static string Quote(string s) =>
            s.Length == 0 || s.Any(char.IsWhiteSpace) || s.StartsWith("#") || s.StartsWith("\"") ? "\"" + s + "\"" : s;

        internal static bool TryNumber(string s, out double v) =>
            double.TryParse(s, NumberStyles.Float, inv, out v);

        internal static double Number(string s) =>
            TryNumber(s, out double v) ? v : throw new FormatException("\"" + s + "\" is not a number");

        internal static int Int(string s) =>
            int.TryParse(s, NumberStyles.Integer, inv, out int v) ? v : throw new FormatException("\"" + s + "\" is not a whole number");

        internal static double Length(string mm) => Number(mm) / MmPerFoot;

        internal static T Enum<T>(string s) where T : struct =>
            System.Enum.TryParse(s, false, out T v) && System.Enum.IsDefined(typeof(T), v) && s.Length > 0 && !char.IsDigit(s[0])
                ? v : throw new FormatException("\"" + s + "\" is not one of " + string.Join(", ", System.Enum.GetNames(typeof(T))));

        /// <summary>x,y,z without converting units.</summary>
        internal static XYZ Direction(string s)
        {
            string[] p = s.Split(',');
            if (p.Length != 3 || !TryNumber(p[0], out double x) || !TryNumber(p[1], out double y) || !TryNumber(p[2], out double z))
                throw new FormatException("cannot read the direction " + s);
            return new XYZ(x, y, z);
        }

        /// <summary>A point X,Y,Z in mm, in feet; null if it cannot be read.</summary>
        internal static XYZ Point(string s)
        {
            string[] p = s.Split(',');
            if (p.Length != 3 || !TryNumber(p[0], out double x) || !TryNumber(p[1], out double y) || !TryNumber(p[2], out double z))
                return null;
            return new XYZ(x, y, z) / MmPerFoot;
        }

        internal static ConnectorProfileType Shape(string s) =>
            s == "rect" ? ConnectorProfileType.Rectangular : s == "round" ? ConnectorProfileType.Round
            : s == "oval" ? ConnectorProfileType.Oval : throw new FormatException("\"" + s + "\" is not rect, round or oval");

        internal static string Shape(ConnectorProfileType s) =>
            s == ConnectorProfileType.Round ? "round" : s == ConnectorProfileType.Oval ? "oval" : "rect";

        /// <summary>A family parameter value in internal units (lengths feet, angles radians).</summary>
        internal static object Value(string kind, string s)
        {
            switch (kind)
            {
                case "length": return Length(s);
                case "angle": return Number(s) * Math.PI / 180;
                case "number": return Number(s);
                case "integer": return Int(s);
                case "text": return s;
            }
            throw new FormatException("\"" + kind + "\" is not length, angle, number, integer or text");
        }

        internal static string Format(string kind, object v)
        {
            switch (kind)
            {
                case "length": return Mm((double)v);
                case "angle": return Angle((double)v);
                case "number": return Round((double)v, "0.####");
                case "integer": return ((int)v).ToString(inv);
            }
            return Quote((string)v);
        }

        internal static string Angle(double radians) => Round(radians * 180 / Math.PI, "0.###");

        internal static string Mm(double feet) => Round(feet * MmPerFoot, "0.#");

        internal static string Point(XYZ p) => Mm(p.X) + "," + Mm(p.Y) + "," + Mm(p.Z);

        internal static string Direction(XYZ d) =>
            Round(d.X, "0.####") + "," + Round(d.Y, "0.####") + "," + Round(d.Z, "0.####");

        static string Round(double v, string format)
        {
            string s = v.ToString(format, inv);
            return s == "-0" ? "0" : s;
        }
    }
}
