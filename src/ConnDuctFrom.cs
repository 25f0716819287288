/*
 * Lets the user choose which duct fitting type to use when connecting ducts, and whether ducts or
 * connection points are picked, keeping that choice in stored user settings and driving Revit
 * through window messages. On load it reads the settings and replays the saved choice through
 * LeftAndRightClickEvent, which clicks a button from code so that EventClick resolves connStyle
 * and refreshes the preview image. Right-clicks, double-clicks and picture clicks first select the
 * button the same way, then open a per-fitting dialog whose result overrides connStyle and, for
 * most types, listConnParam. Most user actions end by sending WM_SETFOCUS to the Revit window and
 * injecting an Escape key press. Closing writes the choice back to the settings.
 */
using WelviVio.LIB;
using WelviVio.LIB.Common;
using WelviVio.LIB.HYControls;
using WelviVio.DataModel;
using WelviVio.Controls;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Drawing;
using WelviVio.RevitAPI.DuctTools.DuctConnect;
using System.Collections.Generic;
using WelviVio.UIPro.SetRevitColorUIPro;

namespace WelviVio.HVAC
{
    public partial class ConnDuctFrom : HYBaseForm
    {
        /// <summary>
        /// Static, so the value outlives the form and is shared by every instance. LoadTheme and
        /// rdoPickDuct_CheckedChanged set it true exactly when connection-point mode is selected.
        /// </summary>
        public static bool ConnPointSel { get; set; } = false;
        /// <summary>
        /// Fitting category of the current choice. It is set in every branch that selects a button,
        /// and its ToString() is what FormClosing stores.
        /// </summary>
        ConnSelectStyle ductConn;
        public ConnSelectStyle DuctConn { get => ductConn; set => ductConn = value; }
        HVACUserSetting userSetting = new WelviVio.DataModel.HVACUserSetting();
        Autodesk.Revit.DB.Document doc;
        /// <summary>
        /// Fitting style resolved for the current choice, starting as None. EventClick fills it
        /// from stored settings; a fitting dialog then replaces it. Each preview image is looked up
        /// from this value and the placement mode.
        /// </summary>
        public ConnectDuctStyle connStyle = ConnectDuctStyle.None;
        /// <summary>
        /// Extra parameters returned by the elbow, tee, cross, reduce and round dialogs. The
        /// lateral and back dialogs leave whatever an earlier choice put here.
        /// </summary>
        public List<string> listConnParam = new List<string>();
        /// <summary>
        /// Stays -1 until load; afterwards it is reread from settings on every EventClick. Only the
        /// value 0 switches elbow, tee and cross to their round-duct settings.
        /// </summary>
        int DuctShapeStyle = -1;
        /// <summary>
        /// Mirrors chkStandard, being set true when it is checked and false when it is cleared.
        /// </summary>
        public bool Flag { get; set; }
        /// <summary>
        /// Win32 keybd_event injects a key press or release into the system input stream.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// Win32 SendMessage delivers a message synchronously to the given window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Set true around every Escape injection and false only in FormClosed.
        /// </summary>
        public bool isPicking = false;
        /// <summary>
        /// Keeps the Revit document and applies the product icon; the parameterless constructor
        /// below does neither, so doc stays null there.
        /// </summary>
        public ConnDuctFrom(Autodesk.Revit.DB.Document document)
        {
            InitializeComponent();
            new WelviVio.LIB.HYProcessTools().ShowInTaskbarChange(this);

            this.Icon = WelviVio.LIB.Resource.WelviVioIcon;
            doc = document;
        }
        public ConnDuctFrom()
        {
            InitializeComponent();
            new WelviVio.LIB.HYProcessTools().ShowInTaskbarChange(this);
        }
        /// <summary>
        /// While true, EventClick treats a click as coming from the user and sends Escape to Revit.
        /// LeftAndRightClickEvent clears it for the length of a programmatic click.
        /// </summary>
        public bool isSingleClick = true;
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnDuctFrom_Load(object sender, EventArgs e)
        {

            // Read before LoadTheme replays the saved button, so the round or rectangular setting
            // branch in EventClick already has a value.
            DuctShapeStyle = Convert.ToInt32(userSetting.GetDuctShapeStyle());


            // A stored "1" leaves the box unchecked and any other value checks it. The box starts
            // unchecked, so only the checking path raises chkStandard_CheckedChanged, which then
            // disables btnBack and writes "2" back.
            if (userSetting.GetRevitPeizhi() == "1")
            {
                chkStandard.Checked = false;
            }
            else
            {
                chkStandard.Checked = true;
            }

            // Runs after chkStandard is settled, so a replayed selection already sees btnBack's
            // enabled state.
            LoadTheme();
        }
        /// <summary>
        /// 加载主题
        /// </summary>
        private void LoadTheme()
        {
            // "1" selects duct picking, "2" selects connection points, and anything else,
            // including no stored value, falls back to duct picking.
            string ci = userSetting.getDuctConnSelectStyle();
            switch (ci)
            {
                case "1":
                    // Both radios start unchecked, so checking this one raises
                    // rdoPickDuct_CheckedChanged, which refreshes the preview and sends Escape.
                    // Checking rdoConnPoint instead leaves rdoPickDuct unchanged, so no handler
                    // runs.
                    rdoPickDuct.Checked = true;
                    ConnPointSel = false;
                    break;
                case "2":
                    rdoConnPoint.Checked = true;
                    ConnPointSel = true;
                    break;
                default:
                    rdoPickDuct.Checked = true;
                    ConnPointSel = false;
                    break;
            }
            // Maps the stored style name to its button and picture. "LeftElbowAD" selects the
            // round button. An unmatched value leaves no button selected and connStyle stays None.
            string s = userSetting.GetDuctConnStyle();
            switch (s)
            {
                case "LeftElbow":
                    LeftAndRightClickEvent(btnElbow);
                    ChangePictureBoxBackColor(picElbow);
                    break;
                case "LeftElbowAD":
                    LeftAndRightClickEvent(btnRound);
                    ChangePictureBoxBackColor(picRound);
                    break;
                case "LeftTee":
                    LeftAndRightClickEvent(btnTee);
                    ChangePictureBoxBackColor(picTee);
                    break;
                case "LeftCross":
                    LeftAndRightClickEvent(btnCross);
                    ChangePictureBoxBackColor(picCross);
                    break;
                case "LeftReducer":
                    LeftAndRightClickEvent(btnReduce);
                    ChangePictureBoxBackColor(picReduce);
                    break;
                case "LeftSide":
                    LeftAndRightClickEvent(btnLateral);
                    ChangePictureBoxBackColor(picLateral);
                    break;
                case "LeftBack":
                    LeftAndRightClickEvent(btnBack);
                    ChangePictureBoxBackColor(picBack);
                    break;
            }
        }
        /// <summary>
        /// 改变上下界面符号
        /// </summary>
        /// <param name="pictureBox"></param>
        private void ChangePictureBoxBackColor(PictureBox pictureBox)
        {
            // Matches by Name and touches only pictures whose Name contains "Loca". The matching
            // one turns LightSkyBlue and the rest take the group's background, so at most one
            // stays highlighted.
            System.Drawing.Color backColor = this.grpConnType.BackColor;
            foreach (var item in this.grpConnType.Controls)
            {
                var picture = item as PictureBox;
                if (!(picture is null) && picture.Name.Contains("Loca"))
                {
                    if (picture.Name == pictureBox.Name)
                    {
                        picture.BackColor = System.Drawing.Color.LightSkyBlue;
                    }
                    else
                    {
                        picture.BackColor = backColor;
                    }
                }
            }
        }
        /// <summary> 单击右击同时按下按钮事件
        /// 
        /// </summary>
        /// <param name="b"></param>
        private void LeftAndRightClickEvent(Button b)
        {
            // PerformClick runs EventClick synchronously, so the flag is false for the whole
            // handler and no Escape is sent. Select and Focus then give the button keyboard focus,
            // and the flag is restored for later real clicks.
            isSingleClick = false;
            b.PerformClick();
            b.Select();
            b.Focus();
            isSingleClick = true;
        }
        /// <summary>
        /// 选择按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EventClick(object sender, EventArgs e)
        {
            // The group's color is captured first, so every other button can be reset to it below.
            System.Drawing.Color backColor = this.grpConnType.BackColor;
            if (!(sender is Button b))
            {
                return;
            }
            // Each click builds a new manager and settings object and rereads the shape style, so
            // connStyle comes from the settings as stored now rather than as read at load.
            ConnectDuctManage connectDuctManage = new ConnectDuctManage();

            userSetting = new WelviVio.DataModel.HVACUserSetting();
            DuctShapeStyle = Convert.ToInt32(userSetting.GetDuctShapeStyle());
            // The case labels are the Name values the designer assigns to the seven buttons, the
            // same as their field names. Renaming a button in the designer without changing its label
            // here means a click on that button changes nothing.
            switch (b.Name)
            {
                case "btnElbow":
                    DuctConn = ConnSelectStyle.Elbow;
                    // With DuctShapeStyle 0 the round-elbow setting is used. Any other value,
                    // including -1 before load, uses the other elbow setting. Tee and cross follow
                    // the same rule.
                    connStyle = DuctShapeStyle == 0 ? connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnRoundElbowStyle()) : connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnElbowStyle());
                    ChangePictureBoxBackColor(picElbow);
                    break;
                case "btnTee":
                    DuctConn = ConnSelectStyle.Tee;
                    connStyle = DuctShapeStyle == 0 ? connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnRoundTeeStyle()) : connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnTeeStyle());
                    ChangePictureBoxBackColor(picTee);
                    break;
                case "btnCross":
                    DuctConn = ConnSelectStyle.Cross;
                    connStyle = DuctShapeStyle == 0 ? connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnRoundCrossStyle()) : connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnCrossStyle());
                    ChangePictureBoxBackColor(picCross);
                    break;
                case "btnLateral":
                    DuctConn = ConnSelectStyle.Lateral;
                    // Lateral, back, reduce and round each have a single setting, whatever the
                    // shape style.
                    connStyle = connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnLateralStyle());
                    ChangePictureBoxBackColor(picLateral);
                    break;
                case "btnBack":
                    DuctConn = ConnSelectStyle.Back;
                    connStyle = connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnBackStyle());
                    ChangePictureBoxBackColor(picBack);
                    break;
                case "btnReduce":
                    DuctConn = ConnSelectStyle.Reduce;
                    connStyle = connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnReduceStyle());
                    ChangePictureBoxBackColor(picReduce);
                    break;
                case "btnRound":
                    DuctConn = ConnSelectStyle.Round;
                    connStyle = connectDuctManage.GetDuctConnStyle(userSetting.GetDuctConnRoundStyle());
                    ChangePictureBoxBackColor(picRound);
                    break;

            }

            // Every button in the group is reset and only the clicked one is highlighted. Picture
            // boxes fail the Button cast and are left alone.
            foreach (var item in this.grpConnType.Controls)
            {
                var button = item as System.Windows.Forms.Button;
                if (button != null)
                {
                    button.BackColor = backColor;
                    if (button == b)
                    {
                        button.BackColor = System.Drawing.Color.LightSkyBlue;
                    }

                }
            }
            // The image path depends on both the style and the placement mode. If no such file
            // exists, the preview keeps its previous image.
            var imageName = connectDuctManage.GetImageName(connStyle, rdoConnPoint.Checked);
            if (System.IO.File.Exists(imageName))
            {
                picPreview.Image = System.Drawing.Image.FromFile(imageName);
            }
            // Only a real user click sends the Escape below. LeftAndRightClickEvent clears
            // isSingleClick around PerformClick, so selecting a button from code (on load, from
            // the right-click and double-click paths, or from a picture click) updates the choice
            // without disturbing the command running in Revit.
            if (isSingleClick)
            {
                const int WM_SETFOCUS = 0x0007;
                const int VK_ESCAPE = 27;
                const int KEYEVENTF_KEYUP = 0x0002;
                const int KEYEVENTF_KEYDOWN = 0x0000;
                isPicking = true;
                SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
                keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
                keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
                isPicking = true;
            }
        }

        /// <summary>
        /// Sends WM_SETFOCUS to the Revit window held by HYDuctFittingConnect.hWndRevit, then
        /// injects an Escape press and release. A missing handle there would fail before any key is
        /// sent.
        /// </summary>
        private void SendEscapeToRevit()
        {
            const int VK_ESCAPE = 27;
            const int KEYEVENTF_KEYUP = 0x0002;
            const int KEYEVENTF_KEYDOWN = 0x0000;
            const int WM_SETFOCUS = 0x0007;
            SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
        }

        /// <summary>
        /// Repeats the Escape sequence and then clears isPicking. With SendEscapeToRevit in
        /// FormClosing, closing the form injects Escape twice.
        /// </summary>
        private void ConnDuctFrom_FormClosed(object sender, FormClosedEventArgs e)
        {
            const int VK_ESCAPE = 27;
            const int KEYEVENTF_KEYUP = 0x0002;
            const int KEYEVENTF_KEYDOWN = 0x0000;
            const int WM_SETFOCUS = 0x0007;
            SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
            isPicking = false;
        }

        /// <summary>
        /// Stores the fitting name and the mode, "1" for duct picking and "2" for connection
        /// points, matching what Load and LoadTheme read. This runs on every close, since e.Cancel
        /// is never set.
        /// </summary>
        private void ConnDuctFrom_FormClosing(object sender, FormClosingEventArgs e)
        {
            userSetting.WriteDuctConnStyle(DuctConn.ToString());
            if (rdoPickDuct.Checked)
            {
                userSetting.WriteDuctConnSelectStyle("1");
            }
            else
            {
                userSetting.WriteDuctConnSelectStyle("2");
            }
            SendEscapeToRevit();
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnDuctFrom_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so Escape closes the form even while a child control
            // has focus, and FormClosing and FormClosed then run.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// 窗体离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnDuctFrom_MouseLeave(object sender, EventArgs e)
        {
            // The form also raises MouseLeave when the cursor moves onto one of its child
            // controls. Testing the real cursor position separates leaving the form, which
            // notifies Revit, from staying inside it, which keeps focus here.
            if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
            {
                const int WM_SETFOCUS = 0x0007;
                SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                this.Focus();
            }
        }
        /// <summary>
        /// 离开窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnDuctFrom_Leave(object sender, EventArgs e)
        {
            // Same cursor test as MouseLeave, so focus moves on only when the cursor is outside
            // the client area.
            if (!this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
            {
                const int WM_SETFOCUS = 0x0007;
                SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                this.Focus();
            }
        }
        /// <summary>
        /// 右击显示详细内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnDuctFrom_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to the seven fitting buttons only. Plain left clicks are handled by
            // EventClick; this handler covers right-clicks and double-clicks.
            if (!(sender is Button b))
            {
                return;
            }
            if (!(userSetting is null))
            {
                userSetting = new HVACUserSetting();
            }
            // Icon folder under the product's family image location, handed to every fitting
            // dialog.
            string iconFolder = System.IO.Path.Combine(WelviVio.LIB.Product.FamilyImageLocation, "Icons");
            // With the standard option checked, a right-click or double-click only shows this
            // message, because every branch below requires the box to be unchecked.
            if (chkStandard.Checked)
            {
                if (e.Clicks == 2 || e.Button == MouseButtons.Right)
                {
                    HYMessageBox.Show("请移除该标准式样风管管件！");
                }
            }
            // LeftAndRightClickEvent runs first, so EventClick highlights the button and sets
            // connStyle from settings before the dialog replaces it.
            if (e.Button == MouseButtons.Right && !chkStandard.Checked)
            {
                LeftAndRightClickEvent(b);
                switch (b.Name)
                {
                    case "btnElbow":
                        DuctConn = ConnSelectStyle.Elbow;
                        // The dialog is modal. Whatever its ductConn holds when it closes becomes
                        // connStyle, whether or not the dialog was confirmed.
                        SelectElbowFittingForm selectElbowFitting = new SelectElbowFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectElbowFitting.ShowDialog();
                        connStyle = selectElbowFitting.ductConn;
                        listConnParam = selectElbowFitting.listConnParam;
                        break;
                    case "btnTee":
                        DuctConn = ConnSelectStyle.Tee;
                        SelectTeeFittingForm selectTeeFitting = new SelectTeeFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectTeeFitting.ShowDialog();
                        connStyle = selectTeeFitting.ductConn;
                        listConnParam = selectTeeFitting.listConnParam;
                        break;
                    case "btnCross":
                        DuctConn = ConnSelectStyle.Cross;
                        SelectCrossFittingForm selectCrossFittingForm = new SelectCrossFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectCrossFittingForm.ShowDialog();
                        connStyle = selectCrossFittingForm.ductConn;
                        listConnParam = selectCrossFittingForm.listConnParam;
                        break;
                    case "btnLateral":
                        DuctConn = ConnSelectStyle.Lateral;
                        // The lateral, back, reduce and round dialogs are seeded with the stored
                        // style, and back also gets its stored length flag, curvature and angle.
                        // The elbow, tee and cross dialogs get no stored style.
                        SelectSideFittingForm selectside = new SelectSideFittingForm(userSetting.GetDuctConnLateralStyle(),rdoConnPoint.Checked, iconFolder);
                        selectside.ShowDialog();
                        connStyle = selectside.ductConn;
                        break;
                    case "btnBack":
                        DuctConn = ConnSelectStyle.Back;
                        SelectBackFittingForm selectBackFitting = new SelectBackFittingForm(userSetting.GetDuctConnBackStyle(),rdoConnPoint.Checked, iconFolder, userSetting.GetDuctConnBackIsLength(), userSetting.GetDuctConnBackCurvature(), userSetting.GetDuctConnBackAngle());
                        selectBackFitting.ShowDialog();
                        connStyle = selectBackFitting.ductConn;
                        break;
                    case "btnReduce":
                        DuctConn = ConnSelectStyle.Reduce;
                        SelectReduceFittingForm selectReduceFitting = new SelectReduceFittingForm(userSetting.GetDuctConnReduceStyle(),rdoConnPoint.Checked, iconFolder);
                        selectReduceFitting.ShowDialog();
                        connStyle = selectReduceFitting.ductConn;
                        listConnParam = selectReduceFitting.listConnParam;
                        break;
                    case "btnRound":
                        DuctConn = ConnSelectStyle.Round;
                        SelectRoundFittingForm selectRoundFitting = new SelectRoundFittingForm(userSetting.GetDuctConnRoundStyle(),rdoConnPoint.Checked, iconFolder);
                        selectRoundFitting.ShowDialog();
                        connStyle = selectRoundFitting.ductConn;
                        listConnParam = selectRoundFitting.listConnParam;
                        break;
                }
                ConnectDuctManage connectDuctManage = new ConnectDuctManage();
                userSetting = new WelviVio.DataModel.HVACUserSetting();
                // The preview is refreshed after the dialog, because the dialog's style can differ
                // from the one EventClick just showed.
                var imageName = connectDuctManage.GetImageName(connStyle, rdoConnPoint.Checked);
                if (System.IO.File.Exists(imageName))
                {
                    picPreview.Image = System.Drawing.Image.FromFile(imageName);
                }

            }
            // A left double-click on a button follows the same sequence as a right-click: select
            // the button, open its dialog, refresh the preview.
            if (e.Clicks == 2 && !chkStandard.Checked)
            {
                LeftAndRightClickEvent(b);
                switch (b.Name)
                {
                    case "btnElbow":
                        DuctConn = ConnSelectStyle.Elbow;
                        SelectElbowFittingForm selectElbowFitting = new SelectElbowFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectElbowFitting.ShowDialog();
                        connStyle = selectElbowFitting.ductConn;
                        listConnParam = selectElbowFitting.listConnParam;
                        break;
                    case "btnTee":
                        DuctConn = ConnSelectStyle.Tee;
                        SelectTeeFittingForm selectTeeFitting = new SelectTeeFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectTeeFitting.ShowDialog();
                        connStyle = selectTeeFitting.ductConn;
                        listConnParam = selectTeeFitting.listConnParam;
                        break;
                    case "btnCross":
                        DuctConn = ConnSelectStyle.Cross;
                        SelectCrossFittingForm selectCrossFittingForm = new SelectCrossFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectCrossFittingForm.ShowDialog();
                        connStyle = selectCrossFittingForm.ductConn;
                        listConnParam = selectCrossFittingForm.listConnParam;
                        break;
                    case "btnLateral":
                        DuctConn = ConnSelectStyle.Lateral;
                        SelectSideFittingForm selectside = new SelectSideFittingForm(userSetting.GetDuctConnLateralStyle(),rdoConnPoint.Checked, iconFolder);
                        selectside.ShowDialog();
                        connStyle = selectside.ductConn;
                        break;
                    case "btnBack":
                        DuctConn = ConnSelectStyle.Back;
                        SelectBackFittingForm selectBackFitting = new SelectBackFittingForm(userSetting.GetDuctConnBackStyle(), rdoConnPoint.Checked, iconFolder, userSetting.GetDuctConnBackIsLength(), userSetting.GetDuctConnBackCurvature(), userSetting.GetDuctConnBackAngle());
                        selectBackFitting.ShowDialog();
                        connStyle = selectBackFitting.ductConn;
                        break;
                    case "btnReduce":
                        DuctConn = ConnSelectStyle.Reduce;
                        SelectReduceFittingForm selectReduceFitting = new SelectReduceFittingForm(userSetting.GetDuctConnReduceStyle(), rdoConnPoint.Checked, iconFolder);
                        selectReduceFitting.ShowDialog();
                        connStyle = selectReduceFitting.ductConn;
                        listConnParam = selectReduceFitting.listConnParam;
                        break;
                    case "btnRound":
                        DuctConn = ConnSelectStyle.Round;
                        SelectRoundFittingForm selectRoundFitting = new SelectRoundFittingForm(userSetting.GetDuctConnRoundStyle(), rdoConnPoint.Checked, iconFolder);
                        selectRoundFitting.ShowDialog();
                        connStyle = selectRoundFitting.ductConn;
                        listConnParam = selectRoundFitting.listConnParam;
                        break;
                }

                ConnectDuctManage connectDuctManage = new ConnectDuctManage();
                userSetting = new WelviVio.DataModel.HVACUserSetting();
                var imageName = connectDuctManage.GetImageName(connStyle, rdoConnPoint.Checked);
                if (System.IO.File.Exists(imageName))
                {
                    picPreview.Image = System.Drawing.Image.FromFile(imageName);
                }

            }
            // One Escape after either dialog path, sent only when the standard option is off.
            if ((e.Button == MouseButtons.Right || e.Clicks == 2) && !chkStandard.Checked)
            {
                const int VK_ESCAPE = 27;
                const int KEYEVENTF_KEYUP = 0x0002;
                const int KEYEVENTF_KEYDOWN = 0x0000;
                const int WM_SETFOCUS = 0x0007;
                isPicking = true;
                SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
                keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
                keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
                isPicking = true;
            }
        }
        /// <summary>
        /// 切换是否使用Revit配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkStandard_CheckedChanged(object sender, EventArgs e)
        {
            // Checking disables the back fitting and stores "2". If back was the highlighted
            // choice, the selection moves to elbow; that direct EventClick call leaves
            // isSingleClick true, so Escape is sent.
            if (chkStandard.Checked)
            {
                Flag = true;
                btnBack.Enabled = false;
                userSetting.WriteRevitPeizhi("2");
                if (btnBack.BackColor == System.Drawing.Color.LightSkyBlue)
                {
                    EventClick(this.btnElbow, null);
                }
            }
            else
            {
                Flag = false;
                btnBack.Enabled = true;
                // Stores "1", which Load reads as unchecked on the next opening.
                userSetting.WriteRevitPeizhi("1");
            }
        }
        /// <summary>
        /// 选择放置方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoPickDuct_CheckedChanged(object sender, EventArgs e)
        {
            // Wired only to rdoPickDuct, but the two radios share a group, so this runs whenever
            // the mode switches either way. rdoConnPoint.Checked therefore gives the new mode.
            if (rdoConnPoint.Checked)
            {
                ConnPointSel = true;
            }
            else
            {
                ConnPointSel = false;
            }
            // Redraws the preview for the same style under the new mode, then sends Escape.
            string imageName = new ConnectDuctManage().GetImageName(connStyle, rdoConnPoint.Checked);
            if (System.IO.File.Exists(imageName))
            {
                picPreview.Image = System.Drawing.Image.FromFile(imageName);
            }
            const int VK_ESCAPE = 27;
            const int KEYEVENTF_KEYUP = 0x0002;
            const int KEYEVENTF_KEYDOWN = 0x0000;
            const int WM_SETFOCUS = 0x0007;
            isPicking = true;
            SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
            isPicking = true;
        }
        /// <summary>
        /// 点击图片事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Wired to the seven narrow picture strips beside the buttons. Each one selects its
            // button and opens that fitting's dialog.
            if (!(sender is PictureBox pictureBox))
            {
                return;
            }
            if (!(userSetting is null))
            {
                userSetting = new HVACUserSetting();
            }
            string iconFolder = System.IO.Path.Combine(Product.FamilyImageLocation, "Icons");
            // Elbow is the fallback when a picture's name matches no case.
            Button button = btnElbow;
            // With the standard option checked, only the message shows and no dialog opens, yet
            // the Escape at the end is still sent.
            if (chkStandard.Checked)
            {
                HYMessageBox.Show("请移除该标准式样风管管件！");
            }
            if (!chkStandard.Checked)
            {
                switch (pictureBox.Name)
                {
                    case "picElbow":
                        button = btnElbow;
                        break;
                    case "picTee":
                        button = btnTee;
                        break;
                    case "picCross":
                        button = btnCross;
                        break;
                    case "picBack":
                        button = btnBack;
                        break;
                    case "picLateral":
                        button = btnLateral;
                        break;
                    case "picReduce":
                        button = btnReduce;
                        break;
                    case "picRound":
                        button = btnRound;
                        break;
                }
                // Selecting the button from code sets the highlight and the settings-based style
                // first; the dialog below then overrides connStyle.
                LeftAndRightClickEvent(button);
                switch (pictureBox.Name)
                {
                    case "picElbow":
                        DuctConn = ConnSelectStyle.Elbow;
                        SelectElbowFittingForm selectElbowFitting = new SelectElbowFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectElbowFitting.ShowDialog();
                        connStyle = selectElbowFitting.ductConn;
                        listConnParam = selectElbowFitting.listConnParam;
                        button = btnElbow;
                        break;
                    case "picTee":
                        DuctConn = ConnSelectStyle.Tee;
                        SelectTeeFittingForm selectTeeFitting = new SelectTeeFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectTeeFitting.ShowDialog();
                        connStyle = selectTeeFitting.ductConn;
                        listConnParam = selectTeeFitting.listConnParam;
                        button = btnTee;
                        break;
                    case "picCross":
                        DuctConn = ConnSelectStyle.Cross;
                        SelectCrossFittingForm selectCrossFittingForm = new SelectCrossFittingForm(rdoConnPoint.Checked, iconFolder);
                        selectCrossFittingForm.ShowDialog();
                        connStyle = selectCrossFittingForm.ductConn;
                        listConnParam = selectCrossFittingForm.listConnParam;
                        button = btnCross;
                        break;
                    case "picLateral":
                        DuctConn = ConnSelectStyle.Lateral;
                        SelectSideFittingForm selectside = new SelectSideFittingForm(userSetting.GetDuctConnLateralStyle(),rdoConnPoint.Checked, iconFolder);
                        selectside.ShowDialog();
                        connStyle = selectside.ductConn;
                        button = btnLateral;
                        break;
                    case "picBack":
                        DuctConn = ConnSelectStyle.Back;
                        SelectBackFittingForm selectBackFitting = new SelectBackFittingForm(userSetting.GetDuctConnBackStyle(),rdoConnPoint.Checked, iconFolder, userSetting.GetDuctConnBackIsLength(), userSetting.GetDuctConnBackCurvature(), userSetting.GetDuctConnBackAngle());
                        selectBackFitting.ShowDialog();
                        connStyle = selectBackFitting.ductConn;
                        button = btnBack;
                        break;
                    case "picReduce":
                        DuctConn = ConnSelectStyle.Reduce;
                        SelectReduceFittingForm selectReduceFitting = new SelectReduceFittingForm(userSetting.GetDuctConnReduceStyle(),rdoConnPoint.Checked, iconFolder);
                        selectReduceFitting.ShowDialog();
                        connStyle = selectReduceFitting.ductConn;
                        listConnParam = selectReduceFitting.listConnParam;
                        button = btnReduce;
                        break;
                    case "picRound":
                        DuctConn = ConnSelectStyle.Round;
                        SelectRoundFittingForm selectRoundFitting = new SelectRoundFittingForm(userSetting.GetDuctConnRoundStyle(),rdoConnPoint.Checked, iconFolder);
                        selectRoundFitting.ShowDialog();
                        connStyle = selectRoundFitting.ductConn;
                        listConnParam = selectRoundFitting.listConnParam;
                        button = btnRound;
                        break;
                }
                ConnectDuctManage connectDuctManage = new ConnectDuctManage();
                userSetting = new HVACUserSetting();
                // The preview is refreshed from the dialog's style; a missing image file leaves
                // the old preview.
                var imageName = connectDuctManage.GetImageName(connStyle, rdoConnPoint.Checked);
                if (System.IO.File.Exists(imageName))
                {
                    picPreview.Image = System.Drawing.Image.FromFile(imageName);
                }
            }
            // Reached on every picture click, including when the standard option blocked the
            // dialog.
            const int VK_ESCAPE = 27;
            const int KEYEVENTF_KEYUP = 0x0002;
            const int KEYEVENTF_KEYDOWN = 0x0000;
            const int WM_SETFOCUS = 0x0007;
            isPicking = true;
            SendMessage(HYDuctFittingConnect.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
            isPicking = true;
        }
    }
}
