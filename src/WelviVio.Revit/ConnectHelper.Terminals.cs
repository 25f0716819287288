using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using WelviVio.HVAC;

namespace WelviVio.Revit
{
    /// <summary>
    /// 风口与风管的相对位置检查，及风口的翻转。Codes: 0 acceptable, 1 ConnectorInSamePlane,
    /// 2 ConnectorDifferenceDirection, 3 ConnectorInPlanAndLeftRightBuq (DuctTerminalRelatively).
    /// </summary>
    public partial class ConnectHelper
    {
        /// <summary>
        /// A connector counts as horizontal when its axis leaves the plan by less than 0.01 (as the callers test).
        /// </summary>
        private const double Flat = 0.01;

        /// <summary>
        /// 检查风口与风管的位置（一般）. A horizontal terminal connector is judged by CheckTerminalLocation; a tilted
        /// one gives 3. A vertical one gives 1 when it is level with the duct (within the duct's height), 2 when it
        /// lies below the duct but points down, away from it, else 0 (a terminal above the duct is left to the
        /// cover check).
        /// </summary>
        public static int CheckPositionBetweenElement(Connector terminalConn, Connector ductConn)
        {
            XYZ z = terminalConn.CoordinateSystem.BasisZ;
            if (Math.Abs(z.Z) < Flat)
            {
                return CheckTerminalLocation(terminalConn, ductConn);
            }
            if (Math.Abs(z.Z) < 1 - Flat / 10)
            {
                return (int)DuctTerminalRelatively.ConnectorInPlanAndLeftRightBuq;
            }
            var section = new DuctSection((Duct)ductConn.Owner);
            double dz = terminalConn.Origin.Z - section.Zc;
            if (Math.Abs(dz) <= section.HalfHeight)
            {
                return (int)DuctTerminalRelatively.ConnectorInSamePlane;
            }
            return dz < 0 && z.Z < 0 ? (int)DuctTerminalRelatively.ConnectorDifferenceDirection : 0;
        }

        /// <summary>
        /// 检查侧向风口的位置 (horizontal terminal connector): 3 when its foot on the duct axis lies beyond the duct's
        /// ends, 1 when it faces along the duct (within 45° of the axis), 2 when it faces away from the duct,
        /// else 0 (also when it stands over or under the duct, where it has no side to face).
        /// </summary>
        public static int CheckTerminalLocation(Connector terminalConn, Connector ductConn)
        {
            var section = new DuctSection((Duct)ductConn.Owner);
            XYZ p = terminalConn.Origin, z = terminalConn.CoordinateSystem.BasisZ;
            if (!section.Alongside(p))
            {
                return (int)DuctTerminalRelatively.ConnectorInPlanAndLeftRightBuq;
            }
            if (Math.Abs(z.DotProduct(section.U)) > Math.Sqrt(0.5))
            {
                return (int)DuctTerminalRelatively.ConnectorInSamePlane;
            }
            if (section.Over(p))
            {
                return 0;
            }
            return z.DotProduct(section.Out(p)) > 0 ? (int)DuctTerminalRelatively.ConnectorDifferenceDirection : 0;
        }

        /// <summary>
        /// 翻转风口: a half turn of the terminal about its insertion point – about the vertical when its connector is
        /// horizontal (it then faces the other way), about the connector's X axis when the connector points down (it
        /// then points up). A terminal whose connector points up is left as it is.
        /// </summary>
        public static void RotateTerminal(Connector terminalConn)
        {
            var terminal = (FamilyInstance)terminalConn.Owner;
            Transform cs = terminalConn.CoordinateSystem;
            XYZ axis = Math.Abs(cs.BasisZ.Z) < Flat ? XYZ.BasisZ : cs.BasisZ.Z < 0 ? cs.BasisX : null;
            if (axis != null)
            {
                XYZ o = (terminal.Location as LocationPoint).Point;
                ElementTransformUtils.RotateElement(terminal.Document, terminal.Id, Line.CreateBound(o, o + axis), Math.PI);
            }
        }
    }
}
