/*
 * Runs a Revit command that connects air terminals to ducts. A modeless settings form stays open
 * while the command repeats one pick-and-connect pass per transaction. Each pass reads a selection
 * mode and a connection style: modes 0 and 1 select batches through different pick helpers, and
 * mode 2 handles one duct and one terminal through ProcessSingleTerminal and pickTerminalAndDuct.
 * Every form value and pick result is written to the command journal under a key built from a tag
 * and the pass index i; during replay the same keys are read back instead of asking the user. The
 * loop ends on a user cancel or an error, which records the finished pass count, or during replay
 * once that recorded count is reached.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using WelviVio.Controls;
using WelviVio.Revit;
using WelviVio.LIB;

namespace WelviVio.HVAC
{
    /// <summary>
    /// Manual transaction mode lets Execute open and commit one transaction per pass itself.
    /// UsingCommandData journaling goes with the journal wrapper that Execute builds from the
    /// command data.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.UsingCommandData)]
    public class HYDuctConnectTerminal : IExternalCommand
    {
        #region 属性
        /// <summary>
        /// 用于程序回放
        /// </summary>
        private CommandJournalDataInfo varCommandJournalData;

        /// <summary>
        /// Execute stores the application, document and selection here so that
        /// ProcessSingleTerminal and pickTerminalAndDuct can reach them. Those helpers therefore
        /// work only after Execute has set these fields in the current run.
        /// </summary>
        UIApplication varUIApp;
        Document varDoc;
        Selection varSelection;

        /// <summary>
        /// Static, so the Revit main window handle is wrapped once and then reused by later runs of
        /// the command in the same process. It owns the settings form and is the target of the
        /// focus message.
        /// </summary>
        public static HYWindowHandle hWndRevit;
        #endregion

        /// <summary>
        /// Win32 SendMessage, bound to its ANSI entry point, sends a raw window message
        /// synchronously to a window handle; Execute uses it once, right after showing the form.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern Int32 SendMessage(IntPtr hwnd, Int32 wMsg, IntPtr wParam, IntPtr lParam);

        #region Main Method
        /// <summary>
        /// Returns Cancelled when the active view is not of an allowed type. Returns Succeeded when
        /// the user ends the loop or a replay reaches its recorded pass count. Returns Failed after
        /// any exception other than a pick cancel, once its message has been shown.
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The journal wrapper and the UI objects all come from the command data, so a null
            // argument is rejected before anything else runs.
            if (commandData == null)
            {
                throw new ArgumentNullException(nameof(commandData));
            }
            // The journal wrapper is rebuilt on every run. Its BeReplay flag decides, for each
            // value read below, whether it comes from the form or a pick and is written, or is
            // read back under the same key.
            varCommandJournalData = new CommandJournalDataInfo(commandData);
            UIApplication uiApp = commandData.Application;
            varUIApp = uiApp;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Document doc = uiDoc.Document;
            varDoc = doc;
            Selection selection = uiDoc.Selection;
            varSelection = selection;

            // Only floor plan, ceiling plan, 3D and elevation views are accepted. When ViewCheck
            // returns false the command ends as Cancelled before the form is created, so nothing
            // is journaled.
            List<ViewType> viewTypes = new List<ViewType>();
            viewTypes.Add(ViewType.FloorPlan);
            viewTypes.Add(ViewType.CeilingPlan);
            viewTypes.Add(ViewType.ThreeD);
            viewTypes.Add(ViewType.Elevation);
            if (!HYRevitTools.ViewCheck(uiDoc, viewTypes, false, ""))
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            // 清除 之前 m_selection 选中的图元
            Assist.RevitVersionFuncs.ClearSelection(selection);

            // The handle is created only on the first run of the session, from the main window of
            // the current process; later runs reuse the static value.
            if (hWndRevit == null)
            {
                hWndRevit = new HYWindowHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            }

            // The form is shown modeless with Revit as owner, so the user can change its options
            // between passes. Each pass reads the options current at that moment, not the ones
            // present at start.
            ConnTerminalFormNew terminalForm = new ConnTerminalFormNew();
            terminalForm.Show(hWndRevit);

            int WM_SETFOCUS = 0x0007;
            // WM_SETFOCUS (0x0007) is sent to the Revit main window with zero wParam and lParam
            // right after the form opens.
            SendMessage(hWndRevit.Handle, WM_SETFOCUS, System.IntPtr.Zero, System.IntPtr.Zero);

            // These helpers, and selDuct and listSelTerminal, live across passes. Each pass
            // overwrites the duct and terminal variables by its own pick or by its journal read
            // before using them.
            HYDuctConnect ductConnect = new HYDuctConnect();
            string transName = "夹爪风口批量连接";
            RectangleConnTerminalCheck check = new RectangleConnTerminalCheck();
            string strErrorTips = "";
            Duct selDuct = null;
            List<FamilyInstance> listSelTerminal = null;
            // i is the pass index appended to every journal key. It advances only when a pass ends
            // without an exception, so a pass ended by an automatic cancel is repeated under the
            // same index and overwrites its earlier keys.
            int i = 0;
            // Ends only through a return in one of the catch blocks or, during replay, through the
            // break once i reaches the recorded pass count.
            while (true)
            {
                if (varCommandJournalData.BeReplay)
                {
                    // CICNT holds the number of passes that finished in the recorded session. For
                    // example, with CICNT = 3, passes 0, 1 and 2 replay, and the check at the
                    // start of the fourth pass closes the form and leaves the loop.
                    int ictimes = varCommandJournalData.GetIntValue("CICNT");
                    if (i >= ictimes)
                    {
                        terminalForm.Close();
                        break;
                    }
                }

                // Each pass runs in its own transaction, so each pass forms a separate undo step.
                // When an exception leaves the transaction open, the finally block below decides
                // its outcome.
                using (Transaction trans = new Transaction(doc, transName))
                {
                    try
                    {
                        // The transaction starts before any pick, so every element change made in
                        // this pass belongs to it.
                        trans.Start();
                        // A replayed pass starts from the message its pick gave when recorded
                        // (CISELERR), so a pass that ended there is skipped again.
                        strErrorTips = varCommandJournalData.GetValueByKey("CISELERR" + i.ToString());

                        //选择模式
                        int iSelectMode = 0;
                        // During recording the mode comes from the form and is journaled under
                        // CISELMDE with the pass index.
                        if (!varCommandJournalData.BeReplay)
                        {
                            iSelectMode = terminalForm.SelectMode;
                            varCommandJournalData.WriteMapData("CISELMDE" + i.ToString(), iSelectMode.ToString());
                        }
                        else
                        {
                            // The selection mode is journaled per iteration under CISELMDE, so
                            // replay follows the recorded mode.
                            iSelectMode = varCommandJournalData.GetValueByKey("CISELMDE" + i.ToString()).ToInt();
                        }

                        // Mode 0 uses the batch pick helpers without the document argument. Mode 1
                        // uses the overloads that take the document, and mode 2 does a single
                        // pick. Any other value runs no branch, yet the pass still commits and i
                        // still advances.
                        if (iSelectMode == 0)
                        {
                            XYZ xyzPoint = null;
                            bool bIsPerp = false;
                            // Fitting is only a starting value; it is replaced from the form or
                            // the journal before the switch reads it.
                            ConnTerminalFormNew.ConnStyle eConnectStyle = ConnTerminalFormNew.ConnStyle.Fitting; //连接类型

                            if (!varCommandJournalData.BeReplay)
                            {
                                eConnectStyle = terminalForm.BatchConnStyle;
                                bIsPerp = terminalForm.Flag;
                                varCommandJournalData.WriteMapData("CIISPP" + i.ToString(), bIsPerp.ToString());
                                varCommandJournalData.WriteMapData("CIBATTYP" + i.ToString(), eConnectStyle.ToString());
                            }
                            else
                            {
                                bIsPerp = varCommandJournalData.GetValueByKey("CIISPP" + i.ToString()).ToBool();
                                string strValue = varCommandJournalData.GetValueByKey("CIBATTYP" + i.ToString());
                                // Enum.Parse needs the exact member name that ToString wrote
                                // during recording. A stored value that is not a member name
                                // throws, and the general catch then ends the command as Failed.
                                eConnectStyle = (ConnTerminalFormNew.ConnStyle)System.Enum.Parse(typeof(ConnTerminalFormNew.ConnStyle), strValue);
                            }

                            // The perpendicular flag is fixed into the helper for the whole pass,
                            // so the chosen style connects every terminal of the batch with the
                            // same setting.
                            HYDuctConnectUtil util = new HYDuctConnectUtil(bIsPerp);

                            switch (eConnectStyle)
                            {
                                case ConnTerminalFormNew.ConnStyle.Fitting: //管件
                                    // Option groups are enabled per style: both for Fitting and
                                    // TakeOff, only groupBox1 for Intubation, and neither for
                                    // OnDuct. The same table is repeated in mode 1 and in
                                    // ProcessSingleTerminal.
                                    terminalForm.groupBox1.Enabled = true;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = true;

                                    // In replay the pick is skipped, so strErrorTips keeps the
                                    // recorded message.
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        // This pick overload fills one duct, the terminal list and
                                        // a point by ref, and returns an error message that is
                                        // empty on success. The message is journaled at once, so
                                        // replay takes the same success or failure path.
                                        strErrorTips = check.SelectBatchConnElementSet(selection, ref selDuct, ref listSelTerminal, ref xyzPoint);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    // A non-empty message only ends this pass after it is shown.
                                    // The transaction still commits, i still advances, and the
                                    // loop asks for the next pick.
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        // The duct, terminals and point are written only after a
                                        // successful pick, so replay reads them only on the same
                                        // success path.
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            varCommandJournalData.WriteDuctValue("CIDCFT" + i.ToString(), selDuct);
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, "CITEFitting");
                                            varCommandJournalData.WritePointValue("CIPOINT" + i.ToString(), xyzPoint);
                                        }
                                        else
                                        {
                                            selDuct = varCommandJournalData.GetDuctValue("CIDCFT" + i.ToString());
                                            xyzPoint = varCommandJournalData.GetPointValue("CIPOINT" + i.ToString());
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, "CITEFitting");
                                        }

                                        //风管连接类型
                                        int iConnectType = check.GetDuctConnectType(selDuct);
                                        // The duct connection type above is computed from the duct
                                        // in both recording and replay and is never journaled. The
                                        // terminal connection type and alignment here come from
                                        // the form or the journal like every other option.
                                        int iTerminalConnType = 0; //风口连接类型
                                        int iAlignType = 0;
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            iTerminalConnType = terminalForm.TerminalConnType;
                                            iAlignType = terminalForm.AlignType;
                                            varCommandJournalData.WriteIntData("CIBTTPT" + i.ToString(), iTerminalConnType);
                                            varCommandJournalData.WriteIntData("CIALTPT" + i.ToString(), iAlignType);
                                        }
                                        else
                                        {
                                            iTerminalConnType = varCommandJournalData.GetIntValue("CIBTTPT" + i.ToString());
                                            iAlignType = varCommandJournalData.GetIntValue("CIALTPT" + i.ToString());
                                        }
                                        // The Z of the duct's first connector is taken before
                                        // BatchConnTerminalByFitting changes the model. It serves
                                        // below as the height that a terminal connector must not
                                        // exceed.
                                        double dTakeOffPointZ = selDuct.GetConnectors().FirstOrDefault().Origin.Z;
                                        // The helper returns how many of the selected terminals it
                                        // connected; the difference from the list size drives the
                                        // reports below.
                                        int intSuccessCount = util.BatchConnTerminalByFitting(selDuct, listSelTerminal, xyzPoint, iConnectType, iTerminalConnType, iAlignType);

                                        HYRotateFamilyInstance rotateFamily = new HYRotateFamilyInstance();
                                        foreach (FamilyInstance item in listSelTerminal)
                                        {
                                            // Every selected terminal, connected or not, is moved
                                            // by 0.01 along X in Revit internal units (feet)
                                            // through MoveFamilyInstance after the batch
                                            // connection.
                                            rotateFamily.MoveFamilyInstance(item, new XYZ(0.01, 0, 0));
                                        }

                                        // Worked count: 5 terminals with 2 connected leave 3
                                        // unconnected. If 1 terminal connector lies above
                                        // dTakeOffPointZ, the first message reports 1 skipped
                                        // terminal and the second reports the remaining 2.
                                        int intNoConnCount = listSelTerminal.Count - intSuccessCount;
                                        if (intNoConnCount > 0)
                                        {
                                            int intBeyondCount = 0;
                                            for (int j = 0; j < listSelTerminal.Count; j++)
                                            {
                                                // Every selected terminal is tested here, not only
                                                // the unconnected ones. The test compares the height
                                                // of its valid connector with the duct height
                                                // captured before connecting.
                                                if (ductConnect.GetValidConnector(listSelTerminal[j]).Origin.Z - dTakeOffPointZ > 0)
                                                {
                                                    intBeyondCount++;
                                                }
                                            }

                                            if (intBeyondCount > 0)
                                            {
                                                HYMessageBox.Information($"附近没有开口可连接！\n有 {intBeyondCount} 个风口因在风管上方而跳过连接。");
                                                // Terminals already reported as lying above the duct
                                                // are taken off the count, so the second message
                                                // does not include them again.
                                                intNoConnCount -= intBeyondCount;
                                            }
                                            if (intNoConnCount > 0)
                                            {
                                                HYMessageBox.Information($"有 {intNoConnCount} 个风口附近没有开口可连接！");
                                            }
                                        }
                                    }
                                    break;
                                case ConnTerminalFormNew.ConnStyle.OnDuct:  //风管挂接
                                    // OnDuct disables both option groups; apart from the style and
                                    // the perpendicular flag, this branch reads no form value.
                                    terminalForm.groupBox1.Enabled = false;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = false;

                                    List<Duct> listSelLateralDuct = new List<Duct>();
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        // This overload fills a duct list and the terminal list.
                                        // The duct list is created fresh for each pass, while
                                        // listSelTerminal is the variable shared across passes and
                                        // is replaced by the pick.
                                        strErrorTips = check.SelectBatchConnElementSet(selection, ref listSelLateralDuct, ref listSelTerminal);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        // Ducts and terminals are journaled under the
                                        // CITEMountOnDuct tag with the pass index. Replay reads
                                        // them back with the same tag and index.
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, "CITEMountOnDuct");
                                            varCommandJournalData.WriteDuctList(listSelLateralDuct, i, "CITEMountOnDuct");
                                        }
                                        else
                                        {
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, "CITEMountOnDuct");
                                            varCommandJournalData.GetDuctList(ref listSelLateralDuct, i, "CITEMountOnDuct");
                                        }
                                        List<FamilyInstance> listMaxDistanceTerminal = new List<FamilyInstance>();
                                        // GroupDuctsAndTerminals pairs each duct (Key) with its
                                        // terminals (Value). It collects in
                                        // listMaxDistanceTerminal the terminals reported below as
                                        // too far from their duct. The last argument is true here
                                        // and false for Intubation.
                                        var groupLDsAndSTs = check.GroupDuctsAndTerminals(listSelLateralDuct, listSelTerminal, ref listMaxDistanceTerminal, true);
                                        foreach (var item in groupLDsAndSTs)
                                        {
                                            // Each duct group is connected in one call. No success
                                            // count comes back, so the only report in this branch
                                            // is the too-far count.
                                            check.BatchConnCloseTerminal(item.Key, item.Value);
                                        }
                                        // The too-far message replaces strErrorTips for this pass.
                                        if (listMaxDistanceTerminal != null && listMaxDistanceTerminal.Count > 0)
                                        {
                                            strErrorTips = $"有 {listMaxDistanceTerminal.Count} 个风口距离所属风管过远！";
                                            HYMessageBox.Information(strErrorTips);
                                        }
                                    }
                                    break;
                                case ConnTerminalFormNew.ConnStyle.Intubation: //旁接支管
                                    terminalForm.groupBox1.Enabled = true;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = false;

                                    List<Duct> listSelBranchDuct = new List<Duct>();
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        strErrorTips = check.SelectBatchConnElementSet(selection, ref listSelBranchDuct, ref listSelTerminal);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        // Only the terminal connection type is taken from the form
                                        // for this style. It is journaled under CITRTYP before the
                                        // duct and terminal lists.
                                        int iTerminalConnectType = 0;
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            iTerminalConnectType = terminalForm.TerminalConnType;
                                            varCommandJournalData.WriteIntData("CITRTYP" + i.ToString(), iTerminalConnectType);
                                            varCommandJournalData.WriteDuctList(listSelBranchDuct, i, "CITEIntubation");
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, "CITEIntubation");
                                        }
                                        else
                                        {
                                            iTerminalConnectType = varCommandJournalData.GetIntValue("CITRTYP" + i.ToString());
                                            varCommandJournalData.GetDuctList(ref listSelBranchDuct, i, "CITEIntubation");
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, "CITEIntubation");
                                        }

                                        // Mode 0 side joints always use alignment 1 instead of the
                                        // form's AlignType. Mode 1 reads the form value for the
                                        // same style.
                                        int iAlignTypeBySideTerminal = 1;	//bracket的对齐位置
                                        List<FamilyInstance> listMaxDistanceTerminal = new List<FamilyInstance>();
                                        var groupLDsAndSTs = check.GroupDuctsAndTerminals(listSelBranchDuct, listSelTerminal, ref listMaxDistanceTerminal, false);
                                        // Worked count: 2 too-far terminals, then groups of 3 and
                                        // 4 with 3 and 2 connected, give 2 + 0 + 2 = 4 in the
                                        // final message. intSuccessCount holds only the result of
                                        // the latest group.
                                        int intNoConnCount = listMaxDistanceTerminal.Count;
                                        int intSuccessCount = 0;
                                        foreach (var item in groupLDsAndSTs)
                                        {
                                            intSuccessCount = util.BatchConnTerminalByJoint(item.Key, item.Value, iTerminalConnectType, iAlignTypeBySideTerminal);
                                            intNoConnCount += item.Value.Count - intSuccessCount;
                                        }
                                        if (intNoConnCount > 0)
                                        {
                                            HYMessageBox.Information($"有 {intNoConnCount} 个风口附近没有开口可连接！");
                                        }
                                    }
                                    break;
                                case ConnTerminalFormNew.ConnStyle.TakeOff: //开支管
                                    terminalForm.groupBox1.Enabled = true;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = true;

                                    List<Duct> listSelTakeOffDuct = new List<Duct>();
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        strErrorTips = check.SelectBatchConnElementSet(selection, ref listSelTakeOffDuct, ref listSelTerminal);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        int iTerminalConnectType = 0;  //连接类型
                                        int iAlignType = 0;   //开口对齐方式
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            iTerminalConnectType = terminalForm.TerminalConnType;
                                            iAlignType = terminalForm.AlignType;
                                            varCommandJournalData.WriteIntData("CITRTYP" + i.ToString(), iTerminalConnectType);
                                            // Alignment is journaled under CIALTP here, while the
                                            // Fitting branch uses CIALTPT. The write key and the
                                            // read key must match within each branch.
                                            varCommandJournalData.WriteIntData("CIALTP" + i.ToString(), iAlignType);
                                            varCommandJournalData.WriteDuctList(listSelTakeOffDuct, i, "CITETake");
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, "CITETake");
                                        }
                                        else
                                        {
                                            iTerminalConnectType = varCommandJournalData.GetIntValue("CITRTYP" + i.ToString());
                                            iAlignType = varCommandJournalData.GetIntValue("CIALTP" + i.ToString());
                                            varCommandJournalData.GetDuctList(ref listSelTakeOffDuct, i, "CITETake");
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, "CITETake");
                                        }

                                        List<FamilyInstance> listMaxDistanceTerminal = new List<FamilyInstance>();
                                        // The take-off grouping takes no flag. The unconnected
                                        // count that follows is built the same way as for
                                        // Intubation: the too-far terminals plus each group's
                                        // shortfall.
                                        var groupLDsAndSTs = check.GroupDuctsAndTerminalsTakeOff(listSelTakeOffDuct, listSelTerminal, ref listMaxDistanceTerminal);
                                        int intNoConnCount = listMaxDistanceTerminal.Count;
                                        int intSuccessCount = 0;
                                        foreach (var item in groupLDsAndSTs)
                                        {
                                            intSuccessCount = util.BatchConnTerminalByTakeOff(item.Key, item.Value, iTerminalConnectType, iAlignType);
                                            intNoConnCount += item.Value.Count - intSuccessCount;
                                        }
                                        if (intNoConnCount > 0)
                                        {
                                            HYMessageBox.Information($"有 {intNoConnCount} 个风口附近没有开口可连接！");
                                        }
                                    }
                                    break;
                            }
                            
                            // 清除 之前 m_selection 选中的图元
                            Assist.RevitVersionFuncs.ClearSelection(selection);

                            doc.Regenerate();

                        }
                        else if (iSelectMode == 1)  // 框选批量
                        {
                            // Mode 1 keys are prefixed with TransName, so they do not collide with
                            // mode 0 keys of the same index. CISELERR keeps its unprefixed key in
                            // both modes, and that key is what the start of each pass reads.
                            string strWriteTranName = "TransName";
                            // strWriteTerminalKey is set per style and joined with the prefix into
                            // the duct, terminal and option keys of this mode.
                            string strWriteTerminalKey = "CITEFitting";
                            XYZ xyzPointWrite = null;
                            // As in mode 0, the perpendicular flag and the connection style are
                            // journaled per iteration and read back during replay.
                            bool bIsPerp = false;
                            ConnTerminalFormNew.ConnStyle eConnectStyle = ConnTerminalFormNew.ConnStyle.Fitting;
                            if (!varCommandJournalData.BeReplay)
                            {
                                eConnectStyle = terminalForm.BatchConnStyle;
                                bIsPerp = terminalForm.Flag;
                                varCommandJournalData.WriteMapData(strWriteTranName + "CIISPP" + i.ToString(), bIsPerp.ToString());
                                varCommandJournalData.WriteMapData(strWriteTranName + "CIBATTYP" + i.ToString(), eConnectStyle.ToString());
                            }
                            else
                            {
                                bIsPerp = varCommandJournalData.GetValueByKey(strWriteTranName + "CIISPP" + i.ToString()).ToBool();
                                string strValue = varCommandJournalData.GetValueByKey(strWriteTranName + "CIBATTYP" + i.ToString());
                                eConnectStyle = (ConnTerminalFormNew.ConnStyle)System.Enum.Parse(typeof(ConnTerminalFormNew.ConnStyle), strValue);
                            }
                            HYDuctConnectUtil util = new HYDuctConnectUtil(bIsPerp);
                            // The four styles mirror mode 0. They differ in the pick overloads,
                            // the key layout, and in taking the alignment from the form for
                            // Intubation.
                            switch (eConnectStyle)
                            {
                                case ConnTerminalFormNew.ConnStyle.Fitting:
                                    strWriteTerminalKey = "CITEFitting";
                                    terminalForm.groupBox1.Enabled = true;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = true;
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        // This Fitting pick variant also takes the document and
                                        // fills the duct, the terminals and the point, like the
                                        // mode 0 pick.
                                        strErrorTips = check.SelectBatchConnElementSetFinish(doc, selection, ref selDuct, ref listSelTerminal, ref xyzPointWrite);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        strWriteTerminalKey = "CITEFitting";
                                        int intTerminalType = 0;
                                        int intAlignType = 0;
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            intTerminalType = terminalForm.TerminalConnType;
                                            intAlignType = terminalForm.AlignType;
                                            // Key layout here is prefix + tag + style key + index,
                                            // for example TransNameCIBTTPTDCITEFitting0 for pass
                                            // 0. The replay reads below build the same strings.
                                            varCommandJournalData.WriteIntData(strWriteTranName + "CIBTTPTD" + strWriteTerminalKey + i.ToString(), terminalForm.TerminalConnType);
                                            varCommandJournalData.WriteIntData(strWriteTranName + "CIALTP" + strWriteTerminalKey + i.ToString(), terminalForm.AlignType);
                                            varCommandJournalData.WriteDuctValue(strWriteTranName + "Duct" + strWriteTerminalKey + i.ToString(), selDuct);
                                            varCommandJournalData.WritePointValue(strWriteTranName + "Point" + strWriteTerminalKey + i.ToString(), xyzPointWrite);
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                        }
                                        else
                                        {
                                            intTerminalType = varCommandJournalData.GetIntValue(strWriteTranName + "CIBTTPTD" + strWriteTerminalKey + i.ToString());
                                            intAlignType = varCommandJournalData.GetIntValue(strWriteTranName + "CIALTP" + strWriteTerminalKey + i.ToString());
                                            selDuct = varCommandJournalData.GetDuctValue(strWriteTranName + "Duct" + strWriteTerminalKey + i.ToString());
                                            xyzPointWrite = varCommandJournalData.GetPointValue(strWriteTranName + "Point" + strWriteTerminalKey + i.ToString());
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                        }

                                        // Unlike mode 0, no duct height is captured before
                                        // connecting. The above-duct test below uses the duct's
                                        // start connector after the batch connection has run.
                                        int iConnectType = check.GetDuctConnectType(selDuct); //风管连接类型
                                        int intSuccessCount = util.BatchConnTerminalByFitting(selDuct, listSelTerminal, xyzPointWrite, iConnectType, intTerminalType, intAlignType);

                                        HYRotateFamilyInstance rotateFamily = new HYRotateFamilyInstance();
                                        foreach (FamilyInstance item in listSelTerminal)
                                        {
                                            rotateFamily.MoveFamilyInstance(item, new XYZ(0.01, 0, 0));
                                        }

                                        int intNoConnCount = listSelTerminal.Count - intSuccessCount;

                                        if (intNoConnCount > 0)
                                        {
                                            int intBeyondCount = 0;

                                            for (int j = 0; j < listSelTerminal.Count; j++)
                                            {
                                                // Each terminal's valid connector is compared with
                                                // the start connector of the selected duct. The duct
                                                // wrapper is rebuilt for every terminal in the loop.
                                                Connector conTerminal = ductConnect.GetValidConnector(listSelTerminal[j]);
                                                WelviVio.Revit.HYPiping<Autodesk.Revit.DB.Mechanical.Duct> duct = new HYPiping<Duct>(selDuct);

                                                if (conTerminal.Origin.Z - duct.StartConnector.Origin.Z > 0)
                                                {
                                                    intBeyondCount++;
                                                }
                                            }

                                            if (intBeyondCount > 0)
                                            {
                                                HYMessageBox.Information($"附近没有开口可连接！\n有 {intBeyondCount} 个风口因在风管上方而跳过连接。");
                                                intNoConnCount -= intBeyondCount;
                                            }
                                            if (intNoConnCount > 0)
                                            {
                                                HYMessageBox.Information($"有 {intNoConnCount} 个风口附近没有开口可连接！");
                                            }
                                        }
                                    }
                                    break;
                                case ConnTerminalFormNew.ConnStyle.OnDuct:  //风管挂接
                                    // The terminal key for OnDuct matches the mode 0 tag, but the
                                    // TransName prefix keeps the two sets of entries apart.
                                    strWriteTerminalKey = "CITEMountOnDuct";
                                    terminalForm.groupBox1.Enabled = false;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = false;
                                    
                                    List<Duct> listSelLateralDuct = new List<Duct>();
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        // The document overload of the batch pick fills the duct
                                        // list and terminal list for the hanging connection.
                                        strErrorTips = check.SelectBatchConnElementSet(doc, selection, ref listSelLateralDuct, ref listSelTerminal);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            varCommandJournalData.WriteDuctList(listSelLateralDuct, i, strWriteTranName + strWriteTerminalKey);
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                        }
                                        else
                                        {
                                            varCommandJournalData.GetDuctList(ref listSelLateralDuct, i, strWriteTranName + strWriteTerminalKey);
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                        }

                                        // Grouping and connecting follow the mode 0 OnDuct path,
                                        // with the too-far flag set to true.
                                        List<FamilyInstance> listMaxDistanceTerminal = new List<FamilyInstance>();
                                        var groupLDsAndSTs = check.GroupDuctsAndTerminals(listSelLateralDuct, listSelTerminal, ref listMaxDistanceTerminal, true);
                                        foreach (var item in groupLDsAndSTs)
                                        {
                                            check.BatchConnCloseTerminal(item.Key, item.Value);
                                        }
                                        if (listMaxDistanceTerminal != null && listMaxDistanceTerminal.Count > 0)
                                        {
                                            strErrorTips = $"有 {listMaxDistanceTerminal.Count} 个风口距离所属风管过远！";
                                            HYMessageBox.Information(strErrorTips);
                                        }
                                    }
                                    break;
                                case ConnTerminalFormNew.ConnStyle.Intubation: //旁接支管
                                    strWriteTerminalKey = "CITEIntubation";
                                    terminalForm.groupBox1.Enabled = true;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = false;
                                    
                                    List<Duct> listSelBranchDuct = new List<Duct>();
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        strErrorTips = check.SelectBatchConnElementSet(doc, selection, ref listSelBranchDuct, ref listSelTerminal);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        int iTerminalConnectType = 0;
                                        int iAlignType = 0;
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            varCommandJournalData.WriteDuctList(listSelBranchDuct, i, strWriteTranName + strWriteTerminalKey);
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                            iTerminalConnectType = terminalForm.TerminalConnType;
                                            iAlignType = terminalForm.AlignType;
                                            // Here the tag comes first and the prefix after it,
                                            // for example CIBTTPTDTransNameCITEIntubation0 for
                                            // pass 0. This is the reverse of the Fitting branch;
                                            // the replay reads below use the same order.
                                            varCommandJournalData.WriteIntData("CIBTTPTD" + strWriteTranName + strWriteTerminalKey + i.ToString(), terminalForm.TerminalConnType);
                                            varCommandJournalData.WriteIntData("CIALTP" + strWriteTranName + strWriteTerminalKey + i.ToString(), terminalForm.AlignType);
                                        }
                                        else
                                        {
                                            varCommandJournalData.GetDuctList(ref listSelBranchDuct, i, strWriteTranName + strWriteTerminalKey);
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                            iAlignType = varCommandJournalData.GetIntValue("CIALTP" + strWriteTranName + strWriteTerminalKey + i.ToString());
                                            iTerminalConnectType = varCommandJournalData.GetIntValue("CIBTTPTD" + strWriteTranName + strWriteTerminalKey + i.ToString());
                                        }

                                        List<FamilyInstance> listMaxDistanceTerminal = new List<FamilyInstance>();
                                        var groupLDsAndSTs = check.GroupDuctsAndTerminals(listSelBranchDuct, listSelTerminal, ref listMaxDistanceTerminal, false);
                                        int intNoConnCount = listMaxDistanceTerminal.Count;
                                        int intSuccessCount = 0;
                                        foreach (var item in groupLDsAndSTs)
                                        {
                                            // Mode 1 passes the form's alignment to the side
                                            // joint, where mode 0 fixes it to 1.
                                            intSuccessCount = util.BatchConnTerminalByJoint(item.Key, item.Value, iTerminalConnectType, iAlignType);
                                            intNoConnCount += item.Value.Count - intSuccessCount;
                                        }
                                        if (intNoConnCount > 0)
                                        {
                                            HYMessageBox.Information($"有 {intNoConnCount} 个风口附近没有开口可连接！");
                                        }
                                    }
                                    break;
                                case ConnTerminalFormNew.ConnStyle.TakeOff: //开支管
                                    strWriteTerminalKey = "CITETake";
                                    terminalForm.groupBox1.Enabled = true;
                                    terminalForm.hyGroupBoxBlackSide2.Enabled = true;
                                    
                                    List<Duct> listSelTakeOffDuct = new List<Duct>();
                                    if (!varCommandJournalData.BeReplay)
                                    {
                                        strErrorTips = check.SelectBatchConnElementSet(doc, selection, ref listSelTakeOffDuct, ref listSelTerminal);
                                        varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                                    }
                                    if (!string.IsNullOrEmpty(strErrorTips))
                                    {
                                        HYMessageBox.Information(strErrorTips);
                                    }
                                    else
                                    {
                                        int iTerminalConnectType = 0;
                                        int iAlignType = 0;
                                        if (!varCommandJournalData.BeReplay)
                                        {
                                            varCommandJournalData.WriteDuctList(listSelTakeOffDuct, i, strWriteTranName + strWriteTerminalKey);
                                            varCommandJournalData.WriteTerminals(listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                            iTerminalConnectType = terminalForm.TerminalConnType;
                                            iAlignType = terminalForm.AlignType;
                                            // Same key order as the Intubation branch, with
                                            // CITETake as the style key.
                                            varCommandJournalData.WriteIntData("CIBTTPTD" + strWriteTranName + strWriteTerminalKey + i.ToString(), terminalForm.TerminalConnType);
                                            varCommandJournalData.WriteIntData("CIALTP" + strWriteTranName + strWriteTerminalKey + i.ToString(), terminalForm.AlignType);
                                        }
                                        else
                                        {
                                            varCommandJournalData.GetDuctList(ref listSelTakeOffDuct, i, strWriteTranName + strWriteTerminalKey);
                                            varCommandJournalData.GetTerminals(ref listSelTerminal, i, strWriteTranName + strWriteTerminalKey);
                                            iAlignType = varCommandJournalData.GetIntValue("CIALTP" + strWriteTranName + strWriteTerminalKey + i.ToString());
                                            iTerminalConnectType = varCommandJournalData.GetIntValue("CIBTTPTD" + strWriteTranName + strWriteTerminalKey + i.ToString());
                                        }

                                        List<FamilyInstance> listMaxDistanceTerminal = new List<FamilyInstance>();
                                        // The take-off grouping and the count of unconnected
                                        // terminals match mode 0.
                                        var groupLDsAndSTs = check.GroupDuctsAndTerminalsTakeOff(listSelTakeOffDuct, listSelTerminal, ref listMaxDistanceTerminal);
                                        int intNoConnCount = listMaxDistanceTerminal.Count;
                                        int intSuccessCount = 0;
                                        foreach (var item in groupLDsAndSTs)
                                        {
                                            intSuccessCount = util.BatchConnTerminalByTakeOff(item.Key, item.Value, iTerminalConnectType, iAlignType);
                                            intNoConnCount += item.Value.Count - intSuccessCount;
                                        }
                                        if (intNoConnCount > 0)
                                        {
                                            HYMessageBox.Information($"有 {intNoConnCount} 个风口附近没有开口可连接！");
                                        }
                                    }
                                    break;
                            }
                            //  清除 之前 m_selection 选中的图元
                            Assist.RevitVersionFuncs.ClearSelection(selection);

                            doc.Regenerate();
                        }
                        // 单选
                        else if (iSelectMode == 2)
                        {
                            // Single mode does its own picking, journaling and connecting. The
                            // returned text is empty on success, and also when the pick helper
                            // reported Cancel.
                            strErrorTips = ProcessSingleTerminal(terminalForm, i);
                            // Clearing BeAutoCancel after every single pass means a cancel in a
                            // later pass closes the command, unless the flag has been set again by
                            // then.
                            terminalForm.BeAutoCancel = false;
                            if (!string.IsNullOrEmpty(strErrorTips))
                            {
                                // A failure message is shown but does not stop the loop; the
                                // transaction still commits below.
                                HYMessageBox.Show(strErrorTips, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // Regenerate runs only when the single connection returned no
                                // message.
                                doc.Regenerate();
                            }
                        }

                        // i is advanced before Commit. If Commit itself throws, the general catch
                        // records the advanced count.
                        i++;
                        trans.Commit();
                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                    {
                        // A cancelled pick lands here. Without BeAutoCancel the user has ended the
                        // command: the form closes, and CICNT records i, the number of finished
                        // passes, so replay stops at the same point. With BeAutoCancel the flag is
                        // reset and the loop repeats the pass with the same i.
                        if (!terminalForm.BeAutoCancel)
                        {
                            terminalForm.Close();
                            varCommandJournalData.WriteIntData("CICNT", i);
                            return Autodesk.Revit.UI.Result.Succeeded;
                        }
                        else
                        {
                            terminalForm.BeAutoCancel = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception shows its message, closes the form and records the
                        // pass count before returning Failed. The finally block still runs before
                        // that return.
                        HYMessageBox.Error(ex.Message);
                        terminalForm.Close();
                        varCommandJournalData.WriteIntData("CICNT", i);
                        return Autodesk.Revit.UI.Result.Failed;
                    }
                    finally
                    {
                        // A transaction still Started here, as after a cancel or an exception
                        // between Start and Commit, is committed, which keeps any changes made
                        // earlier in the pass. One in the Error state is rolled back. One already
                        // committed is left alone.
                        if (trans != null)
                        {
                            TransactionStatus status = TransactionStatus.Uninitialized;

                            status = trans.GetStatus();

                            if (status == TransactionStatus.Started)
                            {
                                trans.Commit();
                            }
                            else if (status == TransactionStatus.Error)
                            {
                                trans.RollBack();
                            }
                        }
                    }
                }
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        private string ProcessSingleTerminal(ConnTerminalFormNew terminalForm, int i)
        {
            // Handles one duct and one terminal. It picks them or reads them from the journal,
            // chooses a HYDuctConnect or HYDuctConnectUtil call by style and connection type code,
            // and returns a message for Execute to show, empty on success.
            string strErrorTips = "";
            Duct ductSel = null;
            List<FamilyInstance> listSelTerminal = null;
            int iConnectType = -1; //连接类型
            XYZ xyzPoint = XYZ.Zero;

            //连接类型
            ConnTerminalFormNew.ConnStyle eConnectStyle = ConnTerminalFormNew.ConnStyle.Fitting;
            // The style read here, journaled under CIBTTYSL, only sets the form's option groups.
            // The style used for the dispatch is read again further down under its own key.
            if (!varCommandJournalData.BeReplay)
            {
                eConnectStyle = terminalForm.BatchConnStyle;
                varCommandJournalData.WriteMapData("CIBTTYSL" + i.ToString(), eConnectStyle.ToString());
            }
            else
            {
                string strValue = varCommandJournalData.GetValueByKey("CIBTTYSL" + i.ToString());
                eConnectStyle = (ConnTerminalFormNew.ConnStyle)System.Enum.Parse(typeof(ConnTerminalFormNew.ConnStyle), strValue);
            }

            switch (eConnectStyle)
            {
                case ConnTerminalFormNew.ConnStyle.Fitting:
                    terminalForm.groupBox1.Enabled = true;
                    terminalForm.hyGroupBoxBlackSide2.Enabled = true;
                    break;
                case ConnTerminalFormNew.ConnStyle.TakeOff:
                    terminalForm.groupBox1.Enabled = true;
                    terminalForm.hyGroupBoxBlackSide2.Enabled = true;
                    break;
                case ConnTerminalFormNew.ConnStyle.Intubation:
                    terminalForm.groupBox1.Enabled = true;
                    terminalForm.hyGroupBoxBlackSide2.Enabled = false;
                    break;
                case ConnTerminalFormNew.ConnStyle.OnDuct:
                    terminalForm.groupBox1.Enabled = false;
                    terminalForm.hyGroupBoxBlackSide2.Enabled = false;
                    break;
            }

            //选择风管，风口

            if (!varCommandJournalData.BeReplay)
            {
                // Only the recording path picks. All five outputs, including the error text, are
                // journaled even when the pick reports an error, so replay restores the same
                // state. A cancelled pick throws out before anything is written.
                strErrorTips = pickTerminalAndDuct(terminalForm, out ductSel, out listSelTerminal, out iConnectType, out xyzPoint, i);
                varCommandJournalData.WriteMapData("CISELERR" + i.ToString(), strErrorTips);
                varCommandJournalData.WriteDuctValue("CIPTDR" + i.ToString(), ductSel);
                varCommandJournalData.WriteTerminals(listSelTerminal, i, "CIBTTSL");
                varCommandJournalData.WritePointValue("CIPTPT" + i.ToString(), xyzPoint);
                varCommandJournalData.WriteIntData("CICONTYP" + i.ToString(), iConnectType);
            }
            else
            {
                // Replay restores exactly what the live path wrote, including the connection type
                // code set by the pick helper.
                strErrorTips = varCommandJournalData.GetValueByKey("CISELERR" + i.ToString());
                ductSel = varCommandJournalData.GetDuctValue("CIPTDR" + i.ToString());
                varCommandJournalData.GetTerminals(ref listSelTerminal, i, "CIBTTSL");
                xyzPoint = varCommandJournalData.GetPointValue("CIPTPT" + i.ToString());
                iConnectType = varCommandJournalData.GetIntValue("CICONTYP" + i.ToString());
            }

            // A pick result of Cancel ends the pass quietly with an empty message.
            if (strErrorTips == "Cancel")
            {
                return "";
            }

            // The pass goes on to connect when the message is empty, when it is Intaken, or when
            // the type code is 22 whatever the message. Any other message is returned as the
            // failure text. For example, a position message with code -1 is returned, while
            // Intaken with code 33 goes on.
            if ((!string.IsNullOrEmpty(strErrorTips)) && (strErrorTips != "Intaken") && iConnectType != 22)
            {
                return strErrorTips;
            }
            else
            {
                bool bResult = false;
                bool bIsPerp = false;

                if (!varCommandJournalData.BeReplay)
                {
                    bIsPerp = terminalForm.Flag;
                    varCommandJournalData.WriteBoolData("CIPPDR" + i.ToString(), terminalForm.Flag);
                }
                else
                {
                    // The perpendicular flag is journaled per pass under CIPPDR as a boolean.
                    bIsPerp = varCommandJournalData.GetBoolValue("CIPPDR" + i.ToString());
                }

                // Both helpers share the perpendicular flag of this pass.
                var ductConn = new HYDuctConnect(bIsPerp);
                var ductConnUtil = new HYDuctConnectUtil(bIsPerp);
                int iTerminalType = 0;
                int iAlignType = 0;

                #region 连接
                // The style is read again here and journaled under CIBTTY, apart from CIBTTYSL.
                // Replay takes this value for the dispatch below, together with the terminal type
                // and alignment.
                eConnectStyle = ConnTerminalFormNew.ConnStyle.Fitting;
                if (!varCommandJournalData.BeReplay)
                {
                    eConnectStyle = terminalForm.BatchConnStyle;
                    varCommandJournalData.WriteMapData("CIBTTY" + i.ToString(), eConnectStyle.ToString());
                    iTerminalType = terminalForm.TerminalConnType;
                    iAlignType = terminalForm.AlignType;
                    varCommandJournalData.WriteIntData("CIBTTPTD" + i.ToString(), terminalForm.TerminalConnType);
                    varCommandJournalData.WriteIntData("CIALTP" + i.ToString(), terminalForm.AlignType);
                }
                else
                {
                    string strValue = varCommandJournalData.GetValueByKey("CIBTTY" + i.ToString());
                    eConnectStyle = (ConnTerminalFormNew.ConnStyle)System.Enum.Parse(typeof(ConnTerminalFormNew.ConnStyle), strValue);
                    iTerminalType = varCommandJournalData.GetIntValue("CIBTTPTD" + i.ToString());
                    iAlignType = varCommandJournalData.GetIntValue("CIALTP" + i.ToString());
                }

                bool beSupportConnSeven = iTerminalType == 1; //是否支持7管连接 0 否   1 是
                switch (eConnectStyle)
                {
                    case ConnTerminalFormNew.ConnStyle.TakeOff:
                        // CheckTerminalBeCovered recomputes iConnectType by ref and returns a
                        // message. Code 33 goes on only with a non-empty message, and code 22 goes
                        // on regardless. Any other code, or 33 with an empty message, fails with
                        // the unreasonable-position text.
                        strErrorTips = ductConn.CheckTerminalBeCovered(ductSel, listSelTerminal[0], ref iConnectType, false);
                        if (iConnectType == 33 && !string.IsNullOrEmpty(strErrorTips))
                        {
                            bResult = ductConn.DuctConnectAirTerminalTakeOff(ductSel, listSelTerminal[0], ref strErrorTips, iAlignType, beSupportConnSeven);
                        }
                        else if (iConnectType == 22)
                        {
                            bResult = ductConnUtil.DirectSideConnectTerminalNew(ductSel, listSelTerminal[0], iConnectType, iAlignType, ref strErrorTips, beSupportConnSeven);
                        }
                        else
                        {
                            bResult = false;
                            strErrorTips = "风口位置不合理!";
                        }
                        // GetConnectResultMessage turns the outcome into the returned text: empty
                        // on success, otherwise the helper's message or a generic failure.
                        strErrorTips = GetConnectResultMessage(bResult, strErrorTips);
                        break;
                    case ConnTerminalFormNew.ConnStyle.Fitting:
                        // The elbow test comes first. When it holds, the terminal is joined by an
                        // elbow and no coverage check is run.
                        if (ductConn.IsElbow(ductSel, listSelTerminal[0]))
                        {
                            bResult = ductConn.DuctConnectTerminalByElbow(ductSel, listSelTerminal[0], ref strErrorTips, iAlignType);
                            strErrorTips = GetConnectResultMessage(bResult, strErrorTips);
                        }
                        else
                        {
                            // For the non-elbow case the coverage check sets the type code that
                            // picks the tee path (33) or the side path (11 or 22).
                            strErrorTips = ductConn.CheckTerminalBeCovered(ductSel, listSelTerminal[0], ref iConnectType, false);
                            if (iConnectType == 33)
                            {
                                //管件连接时，若风口高程高于风管起点，则报错，不进入Connect以加快运行速度
                                Connector conTerminal = new HYDuctConnect().GetValidConnector(listSelTerminal[0]);
                                WelviVio.Revit.HYPiping<Autodesk.Revit.DB.Mechanical.Duct> duct = new HYPiping<Duct>(ductSel);
                                // This break leaves the switch, so GetConnectResultMessage is
                                // skipped and the message is returned as is, although bResult is
                                // true. Execute then shows it and does not regenerate.
                                if (conTerminal.Origin.Z - duct.StartConnector.Origin.Z > 0)
                                {
                                    strErrorTips = "风口高程高于风管顶部!";
                                    bResult = true;
                                    break;
                                }
                                //如果高程与风管起点高程差小于1.5倍管高，则不向下继续连接，否则用三通连接风口
                                if (Math.Abs(conTerminal.Origin.Z - duct.StartConnector.Origin.Z) < duct.GetHeightOrDiameter() * 1.5)
                                {
                                    // Worked example for the test above: with a duct height of
                                    // 1.0, a terminal 1.2 below the start connector gives 1.2 <
                                    // 1.5 and stops here; one 2.0 below reaches the tee
                                    // connection.
                                    strErrorTips = "风口高程已高于风管起点两倍管高，不向下继续连接";
                                    bResult = true;
                                    break;
                                }
                                else
                                {
                                    bResult = ductConn.ConnectAirTerminalByTee(ductSel, listSelTerminal[0], xyzPoint, ref strErrorTips, iAlignType, beSupportConnSeven);
                                }
                            }
                            // For codes 11 and 22, a side connection runs when the check message
                            // is empty or the terminal is larger than the duct. Otherwise bResult
                            // stays false and the check message becomes the failure text.
                            if ((iConnectType == 11) || (iConnectType == 22))
                            {
                                if ((string.IsNullOrEmpty(strErrorTips)) || ductConn.CheckTerminalSizeBiggerThanDuctSize(ductSel, listSelTerminal[0]))
                                {
                                    var ducts = ductConnUtil.ConnectSideTerminal(ductSel, listSelTerminal[0], xyzPoint, iAlignType, ref strErrorTips, beSupportConnSeven);
                                    // Success means ConnectSideTerminal returned at least one
                                    // duct; a null or empty result counts as failure.
                                    if (ducts == null || ducts.Count <= 0)
                                    {
                                        bResult = false;
                                    }
                                    else
                                    {
                                        bResult = true;
                                    }
                                }
                            }
                            strErrorTips = GetConnectResultMessage(bResult, strErrorTips);
                        }
                        break;
                    case ConnTerminalFormNew.ConnStyle.OnDuct:
                        // The terminal's location before moving is kept in pt, so that one set of
                        // coordinates can be restored after the connection.
                        Autodesk.Revit.DB.XYZ pt = (listSelTerminal[0].Location as Autodesk.Revit.DB.LocationPoint).Point;
                        // bResult is never set in this branch and GetConnectResultMessage is not
                        // called. The returned text is whatever DuctConnSideTerminalTakeOff leaves
                        // in strErrorTips.
                        ductConn.MoveTerminal(ductSel, listSelTerminal[0], iConnectType);
                        ductConn.DuctConnSideTerminalTakeOff(ductSel, listSelTerminal[0], ref strErrorTips, iConnectType, false);
                        // Code 22 keeps the moved X and Y but restores the original Z. Code 33
                        // keeps the moved Z and restores X and Y. Other codes keep the move as
                        // made.
                        if (iConnectType == 22)
                        {
                            (listSelTerminal[0].Location as Autodesk.Revit.DB.LocationPoint).Point = new Autodesk.Revit.DB.XYZ((listSelTerminal[0].Location as Autodesk.Revit.DB.LocationPoint).Point.X, (listSelTerminal[0].Location as Autodesk.Revit.DB.LocationPoint).Point.Y, pt.Z);
                        }
                        else if (iConnectType == 33)
                        {
                            (listSelTerminal[0].Location as Autodesk.Revit.DB.LocationPoint).Point = new Autodesk.Revit.DB.XYZ(pt.X, pt.Y, (listSelTerminal[0].Location as Autodesk.Revit.DB.LocationPoint).Point.Z);
                        }
                        // The document is regenerated inside the branch, after the terminal
                        // location has been restored.
                        varDoc.Regenerate(); //  放置完后，重生成视图，便于连接

                        break;
                    case ConnTerminalFormNew.ConnStyle.Intubation:
                        // The coverage check sets the type code that decides between direct
                        // connection (33) and side connection (11 or 22).
                        strErrorTips = ductConn.CheckTerminalBeCovered(ductSel, listSelTerminal[0], ref iConnectType, false);
                        if (iConnectType == 33)
                        {
                            // Code 33 connects directly when the check message is empty. It also
                            // does so when the message is Intaken, the terminal is larger than the
                            // duct and the duct covers the terminal. Otherwise it fails with the
                            // size, start or distance text.
                            if (string.IsNullOrEmpty(strErrorTips) || (strErrorTips == "Intaken" && ductConn.CheckTerminalSizeBiggerThanDuctSize(ductSel, listSelTerminal[0]) && ductConn.CheckDuctCoverTerminalEx(ductSel, listSelTerminal[0])))
                            {
                                IList<Element> sideDuct = new List<Element>();
                                bResult = ductConnUtil.DirectConnectTerminal(ductSel, listSelTerminal[0], ref strErrorTips, ref sideDuct, beSupportConnSeven);
                            }
                            else
                            {
                                bResult = false;
                                strErrorTips = "风口尺寸过大/起点在风口内部/距离风管中点过远!";
                            }
                        }
                        // Codes 11 and 22 use a side connection with alignment forced to 1,
                        // replacing the form's value, with or without a check message.
                        if ((iConnectType == 11) || (iConnectType == 22))
                        {
                            if (string.IsNullOrEmpty(strErrorTips))
                            {
                                iAlignType = 1;
                                bResult = ductConnUtil.DirectSideConnectTerminal(ductSel, listSelTerminal[0], iConnectType, iAlignType, ref strErrorTips, beSupportConnSeven);
                            }
                            else
                            {
                                iAlignType = 1;
                                bResult = ductConnUtil.DirectSideConnectTerminal(ductSel, listSelTerminal[0], iConnectType, iAlignType, ref strErrorTips, beSupportConnSeven);
                            }
                        }
                        strErrorTips = GetConnectResultMessage(bResult, strErrorTips);
                        break;
                }
                #endregion

                return strErrorTips;
            }
        }

        /// <summary>
        /// 根据连接结果获取提示信息
        /// </summary>
        /// <param name="bResult">是否连接成功</param>
        /// <param name="strErrorTips"></param>
        /// <returns></returns>
        private string GetConnectResultMessage(bool bResult, string strErrorTips)
        {
            // For example, (false, "") gives the generic connection-failed text, (false, tip)
            // gives tip, and (true, anything) gives an empty string. A success therefore discards
            // any warning left by the helper.
            string msg = "";
            if (!bResult)
            {
                if (string.IsNullOrEmpty(strErrorTips))
                {
                    msg = "连接失败！";
                }
                else
                {
                    msg = strErrorTips;
                }
            }
            else
            {
                msg = "";
            }
            return msg;
        }

        /// <summary>
        /// 单连时，选择对象
        /// </summary>
        /// <param name="ductSel"></param>
        /// <param name="listSelTerminal"></param>
        /// <param name="connType">连接类型</param>
        /// <param name="xyzPoint"></param>
        private string pickTerminalAndDuct(ConnTerminalFormNew terminalForm, out Duct ductSel, out List<FamilyInstance> listSelTerminal, out int connType, out XYZ xyzPoint, int i)
        {
            // Picks a duct and a terminal with Revit's PickObject, using filters chosen by style.
            // It checks that their connector shapes can be joined and where the terminal sits
            // relative to the duct, and returns a message that is empty when the pair is accepted.
            // connType stays -1 for Fitting and TakeOff and is set by CheckTerminalBeCovered for
            // OnDuct and Intubation.
            string msg = "";
            ductSel = null;
            listSelTerminal = new List<FamilyInstance>();
            connType = -1;
            xyzPoint = XYZ.Zero;
            Connector terminalConn = null;
            ConnTerminalFormNew.ConnStyle eConnectStyle = ConnTerminalFormNew.ConnStyle.Fitting;
            // The style is journaled again under CIPKTM, separately from the keys written by
            // ProcessSingleTerminal.
            if (!varCommandJournalData.BeReplay)
            {
                eConnectStyle = terminalForm.BatchConnStyle;
                varCommandJournalData.WriteMapData("CIPKTM" + i.ToString(), eConnectStyle.ToString());
            }
            else
            {
                string sTemp = varCommandJournalData.GetValueByKey("CIPKTM" + i.ToString());
                eConnectStyle = (ConnTerminalFormNew.ConnStyle)System.Enum.Parse(typeof(ConnTerminalFormNew.ConnStyle), sTemp);
            }

            try
            {
                switch (eConnectStyle)
                {
                    case ConnTerminalFormNew.ConnStyle.Fitting:
                    case ConnTerminalFormNew.ConnStyle.TakeOff:
                        // The duct pick point becomes xyzPoint, which the later connect calls
                        // receive as the point on the duct.
                        var ductRef = varSelection.PickObject(ObjectType.Element, new WelviVio.Revit.HorizonDuctFilter(), "夹爪批量连接风口 - 选择一根风管");

                        ductSel = varDoc.GetElementByRef(ductRef) as Duct;
                        xyzPoint = ductRef.GlobalPoint;

                        if (eConnectStyle == ConnTerminalFormNew.ConnStyle.Fitting || ConnTerminalFormNew.ConnStyle.TakeOff == eConnectStyle)
                        {
                            ductRef = varSelection.PickObject(ObjectType.Element, new DuctTerminalSelectionFilter(), "夹爪批量连接风口 - 选择风口");
                        }
                        else
                        {
                            ductRef = varSelection.PickObject(ObjectType.Element, new DuctTerminalHorizontalSelectionFilter(), "夹爪批量连接风口 - 选择风口");
                        }
                        // The picked terminal is the only entry of the new list; the connecting
                        // code reads it as listSelTerminal[0].
                        FamilyInstance terminalSel = varDoc.GetElementByRef(ductRef) as FamilyInstance;
                        listSelTerminal.Add(terminalSel);

                        Connector ductConn = new ConnectHelper().GetDuctConnector(ductSel)[0];

                        // The loop keeps overwriting terminalConn, so the terminal's last HVAC
                        // connector with a valid profile is used. If there is none, terminalConn
                        // stays null and IsSupportConnect rejects the pair.
                        foreach (var item in HYRevitTools.GetElementConnector(listSelTerminal[0], Domain.DomainHvac))
                        {
                            if (item.Shape != Autodesk.Revit.DB.ConnectorProfileType.Invalid)
                            {
                                terminalConn = item;
                            }
                        }
                        // A shape combination that cannot be joined returns the
                        // unreasonable-selection text before any position check.
                        if (!IsSupportConnect(ductConn, terminalConn, eConnectStyle))
                        {
                            msg = "所选风管和风口不合理！";
                            return msg;
                        }
                        int intResult = 0;
                        // For Fitting the position check runs only when the terminal direction is
                        // not perpendicular to the duct connector's direction. Otherwise intResult
                        // stays 0 and no message results.
                        if (eConnectStyle == ConnTerminalFormNew.ConnStyle.Fitting)
                        {
                            if (!terminalConn.CoordinateSystem.BasisZ.IsPerpendicularTo(ductConn.CoordinateSystem.BasisZ))
                            {
                                intResult = ConnectHelper.CheckPositionBetweenElement(terminalConn, ductConn);
                            }
                        }
                        else
                        {
                            // TakeOff chooses between the location check and the element position
                            // check by the IsVertical test on the terminal connector.
                            if (IsVertical(terminalConn))
                            {
                                intResult = ConnectHelper.CheckTerminalLocation(terminalConn, ductConn);
                            }
                            else
                            {
                                intResult = ConnectHelper.CheckPositionBetweenElement(terminalConn, ductConn);
                            }

                        }
                        // Position codes 1 to 3 become messages, and any other code gives an empty
                        // string, which the caller treats as accepted.
                        msg = GetPositionErrorMessage(intResult);
                        break;
                    case ConnTerminalFormNew.ConnStyle.OnDuct:
                    case ConnTerminalFormNew.ConnStyle.Intubation:
                        if (eConnectStyle == ConnTerminalFormNew.ConnStyle.OnDuct)
                        {
                            // ductRef and terminalSel are declared in the Fitting/TakeOff section.
                            // Switch sections share one scope, so these lines assign them without
                            // declaring them again.
                            ductRef = varSelection.PickObject(ObjectType.Element, new NRDuctFilter(), "夹爪批量连接风口 - 选择主风管");
                        }
                        else
                        {
                            ductRef = varSelection.PickObject(ObjectType.Element, new NRDuctFilter(), "夹爪批量连接风口 - 选择支风管");
                        }
                        // As in the other section, the duct pick point becomes xyzPoint.
                        xyzPoint = ductRef.GlobalPoint;
                        ductSel = varDoc.GetElementByRef(ductRef) as Duct;
                        ductRef = varSelection.PickObject(ObjectType.Element, new DuctTerminalFilter(), "夹爪批量连接风口 - 选择风口");
                        terminalSel = varDoc.GetElementByRef(ductRef) as FamilyInstance;
                        listSelTerminal.Add(terminalSel);

                        // Duct and terminal connectors are taken the same way as for Fitting and
                        // TakeOff: the first duct connector and the last valid-profile terminal
                        // connector.
                        Connector connDuctSide = new ConnectHelper().GetDuctConnector(ductSel)[0];
                        foreach (var item in HYRevitTools.GetElementConnector(listSelTerminal[0], Domain.DomainHvac))
                        {
                            if (item.Shape != Autodesk.Revit.DB.ConnectorProfileType.Invalid)
                            {
                                terminalConn = item;
                            }
                        }

                        // The shape test runs with the picked style, so a round duct with a
                        // rectangular terminal passes only for Intubation.
                        if (!IsSupportConnect(connDuctSide, terminalConn, eConnectStyle))
                        {
                            msg = "所选风管和风口不合理！";
                            return msg;
                        }
                        int iRet = 0;
                        if (IsVertical(terminalConn))
                        {
                            iRet = ConnectHelper.CheckTerminalLocation(terminalConn, connDuctSide);
                        }
                        else
                        {
                            iRet = ConnectHelper.CheckPositionBetweenElement(terminalConn, connDuctSide);
                        }
                        // connType is reset before the coverage check, which sets it by ref.
                        connType = -1;

                        HYDuctConnect hYDuctConnect = new HYDuctConnect();

                        // The coverage check gets true for OnDuct and false for Intubation as its
                        // last argument; its message becomes msg.
                        if (eConnectStyle == ConnTerminalFormNew.ConnStyle.OnDuct)
                        {
                            msg = hYDuctConnect.CheckTerminalBeCovered(ductSel, listSelTerminal[0], ref connType, true);
                        }
                        else if (eConnectStyle == ConnTerminalFormNew.ConnStyle.Intubation)
                        {
                            msg = hYDuctConnect.CheckTerminalBeCovered(ductSel, listSelTerminal[0], ref connType, false);
                        }

                        // Codes 22 and 33 skip the position message. A position result of 1 or 2
                        // instead calls RotateTerminal on the terminal connector, and msg from the
                        // coverage check is returned. Other codes return the position message when
                        // there is one, and msg otherwise.
                        if (connType == 22 || connType == 33)
                        {
                            if (iRet == 1 || iRet == 2)
                            {
                                ConnectHelper.RotateTerminal(terminalConn);
                            }
                        }
                        else
                        {
                            string strPositionTips = GetPositionErrorMessage(iRet);
                            if (!string.IsNullOrEmpty(strPositionTips))
                            {
                                return strPositionTips;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException e)
            {
                // A pick cancel is rethrown so that Execute's cancel handling can close the
                // command or restart the pass.
                throw e;
            }
            catch (System.Exception ex)
            {
                // Other exceptions come back as the message. ProcessSingleTerminal journals it as
                // CISELERR and returns it unless it is Intaken or the type code is 22.
                return ex.Message;
            }

            return msg;
        }

        /// <summary>
        /// 判断 Connector 是否为垂直的
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        private bool IsVertical(Connector con)
        {
            // A null connector gives false. Otherwise the result is true when the connector's Z
            // axis has almost no vertical component, with |BasisZ.Z| below 0.01.
            if (con == null)
            {
                return false;
            }
            bool bResult = false;
            // For example, BasisZ (1, 0, 0) gives 0 < 0.01 and so true; BasisZ (0, 0, -1) gives 1
            // and so false.
            if (Math.Abs(con.CoordinateSystem.BasisZ.Z - 0) < 0.01)
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 判断是否支持连接
        /// </summary>
        /// <param name="ductConn"></param>
        /// <param name="terminalConn"></param>
        /// <param name="connStyle"></param>
        /// <returns></returns>
        public bool IsSupportConnect(Connector ductConn, Connector terminalConn, ConnTerminalFormNew.ConnStyle connStyle)
        {
            // Either connector being null makes the pair unsupported. This covers a terminal with
            // no valid-profile HVAC connector.
            if (ductConn == null || terminalConn == null)
            {
                return false;
            }

            // Oval duct connectors are rejected before the shapes are compared, whatever the
            // terminal shape or style.
            if (ductConn.Shape == ConnectorSharp.Oval)
            {
                return false;
            }

            if (ductConn.Shape != terminalConn.Shape)
            {
                // Differing shapes are allowed in two cases: a rectangular duct with a round
                // terminal for any of the four styles, and a round duct with a rectangular
                // terminal only for Intubation. For example, a round duct with a rectangular
                // terminal and TakeOff gives false.
                if (connStyle == ConnTerminalFormNew.ConnStyle.TakeOff || connStyle == ConnTerminalFormNew.ConnStyle.OnDuct || connStyle == ConnTerminalFormNew.ConnStyle.Intubation || connStyle == ConnTerminalFormNew.ConnStyle.Fitting)
                {
                    if (ductConn.Shape == ConnectorProfileType.Rectangular && terminalConn.Shape == ConnectorProfileType.Round)
                    {
                        return true;
                    }
                    else if (ductConn.Shape == ConnectorProfileType.Round && terminalConn.Shape == ConnectorProfileType.Rectangular && connStyle == ConnTerminalFormNew.ConnStyle.Intubation)
                    {
                        return true;
                    }
                }
                return false;
            }

            // At this point both shapes are equal, so the pair passes unless that shared shape is
            // Invalid.
            if (ductConn.Shape == ConnectorSharp.Invalid || terminalConn.Shape == ConnectorSharp.Invalid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取报错信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private string GetPositionErrorMessage(int info)
        {
            // Maps position check codes to messages. Code 1: the terminal centre is higher than
            // the duct start. Code 2: the terminal section's projection is not fully inside the
            // duct. Code 3: a terminal corner projects onto the duct centreline. 0 and any other
            // code give an empty string, meaning no position problem.
            string msg = "";
            switch (info)
            {
                case 1:
                    msg = "风口中心高程高于风管起点高程!";
                    break;
                case 2:
                    msg = "风口截面投影不都在风管内部!";
                    break;
                case 3:
                    msg = "风口角点垂直投影在风管中心线!";
                    break;
                default:
                    break;
            }
            return msg;
        }

        /// <summary>
        /// 判断选择的对象是否一致
        /// </summary>
        /// <param name="ductSel"></param>
        /// <param name="terminal1"></param>
        /// <param name="terminal2"></param>
        /// <param name="strErrorTips"></param>
        /// <returns></returns>
        private bool CheckTerminalsMatch(Duct ductSel, FamilyInstance terminal1, FamilyInstance terminal2, ref string strErrorTips)
        {
            // Only terminals of the family named EQ夹爪式风口_侧送 get a size check. When both terminals
            // belong to it, their 外径 values must equal the duct's. When only one does, the pair is
            // refused as unsupported. When neither does, the result is true with no message.
            bool bResult = true;
            string strName1 = terminal1.Symbol.Family.Name;
            string strName2 = terminal2.Symbol.Family.Name;
            if (strName1 == "EQ夹爪式风口_侧送" && strName2 == "EQ夹爪式风口_侧送")
            {
                //判断尺寸是否一致
                double diameter = ductSel.GetParameter("外径").AsDouble();
                // The doubles are compared with ==, so the values must be identical. For example,
                // a duct 外径 of 0.5 with terminals of 0.5 and 0.5 passes, while 0.5 and 0.4 sets
                // the size-mismatch message and returns false.
                if ((terminal1.GetParameter("外径").AsDouble() == diameter) && (terminal2.GetParameter("外径").AsDouble() == diameter))
                {
                    bResult = true;
                }
                else
                {
                    strErrorTips = "风口尺寸和风管尺寸不同!";
                    bResult = false;
                }
            }
            else if (strName1 == "EQ夹爪式风口_侧送" || strName2 == "EQ夹爪式风口_侧送")
            {
                strErrorTips = "风口类型不支持!";
                bResult = false;
            }
            return bResult;
        }

        #endregion
    }
}
