// Part of the stand-in for the Revit API: ducts, duct types, routing preferences and fittings.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A straight run (only ducts here). Connector 0 is at the start, 1 at the end; BasisZ points out
    /// of the run along its axis, BasisY is the part of global +Z square to it (global +Y when the
    /// run is vertical), BasisX = BasisY × BasisZ. A round run reports Width = Height = Diameter, a
    /// rectangular or oval one Diameter = 0.
    /// Curve connectors (ConnectorType.Curve, ids 2, 3, …) sit on the side where a take-off joins the
    /// run: each keeps a point of the axis (its anchor) and a frame fixed in the run's cross-section
    /// frame there (connector 1's bases). A new shape of the run projects the anchors onto the new
    /// axis; moving or turning the run carries them along; a family connector joined to one puts it
    /// onto itself, facing it (as it puts duct ends). A curve connector has the shape and size of
    /// the connector it is joined to (else those it was made with).
    /// </summary>
    public class MEPCurve : Element
    {
        readonly Connector[] ends;
        readonly List<Tap> taps = new List<Tap>();
        XYZ start, end;
        double width, height;

        internal MEPCurve(Document document, XYZ start, XYZ end, double width, double height, Level level)
            : base(document)
        {
            this.start = start;
            this.end = end;
            this.width = width;
            this.height = height;
            ReferenceLevel = level;
            ends = new[] { new Connector(this, 0), new Connector(this, 1) };
            Location = new LocationCurve(this);
            ConnectorManager = new ConnectorManager(this);
        }

        internal virtual ConnectorProfileType Shape => ConnectorProfileType.Invalid;
        internal Line Line => Line.Bound(start, end);

        public override Location Location { get; }
        public ConnectorManager ConnectorManager { get; }
        public Level ReferenceLevel { get; }
        public override ElementId LevelId => ReferenceLevel != null ? ReferenceLevel.Id : ElementId.InvalidElementId;

        public double Diameter
        {
            get => Shape == ConnectorProfileType.Round ? width : 0;
            set
            {
                if (Shape != ConnectorProfileType.Round)
                    throw new Exceptions.InvalidOperationException("Only a round duct has a diameter.");
                SetSize(value, value);
            }
        }

        public double Width
        {
            get => width;
            set => SetSize(value, Shape == ConnectorProfileType.Round ? value : height);
        }

        public double Height
        {
            get => height;
            set => SetSize(Shape == ConnectorProfileType.Round ? value : width, value);
        }

        internal void SetSize(double w, double h)
        {
            if (w <= 0 || h <= 0)
                throw new Exceptions.ArgumentException("A duct size must be positive.");
            double oldW = width, oldH = height;
            Document.Changing(() => { width = oldW; height = oldH; });
            width = w;
            height = h;
        }

        internal void SetEnds(XYZ s, XYZ e) => SetEnds(s, e, null);

        /// <summary>New ends; the anchors, moved by <paramref name="moved"/> if given, go onto the new axis.</summary>
        void SetEnds(XYZ s, XYZ e, Transform moved)
        {
            if (s.IsAlmostEqualTo(start) && e.IsAlmostEqualTo(end))
                return;
            XYZ oldS = start, oldE = end;
            var kept = taps.ToList();
            var anchors = kept.Select(t => t.Anchor).ToList();
            Document.Changing(() =>
            {
                start = oldS;
                end = oldE;
                for (int i = 0; i < kept.Count; i++)
                    kept[i].Anchor = anchors[i];
            });
            start = s;
            end = e;
            foreach (Tap t in taps)
                t.Anchor = OnAxis(moved != null ? moved.OfPoint(t.Anchor) : t.Anchor);
        }

        /// <summary>Puts connector id onto the family connector it is joined to: an end moves there, a
        /// curve connector takes its place, facing it.</summary>
        internal void Follow(int id, Connector other)
        {
            if (id < 2)
                SetEnds(id == 0 ? other.Origin : start, id == 0 ? end : other.Origin);
            else
                Place(taps.First(t => t.Connector.Id == id), Facing(other.CoordinateSystem));
        }

        /// <summary>A new curve connector facing the family connector; id 0 takes the next free id.</summary>
        internal Connector AddCurveConnector(int id, Connector facing) =>
            AddCurveConnector(id, Facing(facing.CoordinateSystem), facing.Shape, facing.Owner.ConnectorSize(facing.Id));

        internal Connector AddCurveConnector(int id, Transform frame, ConnectorProfileType shape, double[] size)
        {
            id = id != 0 ? id : OwnConnectors.Max(c => c.Id) + 1;
            if (id < 2 || OwnConnectors.Any(c => c.Id == id))
                throw new Exceptions.ArgumentException("Element " + Id + " has a connector " + id + " already.");
            var tap = new Tap { Connector = new Connector(this, id), Shape = shape, Size = size };
            Document.Changing(() => taps.Remove(tap));
            taps.Add(tap);
            Place(tap, frame);
            return tap.Connector;
        }

        /// <summary>Disconnects the curve connector and takes it off the run.</summary>
        internal void RemoveCurveConnector(Connector c)
        {
            Tap tap = taps.First(t => t.Connector == c);
            c.DisconnectAll();
            int i = taps.IndexOf(tap);
            Document.Changing(() => taps.Insert(i, tap));
            taps.Remove(tap);
        }

        /// <summary>
        /// Where the line from o along d enters the run (a face of the box of a rectangular or oval
        /// run, the cylinder of a round one) between its ends; null when the line misses it or
        /// points away from it.
        /// </summary>
        internal XYZ Entry(XYZ o, XYZ d)
        {
            Transform f = Axes(start);
            XYZ p = o - start;
            double px = p.DotProduct(f.BasisX), py = p.DotProduct(f.BasisY), dx = d.DotProduct(f.BasisX), dy = d.DotProduct(f.BasisY);
            double tin = double.NegativeInfinity, tout = double.PositiveInfinity;
            if (Shape == ConnectorProfileType.Round)
            {
                double a = dx * dx + dy * dy, b = px * dx + py * dy, disc = b * b - a * (px * px + py * py - width * width / 4);
                if (a < 1e-12 || disc < 0)
                    return null;
                tin = (-b - Math.Sqrt(disc)) / a;
                tout = (-b + Math.Sqrt(disc)) / a;
            }
            else
            {
                foreach (var slab in new[] { new[] { px, dx, width / 2 }, new[] { py, dy, height / 2 } })
                {
                    if (Math.Abs(slab[1]) < 1e-12)
                    {
                        if (Math.Abs(slab[0]) > slab[2])
                            return null;
                        continue;
                    }
                    double t1 = (-slab[2] - slab[0]) / slab[1], t2 = (slab[2] - slab[0]) / slab[1];
                    tin = Math.Max(tin, Math.Min(t1, t2));
                    tout = Math.Min(tout, Math.Max(t1, t2));
                }
            }
            XYZ at = o + d * tin;
            double s = (at - start).DotProduct(f.BasisZ);
            return tin <= tout && tout > 1e-9 && s >= 0 && s <= Line.Length ? at : null;
        }

        internal override IEnumerable<Connector> OwnConnectors => ends.Concat(taps.Select(t => t.Connector));

        internal override void Apply(Transform t) => SetEnds(t.OfPoint(start), t.OfPoint(end), t);

        internal override Transform ConnectorFrame(int id)
        {
            Tap tap = taps.FirstOrDefault(t => t.Connector.Id == id);
            if (tap != null)
                return Axes(tap.Anchor).Multiply(tap.Local);
            XYZ z = (id == 0 ? start - end : end - start).Normalize();
            XYZ y = XYZ.BasisZ - z * z.Z;
            y = y.IsZeroLength() ? XYZ.BasisY : y.Normalize();
            return new Transform(id == 0 ? start : end, y.CrossProduct(z), y, z);
        }

        internal override ConnectorProfileType ConnectorShape(int id) =>
            id < 2 ? Shape : Joined(id)?.Shape ?? taps.First(t => t.Connector.Id == id).Shape;

        internal override double[] ConnectorSize(int id)
        {
            if (id > 1)
            {
                Connector other = Joined(id);
                return other != null ? other.Owner.ConnectorSize(other.Id) : taps.First(t => t.Connector.Id == id).Size;
            }
            return Shape == ConnectorProfileType.Round ? new[] { width } : new[] { width, height };
        }

        Connector Joined(int id) => taps.First(t => t.Connector.Id == id).Connector.Refs.FirstOrDefault(c => c.Owner is FamilyInstance);

        /// <summary>Connector 1's bases at a point.</summary>
        Transform Axes(XYZ origin)
        {
            Transform f = ConnectorFrame(1);
            return new Transform(origin, f.BasisX, f.BasisY, f.BasisZ);
        }

        XYZ OnAxis(XYZ p)
        {
            XYZ u = (end - start).Normalize();
            return start + u * (p - start).DotProduct(u);
        }

        void Place(Tap tap, Transform frame)
        {
            XYZ oldAnchor = tap.Anchor;
            Transform oldLocal = tap.Local;
            Document.Changing(() =>
            {
                tap.Anchor = oldAnchor;
                tap.Local = oldLocal;
            });
            tap.Anchor = OnAxis(frame.Origin);
            tap.Local = Axes(tap.Anchor).Inverse.Multiply(frame);
        }

        /// <summary>The frame of a connector that faces the one of <paramref name="f"/>.</summary>
        static Transform Facing(Transform f) => new Transform(f.Origin, f.BasisX, -f.BasisY, -f.BasisZ);

        class Tap
        {
            public Connector Connector;
            public XYZ Anchor;
            public Transform Local;
            public ConnectorProfileType Shape;
            public double[] Size;
        }

        internal override Parameter MakeBuiltIn(BuiltInParameter parameterId)
        {
            bool round = Shape == ConnectorProfileType.Round;
            string name = parameterId.ToString();
            switch (parameterId)
            {
                case BuiltInParameter.RBS_CURVE_DIAMETER_PARAM:
                    return round ? new Parameter(this, name, () => Diameter, v => Diameter = v) : null;
                case BuiltInParameter.RBS_CURVE_WIDTH_PARAM:
                    return round ? null : new Parameter(this, name, () => Width, v => Width = v);
                case BuiltInParameter.RBS_CURVE_HEIGHT_PARAM:
                    return round ? null : new Parameter(this, name, () => Height, v => Height = v);
                case BuiltInParameter.RBS_OFFSET_PARAM:
                    Func<double> middle = () => (start.Z + end.Z) / 2 - (ReferenceLevel != null ? ReferenceLevel.Elevation : 0);
                    return new Parameter(this, name, middle, v => Apply(Transform.CreateTranslation(new XYZ(0, 0, v - middle()))));
            }
            return null;
        }
    }

    public class MEPCurveType : ElementType
    {
        internal MEPCurveType(Document document) : base(document)
        {
            RoutingPreferenceManager = new RoutingPreferenceManager(document);
        }

        public RoutingPreferenceManager RoutingPreferenceManager { get; }
    }

    public enum RoutingPreferenceRuleGroupType
    {
        Elbows,
        Junctions,
        Crosses,
        Transitions,
        TransitionsRectangularToRound,
        Unions,
        MechanicalJoints,
    }

    public class RoutingPreferenceRule
    {
        public RoutingPreferenceRule(ElementId partId, string description)
        {
            MEPPartId = partId;
        }

        public ElementId MEPPartId { get; }
    }

    /// <summary>The fitting rules of a duct type, an ordered list per group.</summary>
    public class RoutingPreferenceManager
    {
        readonly Document document;
        readonly Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>> rules =
            new Dictionary<RoutingPreferenceRuleGroupType, List<RoutingPreferenceRule>>();

        internal RoutingPreferenceManager(Document document)
        {
            this.document = document;
        }

        internal List<RoutingPreferenceRule> Rules(RoutingPreferenceRuleGroupType group)
        {
            if (!rules.TryGetValue(group, out List<RoutingPreferenceRule> list))
                rules[group] = list = new List<RoutingPreferenceRule>();
            return list;
        }

        public int GetNumberOfRules(RoutingPreferenceRuleGroupType groupType) => Rules(groupType).Count;

        public RoutingPreferenceRule GetRule(RoutingPreferenceRuleGroupType groupType, int index)
        {
            List<RoutingPreferenceRule> list = Rules(groupType);
            if (index < 0 || index >= list.Count)
                throw new Exceptions.ArgumentException("There is no rule " + index + " in " + groupType + ".");
            return list[index];
        }

        public void AddRule(RoutingPreferenceRuleGroupType groupType, RoutingPreferenceRule rule) =>
            AddRule(groupType, rule, GetNumberOfRules(groupType));

        public void AddRule(RoutingPreferenceRuleGroupType groupType, RoutingPreferenceRule rule, int index)
        {
            List<RoutingPreferenceRule> list = Rules(groupType);
            if (index < 0 || index > list.Count)
                throw new Exceptions.ArgumentException("Index " + index + " is out of range in " + groupType + ".");
            Keep(list);
            list.Insert(index, rule);
        }

        public void RemoveRule(RoutingPreferenceRuleGroupType groupType, int index)
        {
            GetRule(groupType, index);
            List<RoutingPreferenceRule> list = Rules(groupType);
            Keep(list);
            list.RemoveAt(index);
        }

        void Keep(List<RoutingPreferenceRule> list)
        {
            var old = list.ToList();
            document.Changing(() =>
            {
                list.Clear();
                list.AddRange(old);
            });
        }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    /// <summary>A duct; its shape comes from its type.</summary>
    public class Duct : MEPCurve
    {
        DuctType ductType;

        internal Duct(Document document, DuctType type, XYZ start, XYZ end, double width, double height, Level level)
            : base(document, start, end, width, height, level)
        {
            ductType = type;
        }

        internal override ConnectorProfileType Shape => ductType.Shape;
        public override string Name => ductType.Name;
        public override Category Category => Category.Of(BuiltInCategory.OST_DuctCurves);
        public override ElementId GetTypeId() => ductType.Id;

        public DuctType DuctType
        {
            get => ductType;
            set
            {
                DuctType old = ductType;
                Document.Changing(() => ductType = old);
                ductType = value;
            }
        }

        /// <summary>A duct of the type's default size (the system type is not used).</summary>
        public static Duct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint)
        {
            DuctType type = TypeOf(document, ductTypeId);
            Line.CreateBound(startPoint, endPoint);
            double[] size = type.DefaultSize;
            var duct = new Duct(document, type, startPoint, endPoint, size[0], size[1], LevelOf(document, levelId));
            document.AddElement(duct);
            return duct;
        }

        /// <summary>A duct from a connector: its start is joined to the connector, its size taken
        /// from the connector when the shapes match, else the type's default size.</summary>
        public static Duct Create(Document document, ElementId ductTypeId, ElementId levelId, Connector startConnector, XYZ endPoint)
        {
            DuctType type = TypeOf(document, ductTypeId);
            Line.CreateBound(startConnector.Origin, endPoint);
            double[] size = startConnector.Shape == type.Shape ? new[] { startConnector.Width, startConnector.Height } : type.DefaultSize;
            var duct = new Duct(document, type, startConnector.Origin, endPoint, size[0], size[1], LevelOf(document, levelId));
            document.AddElement(duct);
            duct.ConnectorManager.Lookup(0).ConnectTo(startConnector);
            return duct;
        }

        static DuctType TypeOf(Document document, ElementId id) =>
            document.GetElement(id) as DuctType ?? throw new Exceptions.ArgumentException("Element " + id + " is not a duct type.");

        static Level LevelOf(Document document, ElementId id) =>
            document.GetElement(id) as Level ?? throw new Exceptions.ArgumentException("Element " + id + " is not a level.");

        internal override Element Copy()
        {
            var copy = new Duct(Document, ductType, Line.Origin, Line.GetEndPoint(1), Width, Height, ReferenceLevel);
            Document.AddElement(copy);
            return copy;
        }
    }

    /// <summary>A duct type: shape, routing preferences and DUCT_CONN_STYLE_TYPE (integer).</summary>
    public class DuctType : MEPCurveType
    {
        readonly string name;

        internal DuctType(Document document, string name, ConnectorProfileType shape) : base(document)
        {
            this.name = name;
            Shape = shape;
        }

        public override string Name => name;
        public ConnectorProfileType Shape { get; }

        /// <summary>Size of a new duct of this type: 400 x 200 mm, round ones Ø 200 mm.</summary>
        internal double[] DefaultSize =>
            Shape == ConnectorProfileType.Round ? new[] { 200 / 304.8, 200 / 304.8 } : new[] { 400 / 304.8, 200 / 304.8 };

        internal override Parameter MakeBuiltIn(BuiltInParameter parameterId) =>
            parameterId == BuiltInParameter.DUCT_CONN_STYLE_TYPE
                ? new Parameter(this, parameterId.ToString(), StorageType.Integer, 0, false, "integer") : null;
    }

    public class MechanicalFitting : MEPModel
    {
        internal MechanicalFitting(FamilyInstance owner) : base(owner)
        {
        }

        public PartType PartType => Owner.Def.PartType;
    }

    public static class MechanicalUtils
    {
        /// <summary>
        /// Splits a duct at the point (projected onto its axis; it must fall inside the duct). The
        /// original keeps start→point; a new duct of the same type, size and level gets point→end and
        /// takes over the connections of the original's end, and the curve connectors past the point
        /// with theirs (numbered anew). Returns the new duct's id.
        /// </summary>
        public static ElementId BreakCurve(Document document, ElementId ductId, XYZ point)
        {
            var duct = document.GetElement(ductId) as Duct ?? throw new Exceptions.ArgumentException("Element " + ductId + " is not a duct.");
            Line line = duct.Line;
            IntersectionResult at = line.Project(point);
            if (at.Parameter < 1e-6 || at.Parameter > line.Length - 1e-6)
                throw new Exceptions.ArgumentException("The point is not inside the duct.");
            XYZ end = line.GetEndPoint(1);
            Connector oldEnd = duct.ConnectorManager.Lookup(1);
            var joined = oldEnd.Refs.ToList();
            oldEnd.DisconnectAll();
            duct.SetEnds(line.Origin, at.XYZPoint);
            var piece = (Duct)duct.Copy();
            piece.SetEnds(at.XYZPoint, end);
            foreach (Connector c in joined)
                piece.ConnectorManager.Lookup(1).ConnectTo(c);
            foreach (Connector c in duct.OwnConnectors.Where(c => c.Id > 1 && (c.Origin - at.XYZPoint).DotProduct(line.Direction) > 0).ToList())
            {
                var refs = c.Refs.ToList();
                Connector moved = piece.AddCurveConnector(0, c.CoordinateSystem, c.Shape, duct.ConnectorSize(c.Id));
                duct.RemoveCurveConnector(c);
                foreach (Connector o in refs)
                    moved.ConnectTo(o);
            }
            return piece.Id;
        }
    }
}
