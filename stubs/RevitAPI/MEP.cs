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
    /// </summary>
    public class MEPCurve : Element
    {
        readonly Connector[] ends;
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
        public MEPSystem MEPSystem => null;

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

        internal void SetEnds(XYZ s, XYZ e)
        {
            if (s.IsAlmostEqualTo(start) && e.IsAlmostEqualTo(end))
                return;
            XYZ oldS = start, oldE = end;
            Document.Changing(() => { start = oldS; end = oldE; });
            start = s;
            end = e;
        }

        internal void MoveEnd(int id, XYZ point) => SetEnds(id == 0 ? point : start, id == 0 ? end : point);

        internal override IEnumerable<Connector> OwnConnectors => ends;

        internal override void Apply(Transform t) => SetEnds(t.OfPoint(start), t.OfPoint(end));

        internal override Transform ConnectorFrame(int id)
        {
            XYZ z = (id == 0 ? start - end : end - start).Normalize();
            XYZ y = XYZ.BasisZ - z * z.Z;
            y = y.IsZeroLength() ? XYZ.BasisY : y.Normalize();
            return new Transform(id == 0 ? start : end, y.CrossProduct(z), y, z);
        }

        internal override ConnectorProfileType ConnectorShape(int id) => Shape;

        internal override double[] ConnectorSize(int id) =>
            Shape == ConnectorProfileType.Round ? new[] { width } : new[] { width, height };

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

    /// <summary>Placeholder type of <see cref="MEPCurve.MEPSystem"/> (the stand-in has no systems).</summary>
    public class MEPSystem : Element
    {
        MEPSystem() : base(null)
        {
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
            Description = description;
        }

        public ElementId MEPPartId { get; }
        public string Description { get; }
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
        /// takes over the connections of the original's end. Returns the new duct's id.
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
            return piece.Id;
        }
    }
}
