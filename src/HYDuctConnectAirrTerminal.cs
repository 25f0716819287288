/*
 * Runs a Revit command that repeatedly lets the user pick a duct and one or two air terminals,
 * then joins them with an elbow, takeoff, tee, cross, on-duct or direct connection, following the
 * style chosen on a modeless form. Execute opens one transaction per pass and calls
 * ExecuteCommand. ExecuteCommand gathers picks and pre-checks through GetSelectedObjects, then
 * dispatches to the connection helpers, asking for an alignment in a dialog for most styles.
 * Results travel back as a string: empty text commits the pass, and any other text is shown and
 * rolled back. The loop ends only when an exception reaches Execute, which then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using WelviVio.Controls;
using WelviVio.IO;
using WelviVio.LIB;
using WelviVio.Revit;
using WelviVio.Revit.Filter;

namespace WelviVio.HVAC
{
    /// <summary>
    /// Manual transaction mode lets Execute start, commit and roll back its own transaction for
    /// each connection pass.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class HYDuctConnectAirrTerminal : IExternalCommand
    {
        /// <summary>
        /// Set at the start of Execute; GetSelectedObjects reads the document and selection fields
        /// for element lookup and picking, so they must be assigned before ExecuteCommand runs.
        /// </summary>
        private UIApplication m_uiApp;

        private Document m_curDoc;

        private Selection m_curSel;

        // 暴露窗口句柄
        public static HYWindowHandle hWndRevit;

        /// <summary>
        /// Win32 SendMessage import, used below to send a focus message to the Revit main window
        /// after the form opens.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Checks the active view, shows the connection form, then loops one transaction per
        /// connection until an exception escapes. A cancelled pick returns Succeeded and any other
        /// exception returns Failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (commandData == null)
                throw new System.ArgumentNullException(nameof(commandData));

            m_uiApp = commandData.Application;
            m_curDoc = m_uiApp.ActiveUIDocument.Document;
            m_curSel = m_uiApp.ActiveUIDocument.Selection;

            var viewTypes = new List<ViewType>();
            viewTypes.Add(ViewType.FloorPlan);
            viewTypes.Add(ViewType.CeilingPlan);
            viewTypes.Add(ViewType.ThreeD);

            // The command runs only in floor plan, ceiling plan or 3D views; when the check fails,
            // nothing is opened and the command is cancelled.
            if (!Revit.HYRevitTools.ViewCheck(m_uiApp.ActiveUIDocument, viewTypes))
                return Result.Cancelled;

            // Clears any existing selection before the first pick.
            Assist.RevitVersionFuncs.ClearSelection(m_curSel);

            // The handle is static, so it is built from the current process's main window on the
            // first run and reused by later runs in the same session.
            if (hWndRevit == null)
                hWndRevit = new HYWindowHandle(Process.GetCurrentProcess().MainWindowHandle);
            ConnectTerminalForm frmFormConnectTerminal = new ConnectTerminalForm();
            // Show rather than ShowDialog keeps the form modeless, so Revit stays usable for the
            // picks made while it is open; the Revit window owns the form.
            frmFormConnectTerminal.Show(hWndRevit);

            var wmSetFocus = 0x0007; //SetFocus 消息
            // Sends the SetFocus message to the Revit main window so focus returns there after the
            // form appears.
            SendMessage(hWndRevit.Handle, wmSetFocus, IntPtr.Zero, IntPtr.Zero);
            // Each pass makes one connection; the loop has no normal exit and leaves only through
            // the catch blocks below.
            while (true)
            {
                Transaction tran = null;
                try
                {
                    // A fresh transaction per pass lets each connection be undone on its own, and
                    // a failed pass rolls back without touching earlier ones.
                    tran = new Transaction(m_curDoc, "风管连接风口");
                    tran.Start();
                    var result = ExecuteCommand(frmFormConnectTerminal);
                    // The auto-cancel flag applies only to the pick that was in progress, so it is
                    // cleared after every pass. While it is set, a cancelled pick restarts the
                    // loop instead of ending the command.
                    frmFormConnectTerminal.BeAutoCancel = false;
                    // Non-empty text is an error or refusal, so it is shown and the pass is rolled
                    // back. Empty text, including a dismissed alignment dialog, commits the pass.
                    if (!string.IsNullOrEmpty(result))
                    {
                        HYMessageBox.Show(result,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        CloseTransaction(tran);
                    }
                    else
                    {
                        // Regenerating before the commit brings new fittings and moved elements up
                        // to date in the model.
                        m_curDoc.Regenerate();
                        tran.Commit();
                    }
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    CloseTransaction(tran, true);
                    frmFormConnectTerminal.Close();
                    return Result.Succeeded;
                }
                catch (Exception e)
                {
                    // An exception whose message matches the configured cancel text is treated
                    // like a cancel and its work is committed. Any other message is shown and the
                    // pass is rolled back. Either way the command ends as Failed.
                    if (!e.Message.Equals(OperationAbandonReset.Default.OperationCancelMessage))
                    {
                        HYMessageBox.Show(e.Message);
                        CloseTransaction(tran);
                    }
                    else
                    {
                        CloseTransaction(tran, true);
                    }
                    frmFormConnectTerminal.Close();
                    return Result.Failed;
                }
            }
        }

        // 关闭事务
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseTransaction(Transaction trans, bool commitBeforeCancelOperation = false)
        {
            // Ends a transaction whatever state it reached. A started one is committed when
            // commitBeforeCancelOperation is true and rolled back otherwise, and one in error is
            // rolled back. Any other state, such as already committed, is left alone. A null
            // transaction, from a failure before construction, is ignored.
            if (trans != null)
            {
                var status = TransactionStatus.Uninitialized;
                status = trans.GetStatus();
                if (status == TransactionStatus.Started)
                {
                    if (commitBeforeCancelOperation)
                    {
                        trans.Commit();
                        return;
                    }

                    trans.RollBack();
                    return;
                }

                if (status == TransactionStatus.Error)
                {
                    trans.RollBack();
                }
            }
        }

        /// <summary>
        /// Performs one connection pass inside the caller's transaction and returns the text to
        /// show, which is empty for success or a silent skip. It fills the duct, terminals, covered
        /// location and picked point through GetSelectedObjects, stops on any selection message,
        /// then branches on the form's connection style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExecuteCommand(ConnectTerminalForm frm)
        {
            string str = "";
            // arguments
            Duct duct = null;
            List<FamilyInstance> terminals = null;
            int location = -1;

            XYZ insertPt = XYZ.Zero;
            str = GetSelectedObjects(frm, ref duct, ref terminals, ref location, ref insertPt);
            // The no-selection sentinel marks a pick cancelled while auto-cancel was set.
            // Returning empty text commits an empty pass and starts the next one.
            if (str == DefaultCommandValue.Default.DefaultIfNoSelection)
            {
                return "";
            }
            if (!string.IsNullOrEmpty(str))
            {
                return str;
            }
            bool success = false;
            HYDuctConnect instance = new HYDuctConnect();
            var util = new HYDuctConnectUtil();
            FormConnAlign frmConnAlign = null;
            // Most paths end in GetDuctConnectorResult, which turns the success flag and helper
            // text into the final message. A dismissed alignment dialog leaves empty text, so the
            // pass is committed silently.
            switch (frm.TerminalConn)
            {
                case ConnectTerminalForm.ConnStyle.Elbow:
                    frmConnAlign = new FormConnAlign();
                    if (frmConnAlign.ShowDialog() == DialogResult.OK)
                    {
                        // Elbow uses only the first terminal. Because the helper text goes through
                        // GetDuctConnectorResult, a failure with no text becomes the generic
                        // failure message.
                        success = instance.DuctConnectTerminalByElbow(duct, terminals[0], ref str, frmConnAlign.AlignType);
                        str = GetDuctConnectorResult(success, str);
                    }
                    break;
                case ConnectTerminalForm.ConnStyle.TakeOff:
                    // The cover check writes into location where the terminal sits relative to the
                    // duct. The takeoff is attempted only when the location is Not and the check
                    // returned text; any other outcome gives a fixed refusal message.
                    str = instance.CheckTerminalBeCovered(duct, terminals[0], ref location, false);
                    if (location == (int)DuctConnectionLocation.Not && !string.IsNullOrEmpty(str))
                    {
                        frmConnAlign = new FormConnAlign();
                        // A dismissed alignment dialog clears the cover-check text, so the pass is
                        // a quiet no-op as in the other styles.
                        if (frmConnAlign.ShowDialog() != DialogResult.OK)
                        {
                            str = string.Empty;
                            break;
                        }
                        success = instance.DuctConnectAirTerminalTakeOff(duct, terminals[0], ref str, frmConnAlign.AlignType);
                    }
                    else
                    {
                        success = false;
                        str = "没有未连接或者连接错误的风口!";
                    }

                    str = GetDuctConnectorResult(success, str);
                    break;
                case ConnectTerminalForm.ConnStyle.Tee:
                    // For Tee, the location and the cover-check text choose the route. Location
                    // Not with no text runs a horizontal connection at the picked point, and Not
                    // with text leads to height checks and a tee. Either side location with no
                    // text connects from the side. Other combinations leave success false, so the
                    // result is the text or the generic failure.
                    str = instance.CheckTerminalBeCovered(duct, terminals[0], ref location, false);
                    if (location == (int)DuctConnectionLocation.Not)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            var ducts = util.ConnectHorTerminal(duct, terminals[0], insertPt, ref str);
                            // Success is judged by whether any ducts were created: null or an
                            // empty list counts as failure.
                            if (ducts == null || ducts.Count <= 0)
                                success = false;
                            else
                                success = true;
                        }
                        else
                        {
                            var connect = new HYDuctConnect();
                            var terminalConnector = connect.GetValidConnector(terminals[0]);
                            var ductPiping = new WelviVio.Revit.HYPiping<Duct>(duct);
                            // A terminal connector above the duct's start connector is refused.
                            // The break leaves the switch directly, so this text is returned as is
                            // and the pass is rolled back.
                            if ((terminalConnector.Origin.Z - ductPiping.StartConnector.Origin.Z) > 0)
                            {
                                str = "连接位置过高,风管不能开三通！";
                                success = true;
                                break;
                            }

                            // The vertical gap must be at least 1.5 times the duct height or
                            // diameter. Example: with a duct 1 ft high, a terminal 1.2 ft below
                            // gives 1.2 < 1.5 and is refused, while one 2 ft below passes.
                            if (Math.Abs(terminalConnector.Origin.Z - ductPiping.StartConnector.Origin.Z) < ductPiping.GetHeightOrDiameter() * 1.5)
                            {
                                str = "与主风管距离过近,不能开三通！";
                                success = true;
                                break;
                            }

                            frmConnAlign = new FormConnAlign();
                            // A dismissed dialog clears the text and breaks out, so the pass
                            // commits without change.
                            if (frmConnAlign.ShowDialog() != DialogResult.OK)
                            {
                                str = string.Empty;
                                success = true;
                                break;
                            }
                            success = instance.ConnectAirTerminalByTee(duct, terminals[0], insertPt, ref str, frmConnAlign.AlignType);
                        }
                    }

                    // The left/top and right/bottom side placements run the same side connection
                    // with the chosen alignment. They go ahead only when the cover check returned
                    // no text.
                    if (location == (int)DuctConnectionLocation.SideLeftTop)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            frmConnAlign = new FormConnAlign();
                            if (frmConnAlign.ShowDialog() != DialogResult.OK)
                            {
                                str = string.Empty;
                                success = true;
                                break;
                            }

                            var ducts = util.ConnectSideTerminal(duct, terminals[0], insertPt, frmConnAlign.AlignType, ref str, false);

                            if (ducts == null || ducts.Count <= 0)
                                success = false;
                            else
                                success = true;
                        }
                    }

                    if (location == (int)DuctConnectionLocation.SideRightBottom)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            frmConnAlign = new FormConnAlign();
                            if (frmConnAlign.ShowDialog() != DialogResult.OK)
                            {
                                str = string.Empty;
                                success = true;
                                break;
                            }

                            var ducts = util.ConnectSideTerminal(duct, terminals[0], insertPt, frmConnAlign.AlignType, ref str, false);

                            if (ducts == null || ducts.Count <= 0)
                                success = false;
                            else
                                success = true;
                        }
                    }
                    str = GetDuctConnectorResult(success, str);
                    break;
                case ConnectTerminalForm.ConnStyle.Cross:
                    frmConnAlign = new FormConnAlign();
                    if (frmConnAlign.ShowDialog() == DialogResult.OK)
                    {
                        // terminals[1] always has an entry here. GetSelectedObjects returns early
                        // with text or the sentinel unless the second Cross pick was made and
                        // passed its checks.
                        success = instance.DuctConnectAirTerminalCross(duct, terminals[0], terminals[1], ref str, frmConnAlign.AlignType, insertPt);
                        str = GetDuctConnectorResult(success, str);
                    }
                    break;
                case ConnectTerminalForm.ConnStyle.OnDuct:
                    // OnDuct first moves the terminal according to the location found during
                    // selection, then builds a side takeoff. The takeoff's text is returned
                    // directly, without GetDuctConnectorResult, so only that text decides commit
                    // or rollback.
                    instance.MoveTerminal(duct, terminals[0], location);
                    instance.DuctConnSideTerminalTakeOff(duct, terminals[0], ref str, location);
                    break;
                case ConnectTerminalForm.ConnStyle.DirectDuct:
                    // DirectDuct branches like Tee. Location Not with no text connects directly,
                    // Not with text is refused, and either side location with no text connects
                    // from that side with the chosen alignment.
                    str = instance.CheckTerminalBeCovered(duct, terminals[0], ref location, false);
                    if (location == (int)DuctConnectionLocation.Not)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            IList<Element> connectors = new List<Element>();
                            // Success here comes straight from the helper's return value.
                            success = util.DirectConnectTerminal(duct, terminals[0], ref str, ref connectors);
                        }
                        else
                        {
                            success = false;
                            str = "没有未连接或者连接错误的风口!";
                        }


                    }

                    // The side location itself is passed to the helper, so left/top and
                    // right/bottom share the same call.
                    if (location == (int)DuctConnectionLocation.SideLeftTop)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            frmConnAlign = new FormConnAlign();
                            if (frmConnAlign.ShowDialog() != DialogResult.OK)
                            {
                                str = string.Empty;
                                success = true;
                                break;
                            }

                            success = util.DirectSideConnectTerminal(duct, terminals[0], location, frmConnAlign.AlignType, ref str);
                        }
                    }

                    if (location == (int)DuctConnectionLocation.SideRightBottom)
                    {
                        if (string.IsNullOrEmpty(str))
                        {
                            frmConnAlign = new FormConnAlign();
                            if (frmConnAlign.ShowDialog() != DialogResult.OK)
                            {
                                str = string.Empty;
                                success = true;
                                break;
                            }

                            success = util.DirectSideConnectTerminal(duct, terminals[0], location, frmConnAlign.AlignType,
                                ref str);
                        }
                    }
                    str = GetDuctConnectorResult(success, str);
                    break;
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetDuctConnectorResult(bool result, string str)
        {
            // Maps a helper outcome to the final message. Success gives empty text even if the
            // helper wrote a note. Failure gives the helper's text, or the generic failure message
            // when there is none. Example: (false, "") gives the generic text and (true, "x")
            // gives "".
            var strResult = "";
            if (!result)
            {
                if (string.IsNullOrEmpty(str))
                {
                    strResult = "连接失败!";
                }
                else
                {
                    strResult = str;
                }
            }
            else
            {
                strResult = "";
            }

            return strResult;
        }

        // 获取选择的对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSelectedObjects(ConnectTerminalForm frm, ref Duct duct, ref List<FamilyInstance> terminals, ref int location, ref XYZ insertPt)
        {
            // Gathers the picks for the chosen style and pre-checks them. It returns empty text
            // when the connection may proceed, a refusal message otherwise, or the no-selection
            // sentinel for an auto-cancelled pick. terminals is always replaced with a new list;
            // duct, location and insertPt are filled only on the paths that reach them.
            string str = "";
            // out
            terminals = new List<FamilyInstance>();

            ConnectHelper connectHelper = new ConnectHelper();
            FamilyInstance familyInstance = null;
            Reference reference = null;
            // terminal connector
            Connector terminalConn = null;
            // duct connector
            Connector ductConn = null;

            try
            {
                // Elbow, TakeOff, Tee and Cross pick a horizontal duct first. The picked point on
                // that duct becomes insertPt, which ExecuteCommand later passes as the tee or
                // cross insertion point.
                switch (frm.TerminalConn)
                {
                    case ConnectTerminalForm.ConnStyle.Elbow:
                    case ConnectTerminalForm.ConnStyle.TakeOff:
                    case ConnectTerminalForm.ConnStyle.Tee:
                    case ConnectTerminalForm.ConnStyle.Cross:
                        {
                            // 选择风管
                            reference = m_curSel.PickObject(ObjectType.Element, new WelviVio.Revit.HorizonDuctFilter(), "请选择横向风管图元");
                            duct = m_curDoc.GetElementByRef(reference) as Duct;
                            insertPt = reference.GlobalPoint;
                            // Tee accepts terminals through a different filter from the other
                            // three styles, which use the horizontal-terminal filter.
                            if (frm.TerminalConn == ConnectTerminalForm.ConnStyle.Tee)
                            {
                                // 选择风口
                                reference = m_curSel.PickObject(ObjectType.Element, new DuctTerminalSelectionFilter(), "请选择风口图元");
                            }
                            else
                            {
                                // 选择风口
                                reference = m_curSel.PickObject(ObjectType.Element, new DuctTerminalHorizontalSelectionFilter(), "请选择风口图元");
                            }

                            familyInstance = m_curDoc.GetElementByRef(reference) as FamilyInstance;

                            terminals.Add(familyInstance);
                            // Only the first connector returned for the duct serves as the
                            // reference for the shape and direction checks.
                            ductConn = connectHelper.GetDuctConnector(duct)[0];
                            // The last HVAC connector with a valid shape wins. If none has one,
                            // terminalConn stays null and IsSupportConnect refuses the pair.
                            foreach (Connector item in Revit.HYRevitTools.GetElementConnector(terminals[0], Domain.DomainHvac))
                            {
                                if (item.Shape != ConnectorProfileType.Invalid)
                                {
                                    terminalConn = item;
                                }
                            }

                            if (!IsSupportConnect(ductConn, terminalConn, frm.TerminalConn))
                            {
                                str = "风管类型与风口类型不符";
                                return str;
                            }
                            else
                            {
                                // 检查连接情况
                                int position = 0;
                                // For Tee, a terminal connector perpendicular to the duct
                                // connector skips the position check, so position stays 0 when
                                // GetPositionResult maps it.
                                if(frm.TerminalConn == ConnectTerminalForm.ConnStyle.Tee)
                                {
                                    if (!terminalConn.CoordinateSystem.BasisZ.IsPerpendicularTo(ductConn.CoordinateSystem.BasisZ))
                                    {
                                        position = ConnectHelper.CheckPositionBetweenElement(terminalConn, ductConn);
                                    }
                                }
                                else
                                {
                                    position = ConnectHelper.CheckPositionBetweenElement(terminalConn, ductConn);
                                }

                                str = GetPositionResult(position);

                                // The second Cross terminal is picked only after the first passed
                                // every check. It must differ from the first, pass the family and
                                // diameter check, and have an acceptable position relative to the
                                // same duct connector.
                                if (frm.TerminalConn == ConnectTerminalForm.ConnStyle.Cross && string.IsNullOrEmpty(str))
                                {
                                    reference = m_curSel.PickObject(ObjectType.Element, new DuctTerminalSelectionFilter(), "请选择要十字连接的风口图元");
                                    terminals.Add(duct.Document.GetElement(reference) as FamilyInstance);
                                    if (terminals[0].Id.Equals(terminals[1].Id))
                                    {
                                        str = "请连接两个不同的风口";
                                        return str;
                                    }
                                    else
                                    {
                                        if (!IsSupportConnect(duct, terminals[0], terminals[1], ref str))
                                            return str;
                                        str = GetPositionResult(ConnectHelper.CheckPositionBetweenElement(connectHelper.GetHYElementConnector(terminals[1]), ductConn));

                                    }

                                }

                                break;
                            }
                        }
                    // OnDuct and DirectDuct use other filters and the covered-location check, so
                    // location is set here for ExecuteCommand.
                    case ConnectTerminalForm.ConnStyle.OnDuct:
                    case ConnectTerminalForm.ConnStyle.DirectDuct:
                        {
                            //选中第二种风口和风管
                            reference = m_curSel.PickObject(ObjectType.Element, new Revit.NRDuctFilter(),
                             frm.TerminalConn == ConnectTerminalForm.ConnStyle.OnDuct ? "请选择连接起点所在风管管件" : "请选择连接起点所在风管");
                            insertPt = reference.GlobalPoint;
                            duct = m_curDoc.GetElementByRef(reference) as Duct;

                            reference = m_curSel.PickObject(ObjectType.Element, new Revit.DuctTerminalFilter(),"请选择风口图元");
                            familyInstance = m_curDoc.GetElementByRef(reference) as FamilyInstance;
                            terminals.Add(familyInstance);

                            ductConn = connectHelper.GetDuctConnector(duct)[0];
                            foreach (Connector item in Revit.HYRevitTools.GetElementConnector(terminals[0], Domain.DomainHvac))
                            {
                                if (item.Shape != ConnectorProfileType.Invalid)
                                {
                                    terminalConn = item;
                                }
                            }

                            if (!IsSupportConnect(ductConn, terminalConn, frm.TerminalConn))
                            {
                                str = "风管类型与风口类型不符";
                                return str;
                            }
                            else
                            {
                                int position = 0;
                                // A sideways-facing terminal connector is judged by terminal
                                // location, and any other by relative position.
                                if (IsOnDuctTerminal(terminalConn))
                                {
                                    position = ConnectHelper.CheckTerminalLocation(terminalConn, ductConn);
                                }
                                else
                                {
                                    position = ConnectHelper.CheckPositionBetweenElement(terminalConn, ductConn);
                                }

                                location = -1;


                                HYDuctConnect connect = new HYDuctConnect();
                                if (frm.TerminalConn == ConnectTerminalForm.ConnStyle.OnDuct)
                                {
                                    // OnDuct passes true and DirectDuct passes false as the last
                                    // argument of the cover check.
                                    str = connect.CheckTerminalBeCovered(duct, terminals[0], ref location, true);
                                }
                                else if (frm.TerminalConn == ConnectTerminalForm.ConnStyle.DirectDuct)
                                {
                                    str = connect.CheckTerminalBeCovered(duct, terminals[0], ref location, false);
                                }

                                // When the location is right/bottom or Not, a same-plane or
                                // different-direction position is fixed by rotating the terminal
                                // instead of refusing. The rotation runs inside the pass's
                                // transaction and is rolled back with it on failure. For any other
                                // location, a non-empty position message refuses the pair.
                                if(location==(int)DuctConnectionLocation.SideRightBottom|| location == (int)DuctConnectionLocation.Not)
                                {
                                    if (position == (int)DuctTerminalRelatively.ConnectorInSamePlane || position == (int)DuctTerminalRelatively.ConnectorDifferenceDirection)
                                    {
                                        ConnectHelper.RotateTerminal(terminalConn);
                                    }
                                }
                                else
                                {
                                    var positionResult = GetPositionResult(position);
                                    if (!string.IsNullOrEmpty(positionResult))
                                        return positionResult;
                                }
  
                                // The cover check's text stays in str and is returned;
                                // ExecuteCommand treats any non-empty text as a refusal.
                                break;
                              
                            }
                        }
                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException ex)
            {
                // When the form set auto-cancel, the cancelled pick becomes the sentinel and the
                // loop restarts. Otherwise the cancellation is rethrown so that Execute ends the
                // command.
                if (frm.BeAutoCancel)
                {
                    str = DefaultCommandValue.Default.DefaultIfNoSelection;
                    return str;
                }
                else
                    throw ex;

            }
            catch (Exception e)
            {
                // Any other failure during picking or checking is returned as its message, so the
                // pass is rolled back and the loop continues.
                str = e.Message;
                return str;
            }
            return str;
        }

        /// <summary>
        /// Treats a connector as facing sideways when its direction has almost no vertical part,
        /// that is when |BasisZ.Z| is under 0.01. Example: a downward connector with Z = -1 returns
        /// false, and one tilted to Z = 0.005 returns true. Null returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsOnDuctTerminal(Connector conn)
        {
            if (conn == null)
                return false;
            if (Math.Abs(conn.CoordinateSystem.BasisZ.Z - 0) < 0.01)
            {
                return true;
            }

            return false;
        }


        // 判断连接器是否可以连接
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSupportConnect(Connector ductConn, Connector terminalConn,
            ConnectTerminalForm.ConnStyle connStyle)
        {
            // Decides whether two connector shapes can be joined in the given style. Example: a
            // round duct with a rectangular terminal under TakeOff fails, and a rectangular duct
            // with a round terminal passes under TakeOff, OnDuct or DirectDuct but fails under
            // Elbow. Two matching rectangular shapes pass in every style.
            if (ductConn == null || terminalConn == null)
                return false;

            // 椭圆风管不支持
            if (ductConn.Shape == ConnectorSharp.Oval)
                return false;

            //管件连风口可以 圆矩风口相连不可连
            if (ductConn.Shape != terminalConn.Shape)
            {
                if ((connStyle == ConnectTerminalForm.ConnStyle.TakeOff
                    || connStyle == ConnectTerminalForm.ConnStyle.OnDuct
                    || connStyle == ConnectTerminalForm.ConnStyle.DirectDuct)
                    && ductConn.Shape == ConnectorProfileType.Rectangular
                    && terminalConn.Shape == ConnectorProfileType.Round)
                {
                    return true;
                }
                return false;
            }

            //任意一方为非法连接即为false
            if (ductConn.Shape == ConnectorSharp.Invalid || terminalConn.Shape == ConnectorSharp.Invalid)
                return false;

            return true;
        }

        // 选择风口返回检查连接情况的结果
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPositionResult(int position)
        {
            // Turns a relative-position code into a refusal message. Each of the three rejected
            // codes gets its own text, and every other code yields empty text, which callers read
            // as acceptable.
            string str = "";
            switch (position)
            {
                case (int)DuctTerminalRelatively.ConnectorInSamePlane:
                    str = "选择风口与风管相对位置在同一平面，不支持连接";
                    break;
                case (int)DuctTerminalRelatively.ConnectorDifferenceDirection:
                    str = "选择风口与风管位置方向不一致，不支持连接";
                    break;
                case (int)DuctTerminalRelatively.ConnectorInPlanAndLeftRightBuq:
                    str = "选择风口与风管位置在同一平面与风管方向左右偏，不支持连接";
                    break;
            }

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsSupportConnect(Duct duct, FamilyInstance terminal, FamilyInstance terminalTwo, ref string str)
        {
            // Checks the two Cross terminals by family name. When both belong to one specific
            // family, both diameters must equal the duct's. When only one does, the pair is
            // refused, and when neither does, the check passes.
            var r = true;
            var name = terminal.Symbol.Family.Name;
            var name2 = terminalTwo.Symbol.Family.Name;
            if (name == "风口" && name2 == "风口")
            {
                // Diameters are read in Revit's internal feet and compared for exact equality.
                // Example: a 0.5 ft duct with two 0.5 ft terminals passes, while a 0.4 ft terminal
                // fails.
                var ductDiameter = duct.GetParameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).AsDouble();
                var terminalDiameter = terminal.GetParameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).AsDouble();
                var terminalTwoDiameter = terminalTwo.GetParameter(BuiltInParameter.RBS_CURVE_DIAMETER_PARAM).AsDouble();
                if (terminalDiameter == ductDiameter && terminalTwoDiameter == ductDiameter)
                    r = true;
                else
                {
                    str = "风口尺寸与风管尺寸不一致，不支持连接";
                    r = false;
                }
            }
            else if (name == "风口" || name2 == "风口")
            {
                str = "共用三通的两个风口必须同时为方风口或者圆风口";
                r = false;
            }

            return r;
        }
    }
}
