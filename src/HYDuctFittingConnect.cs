using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using WelviVio.Controls;
using WelviVio.Revit;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管连接（弯头、三通、四通、侧接、回转、变径、天圆地方）：显示连接面板，循环选择风管并生成管件，直到用户取消。
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    [Journaling(JournalingMode.NoCommandData)]
    public class HYDuctFittingConnect : IExternalCommand
    {
        /// <summary>
        /// Revit main window. The palette focuses it and sends Escape to it; it is set before the palette is built,
        /// because the palette's Load already sends Escape. Static, so later runs reuse it.
        /// </summary>
        public static HYWindowHandle hWndRevit;

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (commandData == null)
            {
                throw new ArgumentNullException(nameof(commandData));
            }
            UIApplication uiApp = commandData.Application;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            List<ViewType> viewTypes = new List<ViewType> { ViewType.FloorPlan, ViewType.CeilingPlan, ViewType.ThreeD, ViewType.Elevation };
            if (!HYRevitTools.ViewCheck(uiDoc, viewTypes, false, ""))
            {
                return Result.Cancelled;
            }
            Assist.RevitVersionFuncs.ClearSelection(uiDoc.Selection);

            if (hWndRevit == null)
            {
                hWndRevit = new HYWindowHandle(Process.GetCurrentProcess().MainWindowHandle);
            }
            ConnDuctFrom form = new ConnDuctFrom(uiDoc.Document);
            form.Show(hWndRevit);
            // Focus goes back to Revit so the first pick gets the input.
            const int WM_SETFOCUS = 0x0007;
            SendMessage(hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            try
            {
                // The loop ends when the user cancels a pick the palette did not cancel, or closes the palette.
                new ConnectDucs(uiApp, form).Execute(new HYRevitCode.EntQuickSel());
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                HYMessageBox.Error(ex.Message);
                return Result.Failed;
            }
            finally
            {
                if (!form.IsDisposed)
                {
                    form.Close();
                }
            }
        }
    }
}
