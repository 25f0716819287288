// Part of the stand-in for the Revit API: connectors, connector sets and managers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ConnectorProfileType
    {
        Invalid = -1,
        Round = 0,
        Rectangular = 1,
        Oval = 2,
    }

    public enum Domain
    {
        DomainUndefined,
        DomainHvac,
        DomainPiping,
        DomainElectrical,
        DomainCableTrayConduit,
    }

    public enum ConnectorType
    {
        Invalid,
        End,
        Curve,
    }

    /// <summary>
    /// One end of a duct, a curve connector on its side, or one connector of a family instance; one
    /// object per (element, id). Origin and CoordinateSystem are worked out from the owner each time
    /// they are read. A round connector reports Width = Height = diameter; a rectangular or oval one
    /// Radius = 0. Joining a duct end (or curve connector) to a family instance's connector moves it
    /// onto that connector.
    /// </summary>
    public class Connector
    {
        internal Connector(Element owner, int id)
        {
            Owner = owner;
            Id = id;
        }

        internal List<Connector> Refs { get; } = new List<Connector>();

        public Element Owner { get; }
        public int Id { get; }
        public Transform CoordinateSystem => Owner.ConnectorFrame(Id);
        public XYZ Origin => CoordinateSystem.Origin;
        public ConnectorProfileType Shape => Owner.ConnectorShape(Id);
        public double Width => Owner.ConnectorSize(Id)[0];
        public double Height => Owner.ConnectorSize(Id).Last();
        public double Radius => Shape == ConnectorProfileType.Round ? Owner.ConnectorSize(Id)[0] / 2 : 0;
        public Domain Domain => Domain.DomainHvac;
        public ConnectorType ConnectorType => Owner is MEPCurve && Id > 1 ? ConnectorType.Curve : ConnectorType.End;
        public bool IsConnected => Refs.Count > 0;
        public ConnectorSet AllRefs => new ConnectorSet(Refs);
        public bool IsConnectedTo(Connector connector) => Refs.Contains(connector);

        /// <summary>Joins both ways; throws if either connector is already joined to another one.</summary>
        public void ConnectTo(Connector connector)
        {
            if (connector == null || connector.Owner == Owner)
                throw new Exceptions.ArgumentException("A connector cannot be joined to itself or its own element.");
            if (IsConnectedTo(connector))
                return;
            if (IsConnected || connector.IsConnected)
                throw new Exceptions.InvalidOperationException("The connector is already connected.");
            Owner.Document.Changing(() => Unlink(connector));
            Refs.Add(connector);
            connector.Refs.Add(this);
            if (Owner is MEPCurve curve && connector.Owner is FamilyInstance)
                curve.Follow(Id, connector);
            if (connector.Owner is MEPCurve other && Owner is FamilyInstance)
                other.Follow(connector.Id, this);
        }

        public void DisconnectFrom(Connector connector)
        {
            if (!IsConnectedTo(connector))
                throw new Exceptions.InvalidOperationException("The connectors are not connected.");
            Owner.Document.Changing(() =>
            {
                Refs.Add(connector);
                connector.Refs.Add(this);
            });
            Unlink(connector);
        }

        internal void DisconnectAll()
        {
            foreach (Connector c in Refs.ToList())
                DisconnectFrom(c);
        }

        void Unlink(Connector connector)
        {
            Refs.Remove(connector);
            connector.Refs.Remove(this);
        }
    }

    /// <summary>A set of connectors, in id order.</summary>
    public class ConnectorSet : IEnumerable
    {
        readonly List<Connector> items;

        internal ConnectorSet(IEnumerable<Connector> connectors)
        {
            items = connectors.OrderBy(c => c.Owner.Id.IntegerValue).ThenBy(c => c.Id).ToList();
        }

        public ConnectorSetIterator ForwardIterator() => new ConnectorSetIterator(items);
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ConnectorSetIterator : IEnumerator
    {
        readonly List<Connector> items;
        int index = -1;

        internal ConnectorSetIterator(List<Connector> items)
        {
            this.items = items;
        }

        public object Current => items[index];
        public bool MoveNext() => ++index < items.Count;
        public void Reset() => index = -1;
    }

    public class ConnectorManager
    {
        internal ConnectorManager(Element owner)
        {
            Owner = owner;
        }

        public Element Owner { get; }
        public ConnectorSet Connectors => new ConnectorSet(Owner.OwnConnectors);

        public Connector Lookup(int index)
        {
            Connector c = Owner.OwnConnectors.FirstOrDefault(x => x.Id == index);
            return c ?? throw new Exceptions.ArgumentException("Element " + Owner.Id + " has no connector " + index + ".");
        }
    }
}
