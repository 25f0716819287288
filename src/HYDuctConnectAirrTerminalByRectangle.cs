/*
 * Runs a batch command that keeps connecting air terminals to rectangular ducts in the active
 * Revit document until the user cancels. Execute checks the active view, shows ConnTerminalFormNew
 * over the Revit main window, then loops. Each pass opens a new transaction and reads the
 * connection style chosen on the form. RectangleConnTerminalCheck gathers and groups the picked
 * ducts and terminals, and HYDuctConnectUtil or the checker builds the connections. The pass then
 * reports how many terminals stayed unconnected and commits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using WelviVio.LIB;
using WelviVio.Revit;
using WelviVio.Controls;
using WelviVio.Data;


namespace WelviVio.HVAC
{
    /// <summary>
    /// Manual transaction mode is needed because Execute creates, commits and rolls back its own
    /// Transaction for every pass of the loop.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class HYDuctConnectAirrTerminalByRectangle : IExternalCommand
    {
        /// <summary>
        /// Set from commandData at the start of Execute; the loop uses the document for
        /// transactions and regeneration and the selection for every pick prompt.
        /// </summary>
        private UIApplication m_RevitUiApplication;
        private Document m_RevitDoc;
        private Selection m_RevitSelection;

        /// <summary>
        /// Static, so it is created once from the current process's main window handle and reused
        /// by later runs; it is also handed to HYDuctConnectTerminal so both commands share the
        /// same owner window.
        /// </summary>
        public static HYWindowHandle hWndRevit;

        /// <summary>
        /// Win32 SendMessage through its ANSI entry point, used here only to send WM_SETFOCUS to
        /// the Revit main window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // A null argument raises ArgumentNullException instead of returning a Result.
            if (null == commandData)
            {
                throw new ArgumentNullException("commandData");
            }

            m_RevitUiApplication = commandData.Application;
            UIDocument in_uidoc = m_RevitUiApplication.ActiveUIDocument;
            m_RevitDoc = in_uidoc.Document;
            m_RevitSelection = in_uidoc.Selection;

            // Only floor plans, ceiling plans, 3D views and elevations are accepted; any other
            // active view returns Cancelled before the form is shown or a transaction is started.
            List<ViewType> viewTypes = new List<ViewType>();
            viewTypes.Add(ViewType.FloorPlan);
            viewTypes.Add(ViewType.CeilingPlan);
            viewTypes.Add(ViewType.ThreeD);
            viewTypes.Add(ViewType.Elevation);
            if (!HYRevitTools.ViewCheck(in_uidoc, viewTypes, false, ""))
            {
                return Result.Cancelled;
            }
            // Clears any preselection so the first pick prompt in the loop starts from an empty
            // selection.
            Assist.RevitVersionFuncs.ClearSelection(m_RevitSelection);

            if (null == hWndRevit)
            {
                hWndRevit = new HYWindowHandle(Process.GetCurrentProcess().MainWindowHandle);
            }
            HYDuctConnectTerminal.hWndRevit = hWndRevit;

            ConnTerminalFormNew batchConnTerminalForm = new ConnTerminalFormNew();
            // Show, not ShowDialog, keeps the form modeless, so it stays open and editable while
            // the pick prompts run in Revit.
            batchConnTerminalForm.Show(hWndRevit);

            const int WM_SETFOCUS = 0x0007;//定义一个设置焦点命令
            // Sends WM_SETFOCUS to the Revit window right after the form appears, so input goes
            // back to the view where the picks happen.
            SendMessage(hWndRevit.Handle, WM_SETFOCUS, System.IntPtr.Zero, System.IntPtr.Zero);



            string tName = "批量连接散流器";

            // One checker serves every pass; currDuct, listTerminals and currPoint live outside
            // the loop and are filled by its selection methods through ref parameters.
            RectangleConnTerminalCheck rectangleConnTerminalCheck = new RectangleConnTerminalCheck();
            string eMsg = "";
            Duct currDuct = null;
            List<FamilyInstance> listTerminals = null;
            XYZ currPoint = null;

            Transaction tran;
            // Each pass is one pick-and-connect cycle in its own transaction; the loop ends only
            // through a return in a catch block.
            while (true)
            {
                tran = new Transaction(m_RevitDoc, tName);
                try
                {
                    tran.Start();

                    // Reset on each pass before the Fitting selection fills it.
                    currPoint = null;
                    HYDuctConnectUtil curHyDuctConnectUtil = new HYDuctConnectUtil();

                    // The style is read again on every pass, so a change made on the form takes
                    // effect at the next selection.
                    ConnTerminalFormNew.ConnStyle connStyle = batchConnTerminalForm.BatchConnStyle;
                    switch (connStyle)
                    {
                        case ConnTerminalFormNew.ConnStyle.Fitting:
                            {
                                //显示软管参数
                                batchConnTerminalForm.groupBox1.Enabled = true;
                                batchConnTerminalForm.hyGroupBoxBlackSide2.Enabled = true;
                                // Fitting style selects one duct, several terminals and a point.
                                eMsg = rectangleConnTerminalCheck.SelectBatchConnElementSet(m_RevitSelection, ref currDuct, ref listTerminals, ref currPoint);
                                // A non-empty message means the selection failed; break only
                                // leaves the switch, so the pass still clears the selection and
                                // commits before the loop prompts again.
                                if (!string.IsNullOrEmpty(eMsg))
                                {
                                    HYMessageBox.Information(eMsg);
                                    break;
                                }

                                int ductConnectType = rectangleConnTerminalCheck.GetDuctConnectType(currDuct);

                                //软管转角连接散流器类型
                                int connTerminalStyle = batchConnTerminalForm.TerminalConnType;
                                //软管转角连接散流器方式
                                int alignType = batchConnTerminalForm.AlignType;
                                // Takes the duct's connection type plus the form's terminal style
                                // and alignment, and returns how many terminals it connected.
                                int connectNum = curHyDuctConnectUtil.BatchConnTerminalByFitting(currDuct, listTerminals, currPoint, ductConnectType, connTerminalStyle, alignType);

                                //该命令只连接矩形风路的散流器，故移动矩形散流器时不能顺着软管方向，故本处施加了一个X方向的偏移
                                HYRotateFamilyInstance rotateFamilyInstance = new HYRotateFamilyInstance();
                                foreach (FamilyInstance oneTerminal in listTerminals)
                                {
                                    // Moves each terminal by 0.01 along X after the connection is
                                    // built.
                                    rotateFamilyInstance.MoveFamilyInstance(oneTerminal, new XYZ(0.01, 0.0, 0.0));
                                }

                                // Example: 8 terminals selected and 6 connected leaves 2 reported
                                // as unconnected.
                                int countDisconnectedTerminal = listTerminals.Count - connectNum;
                                if (countDisconnectedTerminal > 0)
                                {
                                    HYMessageBox.Information(string.Format("有 {0} 个风口未能连通。", countDisconnectedTerminal));
                                }


                                break;
                            }
                        case ConnTerminalFormNew.ConnStyle.OnDuct:
                            {
                                //"风管开口"连接方式下，不显示软管参数
                                batchConnTerminalForm.groupBox1.Enabled = false;
                                batchConnTerminalForm.hyGroupBoxBlackSide2.Enabled = false;

                                List<Duct> listDucts = new List<Duct>();
                                // Duct-opening style selects several ducts and terminals; no point
                                // is picked.
                                eMsg = rectangleConnTerminalCheck.SelectBatchConnElementSet(m_RevitSelection, ref listDucts, ref listTerminals);
                                if (!string.IsNullOrEmpty(eMsg))
                                {
                                    HYMessageBox.Information(eMsg);
                                    break;
                                }

                                //根据风口类型进行接头选择
                                List<FamilyInstance> disConnectTerminals = new List<FamilyInstance>();
                                // Assigns each terminal to a duct; terminals it cannot assign are
                                // added to disConnectTerminals. This case passes true where the
                                // Intubation case passes false.
                                Dictionary<Duct, List<FamilyInstance>> ductAndAllTerminals = rectangleConnTerminalCheck.GroupDuctsAndTerminals(listDucts, listTerminals, ref disConnectTerminals, true);
                                foreach (var oneDuctAndAllTerminals in ductAndAllTerminals)
                                {
                                    // BatchConnCloseTerminal returns no count, so only terminals
                                    // left out of the grouping are reported below.
                                    rectangleConnTerminalCheck.BatchConnCloseTerminal(oneDuctAndAllTerminals.Key, oneDuctAndAllTerminals.Value);
                                }

                                if (disConnectTerminals != null && disConnectTerminals.Count > 0)
                                {
                                    eMsg = string.Format("有 {0} 个风口未能连通。", disConnectTerminals.Count);
                                    HYMessageBox.Information(eMsg);
                                }
                                break;
                            }
                        case ConnTerminalFormNew.ConnStyle.Intubation:
                            {
                                //导管连接散流器下，显示软管参数
                                batchConnTerminalForm.groupBox1.Enabled = true;
                                batchConnTerminalForm.hyGroupBoxBlackSide2.Enabled = false;

                                List<Duct> listDucts = new List<Duct>();
                                // Intubation style uses the same multi-duct selection as the
                                // duct-opening style.
                                eMsg = rectangleConnTerminalCheck.SelectBatchConnElementSet(m_RevitSelection, ref listDucts, ref listTerminals);
                                if (!string.IsNullOrEmpty(eMsg))
                                {
                                    HYMessageBox.Information(eMsg);
                                    break;
                                }

                                //将风口按照风管分组
                                int connTerminalStyle = batchConnTerminalForm.TerminalConnType;
                                int alignType = batchConnTerminalForm.AlignType;

                                List<FamilyInstance> disConnectTerminals = new List<FamilyInstance>();
                                Dictionary<Duct, List<FamilyInstance>> ductAndAllTerminals = rectangleConnTerminalCheck.GroupDuctsAndTerminals(listDucts, listTerminals, ref disConnectTerminals, false);
                                // Starts from the terminals the grouping could not assign.
                                int countDis = disConnectTerminals.Count;
                                int connectNum = 0;

                                foreach (var oneDuctAndAllTerminals in ductAndAllTerminals)
                                {
                                    connectNum = curHyDuctConnectUtil.BatchConnTerminalByJoint(oneDuctAndAllTerminals.Key, oneDuctAndAllTerminals.Value, connTerminalStyle, alignType);
                                    // Adds, per duct, the terminals that BatchConnTerminalByJoint
                                    // did not connect. Example: 1 ungrouped terminal plus a duct
                                    // with 4 terminals of which 3 connect gives 2.
                                    countDis = countDis + (oneDuctAndAllTerminals.Value.Count - connectNum);
                                }

                                if (countDis > 0)
                                {
                                    eMsg = string.Format("有 {0} 个风口未能连通。", countDis);
                                    HYMessageBox.Information(eMsg);
                                }

                                break;
                            }
                        default:
                            // Any other style only shows a pick prompt with a message to choose
                            // another style; picking an element just starts the next pass, and
                            // cancelling is handled by the catch below.
                            m_RevitSelection.PickObject(ObjectType.Element, "本命令不支持开支管，请在面板上选择其他连接方式");
                            break;
                    }
                    Assist.RevitVersionFuncs.ClearSelection(m_RevitSelection);
                    // Regenerates before committing so the new connections and moved terminals are
                    // current before the next pass selects from the model.
                    m_RevitDoc.Regenerate();
                    tran.Commit();
                    continue;
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    // A cancel closes the form and returns Succeeded, keeping what earlier passes
                    // committed. When the form's BeAutoCancel flag is set, the cancel is treated
                    // as a restart: the flag is cleared and a new pass begins with the form's
                    // current settings.
                    if (!batchConnTerminalForm.BeAutoCancel)
                    {
                        batchConnTerminalForm.Close();
                        return Result.Succeeded;
                    }
                    else
                    {
                        batchConnTerminalForm.BeAutoCancel = false;
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception is shown, the form is closed and Failed is returned; the
                    // finally block still runs and settles the open transaction.
                    HYMessageBox.Error(ex.Message);
                    batchConnTerminalForm.Close();
                    return Result.Failed;
                }
                finally
                {
                    // Runs on every exit from the try. A transaction still Started after a cancel
                    // or exception is committed, so work done before the interruption is kept. One
                    // in Error state is rolled back, and one already committed by the normal path
                    // is left as it is.
                    if (null != tran)
                    {
                        TransactionStatus status = TransactionStatus.Uninitialized;
                        status = tran.GetStatus();
                        if (TransactionStatus.Started == status)
                        {
                            tran.Commit();
                        }
                        else if (TransactionStatus.Error == status)
                        {
                            tran.RollBack();
                        }
                    }
                }
            }
        }
    }
}
