using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风口连接工具：single and batch connections of terminals to a duct, by the routes of HYDuctConnect. The
    /// terminal connection type (1 traditional, 0 flexible; supportSeven) is accepted for the callers: the routes
    /// here are rigid ducts and fittings either way. A location passed in is judged again from the model. The batches
    /// count a terminal whose connector is already connected as connected and leave it alone.
    /// </summary>
    public class HYDuctConnectUtil
    {
        private readonly HYDuctConnect connect;

        public HYDuctConnectUtil(bool isPerp = false)
        {
            connect = new HYDuctConnect(isPerp);
        }

        /// <summary>
        /// 管件批量连接风口: each terminal in turn, nearest the picked end of the duct first, is joined by an elbow at
        /// the duct's end (HYDuctConnect.IsElbow), else by a tee – or by a take-off when the duct type's connection
        /// style (ductConnectType) is 1. Each works on the piece of the split duct it stands by. Returns how many
        /// were connected.
        /// </summary>
        public int BatchConnTerminalByFitting(Duct duct, List<FamilyInstance> terminals, XYZ pickPt, int ductConnectType, int terminalConnType, int alignType)
        {
            var run = new List<Duct> { duct };
            var section = new DuctSection(duct);
            bool fromEnd = pickPt != null && section.Along(pickPt) > section.Length / 2;
            int count = 0;
            foreach (FamilyInstance terminal in terminals.OrderBy(t => Along(section, t, fromEnd)))
            {
                Duct piece = Piece(run, terminal);
                string msg = "";
                List<Element> made;
                bool ok = connect.GetValidConnector(terminal)?.IsConnected == true || (connect.IsElbow(piece, terminal) ? connect.DuctConnectTerminalByElbow(piece, terminal, ref msg, alignType)
                    : connect.Join(piece, terminal, ductConnectType == 1 ? HYDuctConnect.TerminalStart.TakeOff : HYDuctConnect.TerminalStart.Tee, alignType, run, ref msg, out made));
                count += ok ? 1 : 0;
            }
            return count;
        }

        /// <summary>
        /// 旁接支管批量连接风口: each terminal gets a branch duct straight from an insert (插管) on the duct's face. Returns how
        /// many were connected.
        /// </summary>
        public int BatchConnTerminalByJoint(Duct duct, List<FamilyInstance> terminals, int terminalConnType, int alignType)
        {
            return Batch(duct, terminals, HYDuctConnect.TerminalStart.Direct, alignType);
        }

        /// <summary>
        /// 开支管批量连接风口: each terminal gets a take-off on the duct's face and a branch. Returns how many were
        /// connected.
        /// </summary>
        public int BatchConnTerminalByTakeOff(Duct duct, List<FamilyInstance> terminals, int terminalConnType, int alignType)
        {
            return Batch(duct, terminals, HYDuctConnect.TerminalStart.TakeOff, alignType);
        }

        /// <summary>
        /// 水平接口风口连接: a tee on the duct feeds a terminal whose neck is horizontal (under the duct it first runs
        /// 400 mm along its axis, then rises to the tee). Returns the new ducts, null on failure.
        /// </summary>
        public List<Duct> ConnectHorTerminal(Duct duct, FamilyInstance terminal, XYZ insertPt, ref string msg)
        {
            return Ducts(duct, terminal, HYDuctConnect.TerminalStart.Tee, 1, ref msg);
        }

        /// <summary>
        /// 侧面风口三通连接: a tee on the duct at the terminal's foot, a branch and, for a vertical neck, an elbow down.
        /// Returns the new ducts, null on failure.
        /// </summary>
        public List<Duct> ConnectSideTerminal(Duct duct, FamilyInstance terminal, XYZ insertPt, int alignType, ref string msg, bool supportSeven)
        {
            return Ducts(duct, terminal, HYDuctConnect.TerminalStart.Tee, alignType, ref msg);
        }

        /// <summary>
        /// 直接连接风口（插管）: a branch duct straight from an insert (插管) on the duct's face to the terminal;
        /// created receives the new elements.
        /// </summary>
        public bool DirectConnectTerminal(Duct duct, FamilyInstance terminal, ref string msg, ref IList<Element> created, bool supportSeven = false)
        {
            List<Element> made;
            bool ok = connect.Join(duct, terminal, HYDuctConnect.TerminalStart.Direct, 1, null, ref msg, out made);
            created = made;
            return ok;
        }

        /// <summary>
        /// 侧面风口直接连接: as DirectConnectTerminal, the branch entering the duct's side at the alignment's height.
        /// </summary>
        public bool DirectSideConnectTerminal(Duct duct, FamilyInstance terminal, int location, int alignType, ref string msg, bool supportSeven = false)
        {
            List<Element> made;
            return connect.Join(duct, terminal, HYDuctConnect.TerminalStart.Direct, alignType, null, ref msg, out made);
        }

        /// <summary>
        /// 侧面风口开支管连接: the branch starts from a take-off on the duct's side.
        /// </summary>
        public bool DirectSideConnectTerminalNew(Duct duct, FamilyInstance terminal, int location, int alignType, ref string msg, bool supportSeven)
        {
            return connect.DuctConnectAirTerminalTakeOff(duct, terminal, ref msg, alignType, supportSeven);
        }

        private int Batch(Duct duct, List<FamilyInstance> terminals, HYDuctConnect.TerminalStart start, int alignType)
        {
            int count = 0;
            foreach (FamilyInstance terminal in terminals)
            {
                string msg = "";
                List<Element> made;
                count += connect.GetValidConnector(terminal)?.IsConnected == true || connect.Join(duct, terminal, start, alignType, null, ref msg, out made) ? 1 : 0;
            }
            return count;
        }

        private List<Duct> Ducts(Duct duct, FamilyInstance terminal, HYDuctConnect.TerminalStart start, int alignType, ref string msg)
        {
            List<Element> made;
            return connect.Join(duct, terminal, start, alignType, null, ref msg, out made) ? made.OfType<Duct>().ToList() : null;
        }

        /// <summary>
        /// The terminal's position along the duct from the picked end.
        /// </summary>
        private double Along(DuctSection section, FamilyInstance terminal, bool fromEnd)
        {
            Connector neck = connect.GetValidConnector(terminal);
            double s = neck == null ? 0 : section.Along(neck.Origin);
            return fromEnd ? -s : s;
        }

        /// <summary>
        /// The piece of the split duct nearest the terminal in plan (the one it stands by).
        /// </summary>
        private Duct Piece(List<Duct> run, FamilyInstance terminal)
        {
            Connector neck = connect.GetValidConnector(terminal);
            return neck == null ? run[0] : run.OrderBy(d => new DuctSection(d).PlanGap(neck.Origin)).First();
        }
    }
}
