// Part of the stand-in for the Revit API: elements, ids, categories, parameters, levels, views and families.
using System;
using System.Collections.Generic;
using System.Linq;
using RevitStandIn;

namespace Autodesk.Revit.DB
{
    /// <summary>An element id with value equality; <c>==</c> and <c>!=</c> accept null.</summary>
    public class ElementId
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }
        public static ElementId InvalidElementId => new ElementId(-1);

        public override bool Equals(object obj) => obj is ElementId other && other.IntegerValue == IntegerValue;
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString();
        public static bool operator ==(ElementId a, ElementId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public enum BuiltInCategory
    {
        OST_DuctCurves = -2008000,
        OST_DuctFitting = -2008010,
        OST_DuctTerminal = -2008013,
        OST_DuctAccessory = -2008016,
        OST_MechanicalEquipment = -2001140,
        OST_GenericModel = -2000151,
    }

    /// <summary>A category; <c>Id.IntegerValue == (int)BuiltInCategory</c>. Not an element.</summary>
    public class Category
    {
        static readonly Dictionary<BuiltInCategory, Category> all = new Dictionary<BuiltInCategory, Category>();

        Category(BuiltInCategory category, string name)
        {
            Id = new ElementId((int)category);
            Name = name;
        }

        public ElementId Id { get; }
        public string Name { get; }

        /// <summary>
        /// Here one shared Category object per built-in category serves every document, and the
        /// table is filled on first use under a lock; in Revit, categories are looked up per
        /// document.
        /// </summary>
        internal static Category Of(BuiltInCategory c)
        {
            lock (all)
            {
                if (all.Count == 0)
                {
                    all[BuiltInCategory.OST_DuctCurves] = new Category(BuiltInCategory.OST_DuctCurves, "Ducts");
                    all[BuiltInCategory.OST_DuctFitting] = new Category(BuiltInCategory.OST_DuctFitting, "Duct Fittings");
                    all[BuiltInCategory.OST_DuctTerminal] = new Category(BuiltInCategory.OST_DuctTerminal, "Air Terminals");
                    all[BuiltInCategory.OST_DuctAccessory] = new Category(BuiltInCategory.OST_DuctAccessory, "Duct Accessories");
                    all[BuiltInCategory.OST_MechanicalEquipment] = new Category(BuiltInCategory.OST_MechanicalEquipment, "Mechanical Equipment");
                    all[BuiltInCategory.OST_GenericModel] = new Category(BuiltInCategory.OST_GenericModel, "Generic Models");
                }
                return all[c];
            }
        }
    }

    /// <summary>
    /// Apart from INVALID, these members count up from 0 here, while Revit gives its built-in
    /// parameters negative ids, so only the member names match Revit's and the numbers do not.
    /// </summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        INSTANCE_FREE_HOST_OFFSET_PARAM,
        RBS_CURVE_DIAMETER_PARAM,
        RBS_CURVE_WIDTH_PARAM,
        RBS_CURVE_HEIGHT_PARAM,
        RBS_OFFSET_PARAM,
        DUCT_CONN_STYLE_TYPE,
    }

    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId,
    }

    public class Definition
    {
        internal Definition(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// A parameter: a stored value (family parameters, duct type settings) or one computed from its
    /// element (sizes, offsets). Set(int) on a double parameter and Set(double) on an integer one
    /// convert the number; setting a read-only parameter throws.
    /// </summary>
    public class Parameter
    {
        readonly Element owner;
        readonly Func<object> get;
        readonly Action<object> set;
        object value;

        internal Parameter(Element owner, string name, StorageType type, object value, bool readOnly, string kind)
        {
            this.owner = owner;
            Definition = new Definition(name);
            StorageType = type;
            this.value = value;
            IsReadOnly = readOnly;
            Kind = kind;
        }

        internal Parameter(Element owner, string name, Func<double> get, Action<double> set)
        {
            this.owner = owner;
            Definition = new Definition(name);
            StorageType = StorageType.Double;
            this.get = () => get();
            this.set = v => set((double)v);
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; }

        /// <summary>The family-file kind (length, angle, number, integer, text); null for built-ins.</summary>
        internal string Kind { get; }

        internal object Value => get != null ? get() : value;

        public bool Set(double value)
        {
            if (StorageType == StorageType.Integer)
                return Store((int)Math.Round(value));
            return StorageType == StorageType.Double && Store(value);
        }

        public bool Set(int value)
        {
            if (StorageType == StorageType.Double)
                return Store((double)value);
            return StorageType == StorageType.Integer && Store(value);
        }

        public bool Set(string value) => StorageType == StorageType.String && Store(value);

        public double AsDouble() => StorageType == StorageType.Double ? (double)Value : StorageType == StorageType.Integer ? (int)Value : 0;
        public int AsInteger() => StorageType == StorageType.Integer ? (int)Value : 0;

        bool Store(object v)
        {
            if (IsReadOnly)
                throw new Exceptions.InvalidOperationException("The parameter " + Definition.Name + " is read-only.");
            SetValue(v);
            return true;
        }

        /// <summary>Sets the value without the read-only check (model loading).</summary>
        internal void SetValue(object v)
        {
            if (set != null)
            {
                set(v);
                return;
            }
            object old = value;
            owner.Document.Changing(() => value = old);
            value = v;
        }
    }

    /// <summary>
    /// Base of all elements. An element keeps its id and object for its lifetime; a deleted one is
    /// invalid until a rollback brings it back.
    /// </summary>
    public class Element
    {
        readonly Dictionary<BuiltInParameter, Parameter> builtIns = new Dictionary<BuiltInParameter, Parameter>();

        internal Element(Document document)
        {
            Document = document;
        }

        public ElementId Id { get; internal set; }
        public Document Document { get; }
        public bool IsValidObject { get; internal set; }
        public string UniqueId => "5d1e5c2a-0000-4000-8000-000000000000-" + Id.IntegerValue.ToString("x8");
        public virtual string Name => "";
        public virtual Category Category => null;
        public virtual Location Location => null;
        public virtual ElementId LevelId => ElementId.InvalidElementId;
        public virtual ElementId GetTypeId() => ElementId.InvalidElementId;

        /// <summary>A built-in parameter, or else a family parameter named like it.</summary>
        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            if (!builtIns.TryGetValue(parameterId, out Parameter p))
            {
                p = MakeBuiltIn(parameterId);
                if (p != null)
                    builtIns[parameterId] = p;
            }
            // The fallback to a family parameter whose name is the enum member's text exists only
            // in this stub; Revit's get_Parameter finds built-in parameters only and gives null
            // when the element has none.
            return p ?? LookupParameter(parameterId.ToString());
        }

        public Parameter LookupParameter(string name) => Parameters.FirstOrDefault(p => p.Definition.Name == name);

        internal virtual Parameter MakeBuiltIn(BuiltInParameter parameterId) => null;
        internal virtual IEnumerable<Parameter> Parameters => Enumerable.Empty<Parameter>();
        internal virtual IEnumerable<Connector> OwnConnectors => Enumerable.Empty<Connector>();

        /// <summary>Moves, turns or mirrors the element.</summary>
        internal virtual void Apply(Transform t) =>
            throw new Exceptions.ArgumentException("Element " + Id + " cannot be moved.");

        /// <summary>A new unconnected element like this one, added to the document.</summary>
        internal virtual Element Copy() =>
            throw new Exceptions.ArgumentException("Element " + Id + " cannot be copied.");

        internal virtual Transform ConnectorFrame(int id) => null;
        internal virtual ConnectorProfileType ConnectorShape(int id) => ConnectorProfileType.Invalid;

        /// <summary>Width and height of a connector, or just the diameter of a round one.</summary>
        internal virtual double[] ConnectorSize(int id) => new double[1];
    }

    public class ElementType : Element
    {
        internal ElementType(Document document) : base(document)
        {
        }
    }

    public class Level : Element
    {
        readonly string name;

        internal Level(Document document, string name, double elevation) : base(document)
        {
            this.name = name;
            Elevation = elevation;
        }

        public override string Name => name;
        public double Elevation { get; }
    }

    public enum ViewType
    {
        Undefined,
        FloorPlan,
        CeilingPlan,
        Elevation,
        ThreeD,
        Section,
    }

    public class View : Element
    {
        internal View(Document document, ViewType type, Level level) : base(document)
        {
            ViewType = type;
            GenLevel = type == ViewType.FloorPlan || type == ViewType.CeilingPlan ? level : null;
        }

        public ViewType ViewType { get; }

        /// <summary>The level of a plan view; always null in 3D, elevation and section views.</summary>
        public Level GenLevel { get; }

        /// <summary>
        /// The name here is built from the view type and, for plans, the level name; in Revit a
        /// view has its own stored name.
        /// </summary>
        public override string Name => ViewType + (GenLevel != null ? " " + GenLevel.Name : "");
    }

    public class Location
    {
        internal Location(Element owner)
        {
            Owner = owner;
        }

        internal Element Owner { get; }

        public bool Move(XYZ translation)
        {
            Owner.Apply(Transform.CreateTranslation(translation));
            return true;
        }
    }

    /// <summary>The insertion point of a family instance (live).</summary>
    public class LocationPoint : Location
    {
        internal LocationPoint(FamilyInstance owner) : base(owner)
        {
        }

        FamilyInstance Instance => (FamilyInstance)Owner;

        public XYZ Point
        {
            get => Instance.GetTransform().Origin;
            set => Owner.Apply(Transform.CreateTranslation(value - Point));
        }
    }

    /// <summary>The line of a duct (live); setting it moves the duct, its connections are kept.</summary>
    public class LocationCurve : Location
    {
        internal LocationCurve(MEPCurve owner) : base(owner)
        {
        }

        public Curve Curve
        {
            get => ((MEPCurve)Owner).Line;
            set
            {
                if (!(value is Line line) || !line.IsBound)
                    throw new Exceptions.ArgumentException("The curve of a duct must be a bound line.");
                ((MEPCurve)Owner).SetEnds(line.GetEndPoint(0), line.GetEndPoint(1));
            }
        }
    }

    /// <summary>A loaded family (one symbol, named like the family).</summary>
    public class Family : Element
    {
        internal Family(Document document, FamilyDef def) : base(document)
        {
            Def = def;
        }

        internal FamilyDef Def { get; }
        internal FamilySymbol Symbol { get; set; }
        public override string Name => Def.Name;
    }

    public class FamilySymbol : ElementType
    {
        bool active;

        internal FamilySymbol(Document document, Family family) : base(document)
        {
            Family = family;
        }

        public Family Family { get; }
        public string FamilyName => Family.Name;
        /// <summary>
        /// A symbol takes its family's name here; in Revit a family type has a type name of its
        /// own, separate from the family name that FamilyName gives.
        /// </summary>
        public override string Name => Family.Name;
        public override Category Category => Category.Of(Family.Def.Category);

        /// <summary>Plain data: NewFamilyInstance does not demand an active symbol.</summary>
        public bool IsActive => active;

        public void Activate()
        {
            if (active)
                return;
            Document.Changing(() => active = false);
            active = true;
        }
    }

    public enum PartType
    {
        Undefined,
        Normal,
        Elbow,
        Tee,
        Wye,
        Cross,
        Transition,
        Union,
        Cap,
        TapPerpendicular,
        TapAdjustable,
        MultiPort,
    }

    /// <summary>The MEP part of a family instance.</summary>
    public class MEPModel
    {
        internal MEPModel(FamilyInstance owner)
        {
            Owner = owner;
        }

        internal FamilyInstance Owner { get; }
        public ConnectorManager ConnectorManager => Owner.Manager;
    }

    /// <summary>
    /// A placed family: a transform (insertion point, rotation, maybe a reflection), its family's
    /// parameters (one set per instance) and connectors. Moving it moves the duct ends and curve
    /// connectors joined to it.
    /// </summary>
    public class FamilyInstance : Element
    {
        readonly Dictionary<int, Connector> connectors = new Dictionary<int, Connector>();
        readonly Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
        Transform transform;
        FamilySymbol symbol;
        MEPModel mepModel;

        internal FamilyInstance(Document document, FamilySymbol symbol, Transform transform, Level level, Element host)
            : base(document)
        {
            this.symbol = symbol;
            this.transform = transform;
            Level = level;
            Host = host;
            Location = new LocationPoint(this);
            Manager = new ConnectorManager(this);
        }

        internal Level Level { get; }
        internal ConnectorManager Manager { get; }
        internal FamilyDef Def => symbol.Family.Def;

        public Element Host { get; }
        public override Location Location { get; }
        public override string Name => symbol.Name;
        public override Category Category => symbol.Category;
        public override ElementId LevelId => Level != null ? Level.Id : ElementId.InvalidElementId;
        public override ElementId GetTypeId() => symbol.Id;
        public Transform GetTransform() => transform;

        /// <summary>Setting it keeps the connections of connector ids the new family also has.</summary>
        public FamilySymbol Symbol
        {
            get => symbol;
            set
            {
                foreach (Connector c in OwnConnectors.ToList())
                    if (value.Family.Def.Connectors.All(d => d.Id != c.Id))
                        c.DisconnectAll();
                FamilySymbol old = symbol;
                Document.Changing(() => symbol = old);
                symbol = value;
                SnapDucts();
            }
        }

        /// <summary>A MechanicalFitting for duct fittings and families with a part type.</summary>
        public MEPModel MEPModel
        {
            get
            {
                bool fitting = Def.PartType != PartType.Undefined || Def.Category == BuiltInCategory.OST_DuctFitting;
                if (mepModel == null || (mepModel is Mechanical.MechanicalFitting) != fitting)
                    mepModel = fitting ? new Mechanical.MechanicalFitting(this) : new MEPModel(this);
                return mepModel;
            }
        }

        internal override IEnumerable<Parameter> Parameters =>
            Def.Parameters.Select(d =>
            {
                if (!parameters.TryGetValue(d.Name, out Parameter p))
                    parameters[d.Name] = p = new Parameter(this, d.Name, d.StorageType, d.Value, d.ReadOnly, d.Kind);
                return p;
            }).ToList();

        internal override IEnumerable<Connector> OwnConnectors =>
            Def.Connectors.Select(d =>
            {
                if (!connectors.TryGetValue(d.Id, out Connector c))
                    connectors[d.Id] = c = new Connector(this, d.Id);
                return c;
            }).ToList();

        internal override Parameter MakeBuiltIn(BuiltInParameter parameterId)
        {
            if (parameterId != BuiltInParameter.INSTANCE_FREE_HOST_OFFSET_PARAM)
                return null;
            Func<double> elevation = () => Level != null ? Level.Elevation : 0;
            return new Parameter(this, parameterId.ToString(), () => transform.Origin.Z - elevation(),
                v => Apply(Transform.CreateTranslation(new XYZ(0, 0, elevation() + v - transform.Origin.Z))));
        }

        internal override void Apply(Transform t)
        {
            Transform old = transform;
            Document.Changing(() => transform = old);
            transform = t.Multiply(transform);
            SnapDucts();
        }

        internal override Element Copy()
        {
            var copy = new FamilyInstance(Document, symbol, transform, Level, Host);
            Document.AddElement(copy);
            foreach (Parameter p in Parameters)
                copy.LookupParameter(p.Definition.Name).SetValue(p.Value);
            return copy;
        }

        /// <summary>Puts every duct end or curve connector joined to this instance onto the connector it is joined to.</summary>
        internal void SnapDucts()
        {
            foreach (Connector c in OwnConnectors)
                foreach (Connector other in c.Refs)
                    if (other.Owner is MEPCurve curve)
                        curve.Follow(other.Id, c);
        }

        ConnectorDef DefOf(int id) => Def.Connectors.First(d => d.Id == id);

        internal override Transform ConnectorFrame(int id)
        {
            ConnectorDef d = DefOf(id);
            XYZ z = transform.OfVector(d.BasisZ).Normalize();
            XYZ x = transform.OfVector(d.BasisX).Normalize();
            return new Transform(transform.OfPoint(d.Origin), x, z.CrossProduct(x), z);
        }

        internal override ConnectorProfileType ConnectorShape(int id) => DefOf(id).Shape;

        internal override double[] ConnectorSize(int id) =>
            DefOf(id).Sizes.Select(s => s is double v ? v : LookupParameter((string)s)?.AsDouble() ?? 0).ToArray();
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural,
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    /// <summary>Placeholder: the add-in imports the namespace but uses nothing from it.</summary>
    public sealed class Wire
    {
        /// <summary>
        /// Unlike Revit's Wire, which is an element of the model, this class derives from nothing
        /// and cannot be constructed from outside, so no element of a document is ever a Wire here.
        /// </summary>
        Wire()
        {
        }
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    /// <summary>Placeholder: the add-in imports the namespace but uses nothing from it.</summary>
    public sealed class Pipe
    {
        /// <summary>
        /// Unlike Revit's Pipe, which is an MEPCurve, this class derives from nothing and cannot be
        /// constructed from outside, so no element here is ever a Pipe.
        /// </summary>
        Pipe()
        {
        }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    /// <summary>Placeholder: the add-in imports the namespace but uses nothing from it.</summary>
    public sealed class Room
    {
        /// <summary>
        /// Unlike Revit's Room, which is a spatial element, this class derives from nothing and
        /// cannot be constructed from outside, so no element here is ever a Room.
        /// </summary>
        Room()
        {
        }
    }
}
