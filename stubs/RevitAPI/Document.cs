// Part of the stand-in for the Revit API: the document, element creation, collectors and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Structure;
using RevitStandIn;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// An in-memory model: elements by id, one object per element. Every change is logged while a
    /// transaction is open so a rollback can undo it; a change with no transaction open throws
    /// (the model-file loader is let through).
    /// </summary>
    public class Document
    {
        readonly SortedDictionary<int, Element> elements = new SortedDictionary<int, Element>();
        readonly List<Action> undoLog = new List<Action>();
        bool undoing;

        internal Document(string title)
        {
            Title = title;
            Create = new Creation.Document(this);
        }

        public string Title { get; }
        public Creation.Document Create { get; }
        public View ActiveView => elements.Values.OfType<View>().FirstOrDefault();

        internal bool Loading { get; set; }
        internal int NextId { get; set; } = 1;
        internal Transaction OpenTransaction { get; set; }
        internal IEnumerable<Element> Elements => elements.Values;
        internal int UndoMark => undoLog.Count;

        public Element GetElement(ElementId id) =>
            id != null && elements.TryGetValue(id.IntegerValue, out Element e) ? e : null;

        public Element GetElement(Reference reference) => GetElement(reference?.ElementId);

        /// <summary>Geometry is worked out when it is read, so there is nothing to regenerate.</summary>
        public void Regenerate()
        {
        }

        /// <summary>Deletes the element after disconnecting it (the curve connectors it was joined to go
        /// too); returns the deleted id.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            Element e = GetElement(elementId) ?? throw new Exceptions.ArgumentException("There is no element " + elementId + ".");
            foreach (Connector c in e.OwnConnectors.ToList())
            {
                var curves = c.Refs.Where(o => o.ConnectorType == ConnectorType.Curve).ToList();
                c.DisconnectAll();
                foreach (Connector o in curves)
                    ((MEPCurve)o.Owner).RemoveCurveConnector(o);
            }
            Changing(() => Insert(e));
            Remove(e);
            return new List<ElementId> { elementId };
        }


        /// <summary>
        /// Loads a family file (see <see cref="FamilyFile"/>); the family is named after the file.
        /// Returns false (and a null family) when the file is missing or the family is loaded already.
        /// </summary>
        public bool LoadFamily(string filename, out Family family)
        {
            family = null;
            string name = Path.GetFileNameWithoutExtension(filename);
            if (!File.Exists(filename) || Elements.OfType<Family>().Any(f => f.Name == name))
                return false;
            family = AddFamily(FamilyFile.Read(filename));
            return true;
        }

        internal Family AddFamily(FamilyDef def)
        {
            var family = new Family(this, def);
            AddElement(family);
            family.Symbol = new FamilySymbol(this, family);
            AddElement(family.Symbol);
            return family;
        }

        /// <summary>Adds a new element under the given id, or the next free one.</summary>
        internal void AddElement(Element e, int id = 0)
        {
            e.Id = new ElementId(id > 0 ? id : NextId);
            NextId = Math.Max(NextId, e.Id.IntegerValue + 1);
            Changing(() => Remove(e));
            Insert(e);
        }

        void Insert(Element e)
        {
            elements[e.Id.IntegerValue] = e;
            e.IsValidObject = true;
        }

        void Remove(Element e)
        {
            elements.Remove(e.Id.IntegerValue);
            e.IsValidObject = false;
        }

        /// <summary>Called before every change with the action that undoes it.</summary>
        internal void Changing(Action undo)
        {
            if (undoing || (Loading && OpenTransaction == null))
                return;
            if (OpenTransaction == null)
                throw new Exceptions.InvalidOperationException("Attempt to modify the model outside of transaction.");
            undoLog.Add(undo);
        }

        /// <summary>Undoes the changes logged after the mark, newest first.</summary>
        internal void UndoTo(int mark)
        {
            undoing = true;
            try
            {
                while (undoLog.Count > mark)
                {
                    Action undo = undoLog[undoLog.Count - 1];
                    undoLog.RemoveAt(undoLog.Count - 1);
                    undo();
                }
            }
            finally
            {
                undoing = false;
            }
        }

        internal void ForgetUndo() => undoLog.Clear();

        /// <summary>The level a new element at height z belongs to: the highest at or below z, else the lowest.</summary>
        internal Level LevelAt(double z)
        {
            var levels = Elements.OfType<Level>().OrderBy(l => l.Elevation).ToList();
            return levels.LastOrDefault(l => l.Elevation <= z + 1e-6) ?? levels.FirstOrDefault();
        }
    }

    /// <summary>Finds elements of the document, in id order.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        IEnumerable<Element> found;

        public FilteredElementCollector(Document document)
        {
            found = document.Elements;
        }

        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(e => e.Category?.Id.IntegerValue == (int)category);
        public FilteredElementCollector WhereElementIsNotElementType() => Where(e => !(e is ElementType));
        public IList<Element> ToElements() => found.ToList();
        public Element FirstElement() => found.FirstOrDefault();
        public IEnumerator<Element> GetEnumerator() => found.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        FilteredElementCollector Where(Func<Element, bool> test)
        {
            found = found.Where(test);
            return this;
        }
    }

    /// <summary>Moves, turns, mirrors and copies elements (ducts and family instances).</summary>
    public static class ElementTransformUtils
    {
        public static void MoveElement(Document document, ElementId elementToMove, XYZ translation) =>
            Get(document, elementToMove).Apply(Transform.CreateTranslation(translation));

        /// <summary>Turns the element by the angle (right-hand rule) about the line.</summary>
        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle) =>
            Get(document, elementToRotate).Apply(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));

        /// <summary>Makes a mirrored copy (not connected); the original is left as it is.</summary>
        public static void MirrorElement(Document document, ElementId elementToMirror, Plane plane)
        {
            Element copy = Get(document, elementToMirror).Copy();
            copy.Apply(Transform.CreateReflection(plane));
        }

        public static ICollection<ElementId> CopyElement(Document document, ElementId elementToCopy, XYZ translation)
        {
            Element copy = Get(document, elementToCopy).Copy();
            copy.Apply(Transform.CreateTranslation(translation));
            return new List<ElementId> { copy.Id };
        }

        static Element Get(Document document, ElementId id) =>
            document.GetElement(id) ?? throw new Exceptions.ArgumentException("There is no element " + id + ".");
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    /// <summary>Element creation of a document.</summary>
    public class Document
    {
        readonly DB.Document document;

        internal Document(DB.Document document)
        {
            this.document = document;
        }

        /// <summary>An instance at the point, not turned; without a level, the level at the point's height.</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, StructuralType structuralType) =>
            NewFamilyInstance(location, symbol, null, level, structuralType);

        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Level level, StructuralType structuralType)
        {
            if (symbol == null)
                throw new Exceptions.ArgumentException("The family symbol is null.");
            var fi = new FamilyInstance(document, symbol, Transform.CreateTranslation(location), level ?? document.LevelAt(location.Z), host);
            document.AddElement(fi);
            return fi;
        }

        /// <summary>
        /// A take-off on the curve for the branch end <paramref name="connector"/> (free, BasisZ pointing
        /// at the curve): the first Junctions rule of the curve's type whose family is TapPerpendicular
        /// or TapAdjustable. A take-off family has its origin on the main's surface, connector 1 on the
        /// branch side and connector 2 at the origin pointing into the main. The instance goes where
        /// the branch's axis enters the curve (MEPCurve.Entry), connector 2 along the branch's
        /// direction, connector 1's width axis along the end's and the family as upright as it can be.
        /// The curve gets a curve connector there joined to connector 2; the branch end is joined to
        /// connector 1 (a duct end moves onto it).
        /// </summary>
        public FamilyInstance NewTakeoffFitting(Connector connector, MEPCurve curve)
        {
            if (connector == null || curve == null)
                throw new Exceptions.ArgumentException("The connector or the curve is null.");
            if (connector.IsConnected)
                throw new Exceptions.InvalidOperationException("The connector is already connected.");
            var rules = (document.GetElement(curve.GetTypeId()) as MEPCurveType)?.RoutingPreferenceManager.Rules(RoutingPreferenceRuleGroupType.Junctions);
            FamilySymbol symbol = rules?.Select(r => document.GetElement(r.MEPPartId) as FamilySymbol).FirstOrDefault(s =>
                s != null && (s.Family.Def.PartType == PartType.TapPerpendicular || s.Family.Def.PartType == PartType.TapAdjustable))
                ?? throw new Exceptions.InvalidOperationException("The duct type has no take-off (TapPerpendicular or TapAdjustable) in its Junctions rules.");
            ConnectorDef c1 = symbol.Family.Def.Connectors.FirstOrDefault(c => c.Id == 1);
            if (c1 == null || symbol.Family.Def.Connectors.All(c => c.Id != 2))
                throw new Exceptions.InvalidOperationException("The take-off family " + symbol.Name + " lacks connector 1 or 2.");
            Transform end = connector.CoordinateSystem;
            XYZ at = curve.Entry(end.Origin, end.BasisZ) ?? throw new Exceptions.ArgumentException("The branch does not point at the duct.");
            var family = new Transform(XYZ.Zero, c1.BasisZ, c1.BasisX, c1.BasisZ.CrossProduct(c1.BasisX)).Inverse;
            Func<double, Transform> turn = s => new Transform(at, -end.BasisZ, end.BasisX * s, end.BasisX.CrossProduct(end.BasisZ) * s).Multiply(family);
            Transform t = turn(1).BasisZ.Z > turn(-1).BasisZ.Z + 1e-9 ? turn(1) : turn(-1);
            var fi = new FamilyInstance(document, symbol, t, curve.ReferenceLevel ?? document.LevelAt(at.Z), null);
            document.AddElement(fi);
            Connector c2 = fi.Manager.Lookup(2);
            curve.AddCurveConnector(0, c2).ConnectTo(c2);
            connector.ConnectTo(fi.Manager.Lookup(1));
            return fi;
        }
    }
}
