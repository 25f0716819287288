/*
 * Runs a dialog where the user picks a tee fitting style for rectangular or round ducts and fills
 * in the size values that go with that style. The constructor sets button images from files under
 * the given folder. Load restores the saved shape, the per-shape styles and the parameter text
 * from HVACUserSetting, and ConnectDuctManage highlights buttons, enables the boxes of the chosen
 * style and collects their values. rectTeeStyle and roundTeeStyle each remember one choice per
 * tab, and ductConn mirrors whichever tab is shown. The public fields ductConn and listConnParam
 * carry the result out. Closing writes both styles and the shown shape back, and cancels the close
 * while a required value is missing.
 */
#pragma warning disable 1591

namespace WelviVio.HVAC
{
    using HYRevitCode.FormUtility;
    using WelviVio.Controls;
    using WelviVio.DataModel;
    using WelviVio.LIB;
    using WelviVio.LIB.HYControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Windows.Forms;

    /// <summary>
    /// The handlers share connectManage and the three style fields, so each one must keep ductConn
    /// equal to the style of the tab shown for the others to look up the right button.
    /// </summary>
    public class SelectTeeFittingForm : Form
    {
        /// <summary>
        /// ConnButton_Click replaces this with a new instance on every click, and the other
        /// handlers keep using whichever instance is current.
        /// </summary>
        private ConnectDuctManage connectManage;
        /// <summary>
        /// Public result: the style of the tab shown, set by Load, button clicks and tab changes,
        /// and still 无 if none of these ever assigned it.
        /// </summary>
        public ConnectDuctStyle ductConn;
        /// <summary>
        /// Kept while the round tab is shown, so switching back restores the rectangular choice;
        /// written to settings on close even if that tab is not shown.
        /// </summary>
        private ConnectDuctStyle rectTeeStyle;
        private Button btnCommonTeeRound;
        private Button btnSlantingTeeRound;
        private Button btnRoundAngleTee;
        /// <summary>
        /// Public result: the text values of the chosen style's boxes, rebuilt by
        /// GetGroupboxTextBoxList on each click, tab change and text edit.
        /// </summary>
        public List<string> listConnParam;
        private Button btnRightAngleTeeRound;
        private ImageList imageList;
        private Button btnIntubationTee;
        private ToolTip toolTip;
        /// <summary>
        /// Round counterpart of rectTeeStyle, kept and saved the same way.
        /// </summary>
        private ConnectDuctStyle roundTeeStyle;
        private IContainer components;
        private Button btnCommonTee;
        private Button btnYShapeTee;
        private Button btnTShapeTee;
        /// <summary>
        /// -1 until Load reads the setting; 0 forces the round tab and 1 the rectangular one, and
        /// any other value leaves the designer's tab and a null group.
        /// </summary>
        private int ductShapeStyle;
        private Button btnRightAngleTee;
        private Label lblYShapeTee;
        private Label lblRoundAngleTee;
        private HYTextBox txtCommonTee;
        private HYTextBox txtYShapeTee;
        private HYTextBox txtTShapeTee2;
        private HYTextBox txtRightAngleTeeRound1;
        private HYTextBox txtRightAngleTee1;
        private Label lblCommonTeeRound;
        private HYTextBox txtSlantingTeeRound1;
        private Label lblRightAngleTeeRound1;
        private Label lblIntubationTee1;
        private HYTextBox txtIntubationTee2;
        private Label lblSlantingTeeRound3;
        private HYTextBox txtRightAngleTeeRound3;
        private Label lblRightAngleTeeRound3;
        private Label lblIntubationTee2;
        private Label lblTShapeTee2;
        private HYTextBox txtRightAngleTeeRound2;
        private HYTextBox txtTShapeTee1;
        private Label lblTShapeTee1;
        private Label lblRightAngleTee1;
        private Label lblRightAngleTeeRound2;
        private HYTextBox txtCommonTeeRound;
        private Label lblCommonTee;
        private HYTextBox txtSlantingTeeRound2;
        private Label lblSlantingTeeRound1;
        private Label lblSlantingTeeRound2;
        private Label lblIntubationTee3;
        private Label lblRightAngleTee3;
        private Label lblRightAngleTee2;
        private HYTextBox txtIntubationTee1;
        private HYTextBox txtIntubationTee3;
        private HYTextBox txtRightAngleTee2;
        private HYTextBox txtRightAngleTee3;
        private HYTextBox txtRoundAngleTee;
        private HYTextBox txtSlantingTeeRound3;
        private HYGroupBoxBlackSide grpRightAngleTeeRound;
        private HYGroupBoxBlackSide grpIntubationTee;
        private HYGroupBoxBlackSide grpCommonTee;
        private HYGroupBoxBlackSide grpRoundAngleTee;
        private HYGroupBoxBlackSide grpRightAngleTee;
        private TabPage tabRound;
        private HYGroupBoxBlackSide grpSlantingTeeRound;
        private HYGroupBoxBlackSide grpYShapeTee;
        private HYGroupBoxBlackSide grpRound;
        private HYGroupBoxBlackSide grpCommonTeeRound;
        private HYGroupBoxBlackSide grpRectangular;
        private HYGroupBoxBlackSide grpTShapeTee;
        private TabControl tabControl;
        private TabPage tabRectangular;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectTeeFittingForm(bool pointSelect, string filePath)
        {
            // Fields get their start values before InitializeComponent, because handlers it wires
            // up can read them.
            this.ductConn = ConnectDuctStyle.无;
            this.listConnParam = new List<string>();
            this.connectManage = new ConnectDuctManage();
            this.rectTeeStyle = ConnectDuctStyle.无;
            this.roundTeeStyle = ConnectDuctStyle.无;
            this.ductShapeStyle = -1;
            // InitializeComponent loads designer images from resources; the branches below then
            // overwrite every button image, so they must run after it.
            this.InitializeComponent();
            new HYProcessTools().ShowInTaskbarChange(this);
            // pointSelect chooses between two sets of image files for the same nine buttons.
            // Image.FromFile throws if a file is missing and keeps the file open while the image
            // lives.
            if (pointSelect)
            {
                this.btnRoundAngleTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18038));
                this.btnRightAngleTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18066));
                this.btnIntubationTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18094));
                this.btnTShapeTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18122));
                this.btnYShapeTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18150));
                this.btnCommonTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18178));
                this.btnRightAngleTeeRound.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18206));
                this.btnSlantingTeeRound.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18240));
                this.btnCommonTeeRound.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18272));
            }
            else
            {
                this.btnRoundAngleTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18306));
                this.btnRightAngleTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18328));
                this.btnIntubationTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18350));
                this.btnTShapeTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18372));
                this.btnYShapeTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18394));
                this.btnCommonTee.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18416));
                this.btnRightAngleTeeRound.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18438));
                this.btnSlantingTeeRound.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18466));
                this.btnCommonTeeRound.Image = Image.FromFile(filePath + RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18492));
            }
            this.Icon = WelviVio.LIB.Resource.WelviVioIcon;
        }

        /// <summary>
        /// Restores the last session: the shape picks the tab and group, the matching saved style
        /// picks the button, and the text boxes are filled last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTeeFittingForm_Load(object o, EventArgs s)
        {
            HVACUserSetting setting = new HVACUserSetting();
            this.ductShapeStyle = Convert.ToInt32(setting.GetDuctShapeStyle());
            this.roundTeeStyle = this.connectManage.GetDuctConnStyle(setting.GetDuctConnRoundTeeStyle());
            this.rectTeeStyle = this.connectManage.GetDuctConnStyle(setting.GetDuctConnTeeStyle());
            GroupBox box = null;
            // SelectTab on the round tab changes the index from 0 to 1, so
            // tabControl_SelectedIndexChanged runs and resizes the form. Selecting the rectangular
            // tab, already index 0, raises no change event, and the designer size stays.
            if (this.ductShapeStyle == 0)
            {
                this.tabControl.SelectTab(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390));
                this.ductConn = this.roundTeeStyle;
                box = this.grpRound;
            }
            if (this.ductShapeStyle == 1)
            {
                this.tabControl.SelectTab(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408));
                this.ductConn = this.rectTeeStyle;
                box = this.grpRectangular;
            }
            // GetButtonByConnStyle2 maps the stored style to its button inside the given group.
            // When it finds none, no button is highlighted, but SetTextBoxEnabled is still called
            // with the null button.
            Button buttonByConnStyle = this.connectManage.GetButtonByConnStyle2(this.ductConn, box);
            this.connectManage.SetTextBoxEnabled(box, buttonByConnStyle);
            if (buttonByConnStyle != null)
            {
                this.connectManage.SelectButton(buttonByConnStyle);
            }
            // Runs after ductConn is set, because each Text assignment that changes a box raises
            // TextBox_TextChanged, which rebuilds listConnParam from ductConn's button.
            this.LoadFittingText();
        }

        /// <summary>
        /// Each getter returns an array with one entry per box of that style, index 0 for the first
        /// box. A null or empty entry falls back to a fixed default: the one-value boxes share one
        /// default and most multi-value boxes another. The third box of the rectangular right-angle
        /// and intubation tees has its own default. An array shorter than the boxes read throws
        /// IndexOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFittingText()
        {
            HVACUserSetting setting = new HVACUserSetting();
            string[] fittingText = setting.GetRoundAngleTeeFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtRoundAngleTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1506);
            }
            else
            {
                this.txtRoundAngleTee.Text = fittingText[0];
            }
            fittingText = setting.GetYShapeTeeFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtYShapeTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1506);
            }
            else
            {
                this.txtYShapeTee.Text = fittingText[0];
            }
            fittingText = setting.GetCommonTeeFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtCommonTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1506);
            }
            else
            {
                this.txtCommonTee.Text = fittingText[0];
            }
            fittingText = setting.GetTShapeTeeFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtTShapeTee1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtTShapeTee1.Text = fittingText[0];
            }
            if ((fittingText[1] == null) || (fittingText[1] == ""))
            {
                this.txtTShapeTee2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtTShapeTee2.Text = fittingText[1];
            }
            fittingText = setting.GetRightAngleTeeFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtRightAngleTee1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtRightAngleTee1.Text = fittingText[0];
            }
            if ((fittingText[1] == null) || (fittingText[1] == ""))
            {
                this.txtRightAngleTee2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtRightAngleTee2.Text = fittingText[1];
            }
            if ((fittingText[2] == null) || (fittingText[2] == ""))
            {
                this.txtRightAngleTee3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(7476);
            }
            else
            {
                this.txtRightAngleTee3.Text = fittingText[2];
            }
            fittingText = setting.GetIntubationTeeFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtIntubationTee1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtIntubationTee1.Text = fittingText[0];
            }
            if ((fittingText[1] == null) || (fittingText[1] == ""))
            {
                this.txtIntubationTee2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtIntubationTee2.Text = fittingText[1];
            }
            if ((fittingText[2] == null) || (fittingText[2] == ""))
            {
                this.txtIntubationTee3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(7476);
            }
            else
            {
                this.txtIntubationTee3.Text = fittingText[2];
            }
            fittingText = setting.GetRightAngleTeeRoundFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtRightAngleTeeRound1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtRightAngleTeeRound1.Text = fittingText[0];
            }
            if ((fittingText[1] == null) || (fittingText[1] == ""))
            {
                this.txtRightAngleTeeRound2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtRightAngleTeeRound2.Text = fittingText[1];
            }
            if ((fittingText[2] == null) || (fittingText[2] == ""))
            {
                this.txtRightAngleTeeRound3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtRightAngleTeeRound3.Text = fittingText[2];
            }
            fittingText = setting.GetSlantingTeeRoundFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtSlantingTeeRound1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtSlantingTeeRound1.Text = fittingText[0];
            }
            if ((fittingText[1] == null) || (fittingText[1] == ""))
            {
                this.txtSlantingTeeRound2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtSlantingTeeRound2.Text = fittingText[1];
            }
            if ((fittingText[2] == null) || (fittingText[2] == ""))
            {
                this.txtSlantingTeeRound3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(5982);
            }
            else
            {
                this.txtSlantingTeeRound3.Text = fittingText[2];
            }
            fittingText = setting.GetCommonTeeRoundFittingText();
            if ((fittingText[0] == null) || (fittingText[0] == ""))
            {
                this.txtCommonTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1506);
            }
            else
            {
                this.txtCommonTeeRound.Text = fittingText[0];
            }
        }

        /// <summary>
        /// Senders that are not buttons are ignored. The shown tab's name decides which group the
        /// button is recoloured in, which style field it updates, and from which group
        /// listConnParam is collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnButton_Click(object o, EventArgs s)
        {
            Button button = o as Button;
            if (button != null)
            {
                this.connectManage = new ConnectDuctManage();
                if (this.tabControl.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408))
                {
                    // Recolouring first lets the group show the new choice; GetConnectStyle then
                    // reads the style from the clicked button.
                    this.connectManage.ChangeButtnBackColor2(this.grpRectangular, button);
                    this.rectTeeStyle = this.connectManage.GetConnectStyle(button);
                    this.ductConn = this.rectTeeStyle;
                    this.listConnParam = this.connectManage.GetGroupboxTextBoxList(this.grpRectangular, button);
                    this.connectManage.SetTextBoxEnabled(this.grpRectangular, button);
                }
                if (this.tabControl.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390))
                {
                    this.connectManage.ChangeButtnBackColor2(this.grpRound, button);
                    this.roundTeeStyle = this.connectManage.GetConnectStyle(button);
                    this.ductConn = this.roundTeeStyle;
                    this.listConnParam = this.connectManage.GetGroupboxTextBoxList(this.grpRound, button);
                    this.connectManage.SetTextBoxEnabled(this.grpRound, button);
                }
            }
        }

        /// <summary>
        /// On a double click the first press has already raised Click and made the selection, so
        /// the second press closes with it chosen. Close still runs FormClosing, which can cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnButton_MouseDown(object o, MouseEventArgs s)
        {
            if (s.Clicks == 2)
            {
                base.Close();
            }
        }

        /// <summary>
        /// Escape is caught here before any control or the form's KeyDown sees it; returning true
        /// stops further handling. Closing through Close still runs the FormClosing checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Escape)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            base.Close();
            return true;
        }

        /// <summary>
        /// Both styles and the shape of the shown tab are written before any check, so a cancelled
        /// close has already stored them. The checks then look only at the chosen style's boxes in
        /// the shown tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTeeFittingForm_FormClosing(object o, FormClosingEventArgs s)
        {
            HVACUserSetting setting = new HVACUserSetting();
            setting.WriteDuctConnTeeStyle(this.rectTeeStyle.ToString());
            setting.WriteDuctConnRoundTeeStyle(this.roundTeeStyle.ToString());
            GroupBox box = null;
            if (this.tabControl.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408))
            {
                setting.WriteDuctShapeStyle(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1506));
                box = this.grpRectangular;
            }
            if (this.tabControl.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390))
            {
                setting.WriteDuctShapeStyle(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(80));
                box = this.grpRound;
            }
            Button buttonByConnStyle = this.connectManage.GetButtonByConnStyle2(this.ductConn, box);
            // GetTextNullTextBox returns an empty box of the chosen style, or null; focusing it
            // and setting Cancel keeps the dialog open for the user to fill it.
            TextBox emptyTextBox = this.connectManage.GetTextNullTextBox(box, buttonByConnStyle);
            if (emptyTextBox != null)
            {
                HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14434));
                emptyTextBox.Focus();
                s.Cancel = true;
            }
            else if ((buttonByConnStyle == this.btnRoundAngleTee) && (this.txtRoundAngleTee.Text == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(80)))
            {
                // Only the four one-value styles are checked against the rejected value, and the
                // first match wins. SelectAll lets the user type straight over the bad text.
                HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14456));
                this.txtRoundAngleTee.Focus();
                this.txtRoundAngleTee.SelectAll();
                s.Cancel = true;
            }
            else if ((buttonByConnStyle == this.btnYShapeTee) && (this.txtYShapeTee.Text == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(80)))
            {
                HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14456));
                this.txtYShapeTee.Focus();
                this.txtYShapeTee.SelectAll();
                s.Cancel = true;
            }
            else if ((buttonByConnStyle == this.btnCommonTee) && (this.txtCommonTee.Text == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(80)))
            {
                HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14456));
                this.txtCommonTee.Focus();
                this.txtCommonTee.SelectAll();
                s.Cancel = true;
            }
            else if ((buttonByConnStyle == this.btnCommonTeeRound) && (this.txtCommonTeeRound.Text == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(80)))
            {
                HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14456));
                this.txtCommonTeeRound.Focus();
                this.txtCommonTeeRound.SelectAll();
                s.Cancel = true;
            }
        }

        /// <summary>
        /// Escape never reaches here because ProcessCmdKey consumes it, so only Space closes
        /// through this path. It is raised only while the form itself has focus, since KeyPreview
        /// is not set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectTeeFittingForm_KeyDown(object o, KeyEventArgs s)
        {
            HYMessageBox.Show(s.KeyCode.ToString());
            if ((s.KeyCode == Keys.Escape) || (s.KeyCode == Keys.Space))
            {
                base.Close();
            }
        }

        /// <summary>
        /// Switching tabs resizes the tab control and the form for the group on that tab. It
        /// re-enables and highlights that tab's remembered button and makes ductConn follow the
        /// tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_SelectedIndexChanged(object o, EventArgs s)
        {
            Button button = null;
            TabControl control = o as TabControl;
            // Both factors start at 1, so the sizes come out unscaled if GetWinFormXYDpi leaves
            // them unchanged.
            double fxDpi = 1;
            double fyDpi = 1;
            WinDPIManager.GetWinFormXYDpi(ref fxDpi, ref fyDpi);
            if (control.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390))
            {
                // The button is found from the tab's own stored style, which ductConn then takes,
                // so the dialog's output follows the tab shown.
                button = this.connectManage.GetButtonByConnStyle2(this.roundTeeStyle, this.grpRound);
                // Round tab at factor 1.5: 0x1d3 (467) × 1.5 = 700.5, and Convert.ToInt32 rounds
                // half to even, giving 700; 270 × 1.5 = 405. The form is 494 × 1.5 = 741 wide and
                // 315 × 1.5 = 472.5, rounded to 472, high.
                control.Size = new Size(Convert.ToInt32(0x1d3 * fxDpi), Convert.ToInt32(270 * fyDpi));
                base.Size = new Size(Convert.ToInt32(0x1ee * fxDpi), Convert.ToInt32(0x13b * fyDpi));
                this.connectManage.SetTextBoxEnabled(this.grpRound, button);
                this.ductConn = this.roundTeeStyle;
            }
            if (control.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408))
            {
                button = this.connectManage.GetButtonByConnStyle2(this.rectTeeStyle, this.grpRectangular);
                // The rectangular tab uses the taller sizes, 452 and 497 before scaling, because
                // its group holds two rows of fittings against one on the round tab.
                control.Size = new Size(Convert.ToInt32(0x1d3 * fxDpi), Convert.ToInt32(0x1c4 * fyDpi));
                base.Size = new Size(Convert.ToInt32(0x1ee * fxDpi), Convert.ToInt32(0x1f1 * fyDpi));
                this.connectManage.SetTextBoxEnabled(this.grpRectangular, button);
                this.ductConn = this.rectTeeStyle;
            }
            if (button != null)
            {
                this.connectManage.SelectButton(button);
            }
            // listConnParam follows the tab shown too.
            this.TextBox_TextChanged(o, s);
        }

        /// <summary>
        /// On a tab switch this repeats the enable and highlight for the new page, but it does not
        /// change ductConn or sizes. It reads the page from the event rather than from SelectedTab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_Selected(object o, TabControlEventArgs s)
        {
            Button button = null;
            if (s.TabPage.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390))
            {
                button = this.connectManage.GetButtonByConnStyle2(this.roundTeeStyle, this.grpRound);
                this.connectManage.SetTextBoxEnabled(this.grpRound, button);
            }
            if (s.TabPage.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408))
            {
                button = this.connectManage.GetButtonByConnStyle2(this.rectTeeStyle, this.grpRectangular);
                this.connectManage.SetTextBoxEnabled(this.grpRectangular, button);
            }
            if (button != null)
            {
                this.connectManage.SelectButton(button);
            }
        }

        /// <summary>
        /// Wired only to the integer boxes of the multi-value styles; it lets through digits and
        /// backspace. For example, '.' or '-' typed there is dropped. Pasted text does not pass
        /// through KeyPress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TextBox_KeyPress(object o, KeyPressEventArgs s)
        {
            if (((s.KeyChar < '0') || (s.KeyChar > '9')) && (s.KeyChar != '\b'))
            {
                s.Handled = true;
            }
        }

        /// <summary>
        /// currentBox stays null if the shown tab matches neither name. The lookup uses ductConn,
        /// so edits on the shown tab update listConnParam for its chosen style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TextBox_TextChanged(object o, EventArgs s)
        {
            GroupBox currentBox = null;
            if (this.tabControl.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408))
            {
                currentBox = this.grpRectangular;
            }
            if (this.tabControl.SelectedTab.Name == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390))
            {
                currentBox = this.grpRound;
            }
            // ductConn is the style of the tab shown; when that tab has none chosen the lookup
            // returns null and the list is rebuilt from that.
            Button buttonByConnStyle = this.connectManage.GetButtonByConnStyle2(this.ductConn, currentBox);
            this.listConnParam = this.connectManage.GetGroupboxTextBoxList(currentBox, buttonByConnStyle);
        }

        /// <summary>
        /// components owns the image list and tool tip created in InitializeComponent, so disposing
        /// it frees both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tabs: the rectangular group holds six fitting groups and the round group
        /// three, each with a style button and one to three value boxes. All nine buttons are wired
        /// to ConnButton_Click and ConnButton_MouseDown, and every value box to
        /// TextBox_TextChanged. Only the integer boxes also get TextBox_KeyPress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectTeeFittingForm));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnYShapeTee = new System.Windows.Forms.Button();
            this.btnCommonTee = new System.Windows.Forms.Button();
            this.btnTShapeTee = new System.Windows.Forms.Button();
            this.btnRightAngleTee = new System.Windows.Forms.Button();
            this.btnRoundAngleTee = new System.Windows.Forms.Button();
            this.btnSlantingTeeRound = new System.Windows.Forms.Button();
            this.btnRightAngleTeeRound = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabRectangular = new System.Windows.Forms.TabPage();
            this.grpRectangular = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.grpYShapeTee = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.lblYShapeTee = new System.Windows.Forms.Label();
            this.txtYShapeTee = new WelviVio.Controls.HYTextBox();
            this.grpCommonTee = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.lblCommonTee = new System.Windows.Forms.Label();
            this.txtCommonTee = new WelviVio.Controls.HYTextBox();
            this.grpTShapeTee = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.txtTShapeTee2 = new WelviVio.Controls.HYTextBox();
            this.lblTShapeTee1 = new System.Windows.Forms.Label();
            this.txtTShapeTee1 = new WelviVio.Controls.HYTextBox();
            this.lblTShapeTee2 = new System.Windows.Forms.Label();
            this.grpIntubationTee = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.txtIntubationTee3 = new WelviVio.Controls.HYTextBox();
            this.txtIntubationTee2 = new WelviVio.Controls.HYTextBox();
            this.lblIntubationTee3 = new System.Windows.Forms.Label();
            this.lblIntubationTee1 = new System.Windows.Forms.Label();
            this.txtIntubationTee1 = new WelviVio.Controls.HYTextBox();
            this.lblIntubationTee2 = new System.Windows.Forms.Label();
            this.btnIntubationTee = new System.Windows.Forms.Button();
            this.grpRightAngleTee = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.txtRightAngleTee3 = new WelviVio.Controls.HYTextBox();
            this.txtRightAngleTee2 = new WelviVio.Controls.HYTextBox();
            this.lblRightAngleTee3 = new System.Windows.Forms.Label();
            this.lblRightAngleTee1 = new System.Windows.Forms.Label();
            this.txtRightAngleTee1 = new WelviVio.Controls.HYTextBox();
            this.lblRightAngleTee2 = new System.Windows.Forms.Label();
            this.grpRoundAngleTee = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.lblRoundAngleTee = new System.Windows.Forms.Label();
            this.txtRoundAngleTee = new WelviVio.Controls.HYTextBox();
            this.tabRound = new System.Windows.Forms.TabPage();
            this.grpRound = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.grpCommonTeeRound = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.lblCommonTeeRound = new System.Windows.Forms.Label();
            this.txtCommonTeeRound = new WelviVio.Controls.HYTextBox();
            this.btnCommonTeeRound = new System.Windows.Forms.Button();
            this.grpSlantingTeeRound = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.txtSlantingTeeRound3 = new WelviVio.Controls.HYTextBox();
            this.lblSlantingTeeRound3 = new System.Windows.Forms.Label();
            this.txtSlantingTeeRound2 = new WelviVio.Controls.HYTextBox();
            this.lblSlantingTeeRound1 = new System.Windows.Forms.Label();
            this.txtSlantingTeeRound1 = new WelviVio.Controls.HYTextBox();
            this.lblSlantingTeeRound2 = new System.Windows.Forms.Label();
            this.grpRightAngleTeeRound = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.txtRightAngleTeeRound3 = new WelviVio.Controls.HYTextBox();
            this.lblRightAngleTeeRound3 = new System.Windows.Forms.Label();
            this.txtRightAngleTeeRound2 = new WelviVio.Controls.HYTextBox();
            this.lblRightAngleTeeRound1 = new System.Windows.Forms.Label();
            this.txtRightAngleTeeRound1 = new WelviVio.Controls.HYTextBox();
            this.lblRightAngleTeeRound2 = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabRectangular.SuspendLayout();
            this.grpRectangular.SuspendLayout();
            this.grpYShapeTee.SuspendLayout();
            this.grpCommonTee.SuspendLayout();
            this.grpTShapeTee.SuspendLayout();
            this.grpIntubationTee.SuspendLayout();
            this.grpRightAngleTee.SuspendLayout();
            this.grpRoundAngleTee.SuspendLayout();
            this.tabRound.SuspendLayout();
            this.grpRound.SuspendLayout();
            this.grpCommonTeeRound.SuspendLayout();
            this.grpSlantingTeeRound.SuspendLayout();
            this.grpRightAngleTeeRound.SuspendLayout();
            base.SuspendLayout();
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(100, 100);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.btnYShapeTee.BackColor = System.Drawing.Color.White;
            this.btnYShapeTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnYShapeTee.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18520));
            this.btnYShapeTee.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnYShapeTee.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnYShapeTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18550);
            this.btnYShapeTee.Size = new System.Drawing.Size(100, 120);
            this.btnYShapeTee.TabIndex = 1;
            this.btnYShapeTee.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18568);
            this.btnYShapeTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18590);
            this.btnYShapeTee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnYShapeTee, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnYShapeTee.UseVisualStyleBackColor = false;
            this.btnYShapeTee.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnYShapeTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.btnCommonTee.BackColor = System.Drawing.Color.White;
            this.btnCommonTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCommonTee.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18606));
            this.btnCommonTee.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCommonTee.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnCommonTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18636);
            this.btnCommonTee.Size = new System.Drawing.Size(100, 120);
            this.btnCommonTee.TabIndex = 2;
            this.btnCommonTee.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18654);
            this.btnCommonTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18676);
            this.btnCommonTee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnCommonTee, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnCommonTee.UseVisualStyleBackColor = false;
            this.btnCommonTee.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnCommonTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.btnTShapeTee.BackColor = System.Drawing.Color.White;
            this.btnTShapeTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTShapeTee.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18692));
            this.btnTShapeTee.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTShapeTee.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnTShapeTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18722);
            this.btnTShapeTee.Size = new System.Drawing.Size(100, 120);
            this.btnTShapeTee.TabIndex = 0;
            this.btnTShapeTee.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18740);
            this.btnTShapeTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18762);
            this.btnTShapeTee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnTShapeTee, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnTShapeTee.UseVisualStyleBackColor = false;
            this.btnTShapeTee.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnTShapeTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.btnRightAngleTee.BackColor = System.Drawing.Color.White;
            this.btnRightAngleTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightAngleTee.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14966));
            this.btnRightAngleTee.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRightAngleTee.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnRightAngleTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14998);
            this.btnRightAngleTee.Size = new System.Drawing.Size(100, 120);
            this.btnRightAngleTee.TabIndex = 1;
            this.btnRightAngleTee.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18778);
            this.btnRightAngleTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18808);
            this.btnRightAngleTee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnRightAngleTee, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnRightAngleTee.UseVisualStyleBackColor = false;
            this.btnRightAngleTee.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnRightAngleTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.btnRoundAngleTee.BackColor = System.Drawing.Color.White;
            this.btnRoundAngleTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRoundAngleTee.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15208));
            this.btnRoundAngleTee.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRoundAngleTee.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnRoundAngleTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1740);
            this.btnRoundAngleTee.Size = new System.Drawing.Size(100, 120);
            this.btnRoundAngleTee.TabIndex = 0;
            this.btnRoundAngleTee.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18824);
            this.btnRoundAngleTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18854);
            this.btnRoundAngleTee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnRoundAngleTee, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnRoundAngleTee.UseVisualStyleBackColor = false;
            this.btnRoundAngleTee.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnRoundAngleTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.btnSlantingTeeRound.BackColor = System.Drawing.Color.White;
            this.btnSlantingTeeRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSlantingTeeRound.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18870));
            this.btnSlantingTeeRound.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSlantingTeeRound.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnSlantingTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18900);
            this.btnSlantingTeeRound.Size = new System.Drawing.Size(100, 120);
            this.btnSlantingTeeRound.TabIndex = 1;
            this.btnSlantingTeeRound.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18918);
            this.btnSlantingTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18954);
            this.btnSlantingTeeRound.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnSlantingTeeRound, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnSlantingTeeRound.UseVisualStyleBackColor = false;
            this.btnSlantingTeeRound.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnSlantingTeeRound.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.btnRightAngleTeeRound.BackColor = System.Drawing.Color.White;
            this.btnRightAngleTeeRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRightAngleTeeRound.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18968));
            this.btnRightAngleTeeRound.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRightAngleTeeRound.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnRightAngleTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18998);
            this.btnRightAngleTeeRound.Size = new System.Drawing.Size(100, 120);
            this.btnRightAngleTeeRound.TabIndex = 0;
            this.btnRightAngleTeeRound.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19016);
            this.btnRightAngleTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18808);
            this.btnRightAngleTeeRound.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnRightAngleTeeRound, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
            this.btnRightAngleTeeRound.UseVisualStyleBackColor = false;
            this.btnRightAngleTeeRound.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnRightAngleTeeRound.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.tabControl.Controls.Add(this.tabRectangular);
            this.tabControl.Controls.Add(this.tabRound);
            this.tabControl.Location = new System.Drawing.Point(8, 5);
            this.tabControl.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14474);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(0x1d3, 0x1c4);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            this.tabRectangular.Controls.Add(this.grpRectangular);
            this.tabRectangular.Location = new System.Drawing.Point(4, 0x16);
            this.tabRectangular.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14408);
            this.tabRectangular.Padding = new System.Windows.Forms.Padding(3);
            this.tabRectangular.Size = new System.Drawing.Size(0x1cb, 0x1aa);
            this.tabRectangular.TabIndex = 0;
            this.tabRectangular.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14500);
            this.tabRectangular.UseVisualStyleBackColor = true;
            this.grpRectangular.Controls.Add(this.grpYShapeTee);
            this.grpRectangular.Controls.Add(this.grpCommonTee);
            this.grpRectangular.Controls.Add(this.grpTShapeTee);
            this.grpRectangular.Controls.Add(this.grpIntubationTee);
            this.grpRectangular.Controls.Add(this.grpRightAngleTee);
            this.grpRectangular.Controls.Add(this.grpRoundAngleTee);
            this.grpRectangular.Location = new System.Drawing.Point(3, -5);
            this.grpRectangular.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(670);
            this.grpRectangular.Size = new System.Drawing.Size(0x1c1, 0x1aa);
            this.grpRectangular.TabIndex = 0;
            this.grpRectangular.TabStop = false;
            this.grpYShapeTee.Controls.Add(this.lblYShapeTee);
            this.grpYShapeTee.Controls.Add(this.txtYShapeTee);
            this.grpYShapeTee.Controls.Add(this.btnYShapeTee);
            this.grpYShapeTee.Location = new System.Drawing.Point(0x99, 10);
            this.grpYShapeTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19056);
            this.grpYShapeTee.Size = new System.Drawing.Size(0x8d, 0xb0);
            this.grpYShapeTee.TabIndex = 10;
            this.grpYShapeTee.TabStop = false;
            this.grpYShapeTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18590);
            this.lblYShapeTee.AutoSize = true;
            this.lblYShapeTee.Location = new System.Drawing.Point(0x16, 0x93);
            this.lblYShapeTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17410);
            this.lblYShapeTee.Size = new System.Drawing.Size(0x23, 12);
            this.lblYShapeTee.TabIndex = 3;
            this.lblYShapeTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15170);
            this.txtYShapeTee.DecimalPlaces = 1;
            this.txtYShapeTee.Efficacious = -1;
            this.txtYShapeTee.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtYShapeTee.IsEmpty = true;
            this.txtYShapeTee.IsInputMinus = false;
            this.txtYShapeTee.IsInputPlus = false;
            this.txtYShapeTee.IsInt = NumberType.正实数;
            this.txtYShapeTee.IsNumber = InputSelection.限制输入;
            this.txtYShapeTee.IsPositive = SymbolSelect.强制为正;
            this.txtYShapeTee.IsRecord = false;
            this.txtYShapeTee.IsRemoveZero = true;
            this.txtYShapeTee.Location = new System.Drawing.Point(70, 0x8f);
            this.txtYShapeTee.MostValue = new MostValue(0.0, 0.0);
            this.txtYShapeTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17440);
            this.txtYShapeTee.Prefix = "";
            this.txtYShapeTee.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtYShapeTee.TabIndex = 5;
            this.txtYShapeTee.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.grpCommonTee.Controls.Add(this.lblCommonTee);
            this.grpCommonTee.Controls.Add(this.txtCommonTee);
            this.grpCommonTee.Controls.Add(this.btnCommonTee);
            this.grpCommonTee.Location = new System.Drawing.Point(0x12c, 10);
            this.grpCommonTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19080);
            this.grpCommonTee.Size = new System.Drawing.Size(0x8d, 0xb0);
            this.grpCommonTee.TabIndex = 10;
            this.grpCommonTee.TabStop = false;
            this.grpCommonTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18676);
            this.lblCommonTee.AutoSize = true;
            this.lblCommonTee.Location = new System.Drawing.Point(0x16, 0x93);
            this.lblCommonTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19104);
            this.lblCommonTee.Size = new System.Drawing.Size(0x23, 12);
            this.lblCommonTee.TabIndex = 3;
            this.lblCommonTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15170);
            this.txtCommonTee.DecimalPlaces = 1;
            this.txtCommonTee.Efficacious = -1;
            this.txtCommonTee.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCommonTee.IsEmpty = true;
            this.txtCommonTee.IsInputMinus = false;
            this.txtCommonTee.IsInputPlus = false;
            this.txtCommonTee.IsInt = NumberType.正实数;
            this.txtCommonTee.IsNumber = InputSelection.限制输入;
            this.txtCommonTee.IsPositive = SymbolSelect.强制为正;
            this.txtCommonTee.IsRecord = false;
            this.txtCommonTee.IsRemoveZero = true;
            this.txtCommonTee.Location = new System.Drawing.Point(70, 0x8f);
            this.txtCommonTee.MostValue = new MostValue(0.0, 0.0);
            this.txtCommonTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19134);
            this.txtCommonTee.Prefix = "";
            this.txtCommonTee.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtCommonTee.TabIndex = 5;
            this.txtCommonTee.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.grpTShapeTee.Controls.Add(this.txtTShapeTee2);
            this.grpTShapeTee.Controls.Add(this.lblTShapeTee1);
            this.grpTShapeTee.Controls.Add(this.txtTShapeTee1);
            this.grpTShapeTee.Controls.Add(this.lblTShapeTee2);
            this.grpTShapeTee.Controls.Add(this.btnTShapeTee);
            this.grpTShapeTee.Location = new System.Drawing.Point(6, 0xc0);
            this.grpTShapeTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19162);
            this.grpTShapeTee.Size = new System.Drawing.Size(0x8d, 0xe4);
            this.grpTShapeTee.TabIndex = 9;
            this.grpTShapeTee.TabStop = false;
            this.grpTShapeTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18762);
            this.txtTShapeTee2.DecimalPlaces = -1;
            this.txtTShapeTee2.Efficacious = -1;
            this.txtTShapeTee2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtTShapeTee2.IsEmpty = true;
            this.txtTShapeTee2.IsInputMinus = false;
            this.txtTShapeTee2.IsInputPlus = false;
            this.txtTShapeTee2.IsInt = NumberType.整数;
            this.txtTShapeTee2.IsNumber = InputSelection.限制输入;
            this.txtTShapeTee2.IsPositive = SymbolSelect.强制为正;
            this.txtTShapeTee2.IsRecord = false;
            this.txtTShapeTee2.IsRemoveZero = true;
            this.txtTShapeTee2.Location = new System.Drawing.Point(0x4d, 0xab);
            this.txtTShapeTee2.MostValue = new MostValue(0.0, 0.0);
            this.txtTShapeTee2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14920);
            this.txtTShapeTee2.Prefix = "";
            this.txtTShapeTee2.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtTShapeTee2.TabIndex = 6;
            this.txtTShapeTee2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtTShapeTee2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblTShapeTee1.AutoSize = true;
            this.lblTShapeTee1.Location = new System.Drawing.Point(6, 0x92);
            this.lblTShapeTee1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14942);
            this.lblTShapeTee1.Size = new System.Drawing.Size(0x41, 12);
            this.lblTShapeTee1.TabIndex = 3;
            this.lblTShapeTee1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14746);
            this.txtTShapeTee1.DecimalPlaces = -1;
            this.txtTShapeTee1.Efficacious = -1;
            this.txtTShapeTee1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtTShapeTee1.IsEmpty = true;
            this.txtTShapeTee1.IsInputMinus = false;
            this.txtTShapeTee1.IsInputPlus = false;
            this.txtTShapeTee1.IsInt = NumberType.整数;
            this.txtTShapeTee1.IsNumber = InputSelection.限制输入;
            this.txtTShapeTee1.IsPositive = SymbolSelect.强制为正;
            this.txtTShapeTee1.IsRecord = false;
            this.txtTShapeTee1.IsRemoveZero = true;
            this.txtTShapeTee1.Location = new System.Drawing.Point(0x4d, 0x8f);
            this.txtTShapeTee1.MostValue = new MostValue(0.0, 0.0);
            this.txtTShapeTee1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15052);
            this.txtTShapeTee1.Prefix = "";
            this.txtTShapeTee1.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtTShapeTee1.TabIndex = 5;
            this.txtTShapeTee1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtTShapeTee1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblTShapeTee2.AutoSize = true;
            this.lblTShapeTee2.Location = new System.Drawing.Point(6, 0xae);
            this.lblTShapeTee2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15074);
            this.lblTShapeTee2.Size = new System.Drawing.Size(0x41, 12);
            this.lblTShapeTee2.TabIndex = 4;
            this.lblTShapeTee2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14812);
            this.grpIntubationTee.Controls.Add(this.txtIntubationTee3);
            this.grpIntubationTee.Controls.Add(this.txtIntubationTee2);
            this.grpIntubationTee.Controls.Add(this.lblIntubationTee3);
            this.grpIntubationTee.Controls.Add(this.lblIntubationTee1);
            this.grpIntubationTee.Controls.Add(this.txtIntubationTee1);
            this.grpIntubationTee.Controls.Add(this.lblIntubationTee2);
            this.grpIntubationTee.Controls.Add(this.btnIntubationTee);
            this.grpIntubationTee.Location = new System.Drawing.Point(0x12c, 0xc0);
            this.grpIntubationTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19186);
            this.grpIntubationTee.Size = new System.Drawing.Size(0x8d, 0xe4);
            this.grpIntubationTee.TabIndex = 10;
            this.grpIntubationTee.TabStop = false;
            this.grpIntubationTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19216);
            this.txtIntubationTee3.DecimalPlaces = -1;
            this.txtIntubationTee3.Efficacious = -1;
            this.txtIntubationTee3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtIntubationTee3.IsEmpty = true;
            this.txtIntubationTee3.IsInputMinus = false;
            this.txtIntubationTee3.IsInputPlus = false;
            this.txtIntubationTee3.IsInt = NumberType.整数;
            this.txtIntubationTee3.IsNumber = InputSelection.限制输入;
            this.txtIntubationTee3.IsPositive = SymbolSelect.强制为正;
            this.txtIntubationTee3.IsRecord = false;
            this.txtIntubationTee3.IsRemoveZero = true;
            this.txtIntubationTee3.Location = new System.Drawing.Point(0x4d, 0xc7);
            this.txtIntubationTee3.MostValue = new MostValue(0.0, 0.0);
            this.txtIntubationTee3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16000);
            this.txtIntubationTee3.Prefix = "";
            this.txtIntubationTee3.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtIntubationTee3.TabIndex = 12;
            this.txtIntubationTee3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtIntubationTee3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.txtIntubationTee2.DecimalPlaces = -1;
            this.txtIntubationTee2.Efficacious = -1;
            this.txtIntubationTee2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtIntubationTee2.IsEmpty = true;
            this.txtIntubationTee2.IsInputMinus = false;
            this.txtIntubationTee2.IsInputPlus = false;
            this.txtIntubationTee2.IsInt = NumberType.整数;
            this.txtIntubationTee2.IsNumber = InputSelection.限制输入;
            this.txtIntubationTee2.IsPositive = SymbolSelect.强制为正;
            this.txtIntubationTee2.IsRecord = false;
            this.txtIntubationTee2.IsRemoveZero = true;
            this.txtIntubationTee2.Location = new System.Drawing.Point(0x4d, 0xab);
            this.txtIntubationTee2.MostValue = new MostValue(0.0, 0.0);
            this.txtIntubationTee2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19232);
            this.txtIntubationTee2.Prefix = "";
            this.txtIntubationTee2.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtIntubationTee2.TabIndex = 6;
            this.txtIntubationTee2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtIntubationTee2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblIntubationTee3.AutoSize = true;
            this.lblIntubationTee3.Location = new System.Drawing.Point(6, 0xca);
            this.lblIntubationTee3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15976);
            this.lblIntubationTee3.Size = new System.Drawing.Size(0x41, 12);
            this.lblIntubationTee3.TabIndex = 11;
            this.lblIntubationTee3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14604);
            this.lblIntubationTee1.AutoSize = true;
            this.lblIntubationTee1.Location = new System.Drawing.Point(6, 0x92);
            this.lblIntubationTee1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14580);
            this.lblIntubationTee1.Size = new System.Drawing.Size(0x41, 12);
            this.lblIntubationTee1.TabIndex = 3;
            this.lblIntubationTee1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14746);
            this.txtIntubationTee1.DecimalPlaces = -1;
            this.txtIntubationTee1.Efficacious = -1;
            this.txtIntubationTee1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtIntubationTee1.IsEmpty = true;
            this.txtIntubationTee1.IsInputMinus = false;
            this.txtIntubationTee1.IsInputPlus = false;
            this.txtIntubationTee1.IsInt = NumberType.整数;
            this.txtIntubationTee1.IsNumber = InputSelection.限制输入;
            this.txtIntubationTee1.IsPositive = SymbolSelect.强制为正;
            this.txtIntubationTee1.IsRecord = false;
            this.txtIntubationTee1.IsRemoveZero = true;
            this.txtIntubationTee1.Location = new System.Drawing.Point(0x4d, 0x8f);
            this.txtIntubationTee1.MostValue = new MostValue(0.0, 0.0);
            this.txtIntubationTee1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14558);
            this.txtIntubationTee1.Prefix = "";
            this.txtIntubationTee1.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtIntubationTee1.TabIndex = 5;
            this.txtIntubationTee1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtIntubationTee1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblIntubationTee2.AutoSize = true;
            this.lblIntubationTee2.Location = new System.Drawing.Point(6, 0xae);
            this.lblIntubationTee2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19254);
            this.lblIntubationTee2.Size = new System.Drawing.Size(0x41, 12);
            this.lblIntubationTee2.TabIndex = 4;
            this.lblIntubationTee2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14812);
            this.btnIntubationTee.BackColor = System.Drawing.Color.White;
            this.btnIntubationTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIntubationTee.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19278));
            this.btnIntubationTee.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnIntubationTee.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnIntubationTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19314);
            this.btnIntubationTee.Size = new System.Drawing.Size(100, 120);
            this.btnIntubationTee.TabIndex = 2;
            this.btnIntubationTee.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19338);
            this.btnIntubationTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19216);
            this.btnIntubationTee.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnIntubationTee.UseVisualStyleBackColor = false;
            this.btnIntubationTee.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnIntubationTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.grpRightAngleTee.Controls.Add(this.txtRightAngleTee3);
            this.grpRightAngleTee.Controls.Add(this.txtRightAngleTee2);
            this.grpRightAngleTee.Controls.Add(this.lblRightAngleTee3);
            this.grpRightAngleTee.Controls.Add(this.lblRightAngleTee1);
            this.grpRightAngleTee.Controls.Add(this.txtRightAngleTee1);
            this.grpRightAngleTee.Controls.Add(this.lblRightAngleTee2);
            this.grpRightAngleTee.Controls.Add(this.btnRightAngleTee);
            this.grpRightAngleTee.Location = new System.Drawing.Point(0x99, 0xc0);
            this.grpRightAngleTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14832);
            this.grpRightAngleTee.Size = new System.Drawing.Size(0x8d, 0xe4);
            this.grpRightAngleTee.TabIndex = 9;
            this.grpRightAngleTee.TabStop = false;
            this.grpRightAngleTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18808);
            this.txtRightAngleTee3.DecimalPlaces = -1;
            this.txtRightAngleTee3.Efficacious = -1;
            this.txtRightAngleTee3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRightAngleTee3.IsEmpty = true;
            this.txtRightAngleTee3.IsInputMinus = false;
            this.txtRightAngleTee3.IsInputPlus = false;
            this.txtRightAngleTee3.IsInt = NumberType.整数;
            this.txtRightAngleTee3.IsNumber = InputSelection.限制输入;
            this.txtRightAngleTee3.IsPositive = SymbolSelect.强制为正;
            this.txtRightAngleTee3.IsRecord = false;
            this.txtRightAngleTee3.IsRemoveZero = true;
            this.txtRightAngleTee3.Location = new System.Drawing.Point(0x4d, 0xc7);
            this.txtRightAngleTee3.MostValue = new MostValue(0.0, 0.0);
            this.txtRightAngleTee3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14624);
            this.txtRightAngleTee3.Prefix = "";
            this.txtRightAngleTee3.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRightAngleTee3.TabIndex = 10;
            this.txtRightAngleTee3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtRightAngleTee3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.txtRightAngleTee2.DecimalPlaces = -1;
            this.txtRightAngleTee2.Efficacious = -1;
            this.txtRightAngleTee2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRightAngleTee2.IsEmpty = true;
            this.txtRightAngleTee2.IsInputMinus = false;
            this.txtRightAngleTee2.IsInputPlus = false;
            this.txtRightAngleTee2.IsInt = NumberType.整数;
            this.txtRightAngleTee2.IsNumber = InputSelection.限制输入;
            this.txtRightAngleTee2.IsPositive = SymbolSelect.强制为正;
            this.txtRightAngleTee2.IsRecord = false;
            this.txtRightAngleTee2.IsRemoveZero = true;
            this.txtRightAngleTee2.Location = new System.Drawing.Point(0x4d, 0xab);
            this.txtRightAngleTee2.MostValue = new MostValue(0.0, 0.0);
            this.txtRightAngleTee2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14766);
            this.txtRightAngleTee2.Prefix = "";
            this.txtRightAngleTee2.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRightAngleTee2.TabIndex = 6;
            this.txtRightAngleTee2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtRightAngleTee2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblRightAngleTee3.AutoSize = true;
            this.lblRightAngleTee3.Location = new System.Drawing.Point(6, 0xca);
            this.lblRightAngleTee3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14788);
            this.lblRightAngleTee3.Size = new System.Drawing.Size(0x41, 12);
            this.lblRightAngleTee3.TabIndex = 9;
            this.lblRightAngleTee3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14604);
            this.lblRightAngleTee1.AutoSize = true;
            this.lblRightAngleTee1.Location = new System.Drawing.Point(6, 0x92);
            this.lblRightAngleTee1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19368);
            this.lblRightAngleTee1.Size = new System.Drawing.Size(0x41, 12);
            this.lblRightAngleTee1.TabIndex = 3;
            this.lblRightAngleTee1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14746);
            this.txtRightAngleTee1.DecimalPlaces = -1;
            this.txtRightAngleTee1.Efficacious = -1;
            this.txtRightAngleTee1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRightAngleTee1.IsEmpty = true;
            this.txtRightAngleTee1.IsInputMinus = false;
            this.txtRightAngleTee1.IsInputPlus = false;
            this.txtRightAngleTee1.IsInt = NumberType.整数;
            this.txtRightAngleTee1.IsNumber = InputSelection.限制输入;
            this.txtRightAngleTee1.IsPositive = SymbolSelect.强制为正;
            this.txtRightAngleTee1.IsRecord = false;
            this.txtRightAngleTee1.IsRemoveZero = true;
            this.txtRightAngleTee1.Location = new System.Drawing.Point(0x4d, 0x8f);
            this.txtRightAngleTee1.MostValue = new MostValue(0.0, 0.0);
            this.txtRightAngleTee1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19392);
            this.txtRightAngleTee1.Prefix = "";
            this.txtRightAngleTee1.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRightAngleTee1.TabIndex = 5;
            this.txtRightAngleTee1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtRightAngleTee1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblRightAngleTee2.AutoSize = true;
            this.lblRightAngleTee2.Location = new System.Drawing.Point(6, 0xae);
            this.lblRightAngleTee2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14722);
            this.lblRightAngleTee2.Size = new System.Drawing.Size(0x41, 12);
            this.lblRightAngleTee2.TabIndex = 4;
            this.lblRightAngleTee2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14812);
            this.grpRoundAngleTee.Controls.Add(this.lblRoundAngleTee);
            this.grpRoundAngleTee.Controls.Add(this.txtRoundAngleTee);
            this.grpRoundAngleTee.Controls.Add(this.btnRoundAngleTee);
            this.grpRoundAngleTee.Location = new System.Drawing.Point(6, 10);
            this.grpRoundAngleTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15098);
            this.grpRoundAngleTee.Size = new System.Drawing.Size(0x8d, 0xb0);
            this.grpRoundAngleTee.TabIndex = 8;
            this.grpRoundAngleTee.TabStop = false;
            this.grpRoundAngleTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18854);
            this.lblRoundAngleTee.AutoSize = true;
            this.lblRoundAngleTee.Location = new System.Drawing.Point(0x16, 0x93);
            this.lblRoundAngleTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15140);
            this.lblRoundAngleTee.Size = new System.Drawing.Size(0x23, 12);
            this.lblRoundAngleTee.TabIndex = 3;
            this.lblRoundAngleTee.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15170);
            this.txtRoundAngleTee.DecimalPlaces = 1;
            this.txtRoundAngleTee.Efficacious = -1;
            this.txtRoundAngleTee.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRoundAngleTee.IsEmpty = true;
            this.txtRoundAngleTee.IsInputMinus = false;
            this.txtRoundAngleTee.IsInputPlus = false;
            this.txtRoundAngleTee.IsInt = NumberType.正实数;
            this.txtRoundAngleTee.IsNumber = InputSelection.限制输入;
            this.txtRoundAngleTee.IsPositive = SymbolSelect.强制为正;
            this.txtRoundAngleTee.IsRecord = false;
            this.txtRoundAngleTee.IsRemoveZero = true;
            this.txtRoundAngleTee.Location = new System.Drawing.Point(70, 0x8f);
            this.txtRoundAngleTee.MostValue = new MostValue(0.0, 0.0);
            this.txtRoundAngleTee.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15180);
            this.txtRoundAngleTee.Prefix = "";
            this.txtRoundAngleTee.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRoundAngleTee.TabIndex = 5;
            this.txtRoundAngleTee.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.tabRound.Controls.Add(this.grpRound);
            this.tabRound.Location = new System.Drawing.Point(4, 0x16);
            this.tabRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14390);
            this.tabRound.Padding = new System.Windows.Forms.Padding(3);
            this.tabRound.Size = new System.Drawing.Size(0x1cb, 0x1aa);
            this.tabRound.TabIndex = 1;
            this.tabRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14512);
            this.tabRound.UseVisualStyleBackColor = true;
            this.grpRound.Controls.Add(this.grpCommonTeeRound);
            this.grpRound.Controls.Add(this.grpSlantingTeeRound);
            this.grpRound.Controls.Add(this.grpRightAngleTeeRound);
            this.grpRound.Location = new System.Drawing.Point(3, -5);
            this.grpRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(3328);
            this.grpRound.Size = new System.Drawing.Size(0x1c1, 0xf4);
            this.grpRound.TabIndex = 1;
            this.grpRound.TabStop = false;
            this.grpCommonTeeRound.Controls.Add(this.lblCommonTeeRound);
            this.grpCommonTeeRound.Controls.Add(this.txtCommonTeeRound);
            this.grpCommonTeeRound.Controls.Add(this.btnCommonTeeRound);
            this.grpCommonTeeRound.Location = new System.Drawing.Point(0x12c, 10);
            this.grpCommonTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(7994);
            this.grpCommonTeeRound.Size = new System.Drawing.Size(0x8d, 0xe4);
            this.grpCommonTeeRound.TabIndex = 11;
            this.grpCommonTeeRound.TabStop = false;
            this.grpCommonTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19414);
            this.lblCommonTeeRound.AutoSize = true;
            this.lblCommonTeeRound.Location = new System.Drawing.Point(0x16, 0x93);
            this.lblCommonTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19430);
            this.lblCommonTeeRound.Size = new System.Drawing.Size(0x23, 12);
            this.lblCommonTeeRound.TabIndex = 3;
            this.lblCommonTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15170);
            this.txtCommonTeeRound.DecimalPlaces = 1;
            this.txtCommonTeeRound.Efficacious = -1;
            this.txtCommonTeeRound.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtCommonTeeRound.IsEmpty = true;
            this.txtCommonTeeRound.IsInputMinus = false;
            this.txtCommonTeeRound.IsInputPlus = false;
            this.txtCommonTeeRound.IsInt = NumberType.正实数;
            this.txtCommonTeeRound.IsNumber = InputSelection.限制输入;
            this.txtCommonTeeRound.IsPositive = SymbolSelect.强制为正;
            this.txtCommonTeeRound.IsRecord = false;
            this.txtCommonTeeRound.IsRemoveZero = true;
            this.txtCommonTeeRound.Location = new System.Drawing.Point(70, 0x8f);
            this.txtCommonTeeRound.MostValue = new MostValue(0.0, 0.0);
            this.txtCommonTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19460);
            this.txtCommonTeeRound.Prefix = "";
            this.txtCommonTeeRound.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtCommonTeeRound.TabIndex = 5;
            this.txtCommonTeeRound.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.btnCommonTeeRound.BackColor = System.Drawing.Color.White;
            this.btnCommonTeeRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCommonTeeRound.Image = (Image) resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17156));
            this.btnCommonTeeRound.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCommonTeeRound.Location = new System.Drawing.Point(0x15, 0x11);
            this.btnCommonTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17186);
            this.btnCommonTeeRound.Size = new System.Drawing.Size(100, 120);
            this.btnCommonTeeRound.TabIndex = 2;
            this.btnCommonTeeRound.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19488);
            this.btnCommonTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19414);
            this.btnCommonTeeRound.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCommonTeeRound.UseVisualStyleBackColor = false;
            this.btnCommonTeeRound.Click += new System.EventHandler(this.ConnButton_Click);
            this.btnCommonTeeRound.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnButton_MouseDown);
            this.grpSlantingTeeRound.Controls.Add(this.txtSlantingTeeRound3);
            this.grpSlantingTeeRound.Controls.Add(this.lblSlantingTeeRound3);
            this.grpSlantingTeeRound.Controls.Add(this.txtSlantingTeeRound2);
            this.grpSlantingTeeRound.Controls.Add(this.lblSlantingTeeRound1);
            this.grpSlantingTeeRound.Controls.Add(this.btnSlantingTeeRound);
            this.grpSlantingTeeRound.Controls.Add(this.txtSlantingTeeRound1);
            this.grpSlantingTeeRound.Controls.Add(this.lblSlantingTeeRound2);
            this.grpSlantingTeeRound.Location = new System.Drawing.Point(0x99, 10);
            this.grpSlantingTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(494);
            this.grpSlantingTeeRound.Size = new System.Drawing.Size(0x8d, 0xe4);
            this.grpSlantingTeeRound.TabIndex = 10;
            this.grpSlantingTeeRound.TabStop = false;
            this.grpSlantingTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18954);
            this.txtSlantingTeeRound3.DecimalPlaces = -1;
            this.txtSlantingTeeRound3.Efficacious = -1;
            this.txtSlantingTeeRound3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSlantingTeeRound3.IsEmpty = true;
            this.txtSlantingTeeRound3.IsInputMinus = false;
            this.txtSlantingTeeRound3.IsInputPlus = false;
            this.txtSlantingTeeRound3.IsInt = NumberType.整数;
            this.txtSlantingTeeRound3.IsNumber = InputSelection.限制输入;
            this.txtSlantingTeeRound3.IsPositive = SymbolSelect.强制为正;
            this.txtSlantingTeeRound3.IsRecord = false;
            this.txtSlantingTeeRound3.IsRemoveZero = true;
            this.txtSlantingTeeRound3.Location = new System.Drawing.Point(0x4d, 0xc7);
            this.txtSlantingTeeRound3.MostValue = new MostValue(0.0, 0.0);
            this.txtSlantingTeeRound3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16254);
            this.txtSlantingTeeRound3.Prefix = "";
            this.txtSlantingTeeRound3.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtSlantingTeeRound3.TabIndex = 8;
            this.txtSlantingTeeRound3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtSlantingTeeRound3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblSlantingTeeRound3.AutoSize = true;
            this.lblSlantingTeeRound3.Location = new System.Drawing.Point(6, 0xca);
            this.lblSlantingTeeRound3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16278);
            this.lblSlantingTeeRound3.Size = new System.Drawing.Size(0x41, 12);
            this.lblSlantingTeeRound3.TabIndex = 7;
            this.lblSlantingTeeRound3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14604);
            this.txtSlantingTeeRound2.DecimalPlaces = -1;
            this.txtSlantingTeeRound2.Efficacious = -1;
            this.txtSlantingTeeRound2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSlantingTeeRound2.IsEmpty = true;
            this.txtSlantingTeeRound2.IsInputMinus = false;
            this.txtSlantingTeeRound2.IsInputPlus = false;
            this.txtSlantingTeeRound2.IsInt = NumberType.整数;
            this.txtSlantingTeeRound2.IsNumber = InputSelection.限制输入;
            this.txtSlantingTeeRound2.IsPositive = SymbolSelect.强制为正;
            this.txtSlantingTeeRound2.IsRecord = false;
            this.txtSlantingTeeRound2.IsRemoveZero = true;
            this.txtSlantingTeeRound2.Location = new System.Drawing.Point(0x4d, 0xab);
            this.txtSlantingTeeRound2.MostValue = new MostValue(0.0, 0.0);
            this.txtSlantingTeeRound2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16304);
            this.txtSlantingTeeRound2.Prefix = "";
            this.txtSlantingTeeRound2.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtSlantingTeeRound2.TabIndex = 6;
            this.txtSlantingTeeRound2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtSlantingTeeRound2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblSlantingTeeRound1.AutoSize = true;
            this.lblSlantingTeeRound1.Location = new System.Drawing.Point(6, 0x92);
            this.lblSlantingTeeRound1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16328);
            this.lblSlantingTeeRound1.Size = new System.Drawing.Size(0x41, 12);
            this.lblSlantingTeeRound1.TabIndex = 3;
            this.lblSlantingTeeRound1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14746);
            this.txtSlantingTeeRound1.DecimalPlaces = -1;
            this.txtSlantingTeeRound1.Efficacious = -1;
            this.txtSlantingTeeRound1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSlantingTeeRound1.IsEmpty = true;
            this.txtSlantingTeeRound1.IsInputMinus = false;
            this.txtSlantingTeeRound1.IsInputPlus = false;
            this.txtSlantingTeeRound1.IsInt = NumberType.整数;
            this.txtSlantingTeeRound1.IsNumber = InputSelection.限制输入;
            this.txtSlantingTeeRound1.IsPositive = SymbolSelect.强制为正;
            this.txtSlantingTeeRound1.IsRecord = false;
            this.txtSlantingTeeRound1.IsRemoveZero = true;
            this.txtSlantingTeeRound1.Location = new System.Drawing.Point(0x4d, 0x8f);
            this.txtSlantingTeeRound1.MostValue = new MostValue(0.0, 0.0);
            this.txtSlantingTeeRound1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16354);
            this.txtSlantingTeeRound1.Prefix = "";
            this.txtSlantingTeeRound1.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtSlantingTeeRound1.TabIndex = 5;
            this.txtSlantingTeeRound1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtSlantingTeeRound1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblSlantingTeeRound2.AutoSize = true;
            this.lblSlantingTeeRound2.Location = new System.Drawing.Point(6, 0xae);
            this.lblSlantingTeeRound2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16378);
            this.lblSlantingTeeRound2.Size = new System.Drawing.Size(0x41, 12);
            this.lblSlantingTeeRound2.TabIndex = 4;
            this.lblSlantingTeeRound2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14812);
            this.grpRightAngleTeeRound.Controls.Add(this.txtRightAngleTeeRound3);
            this.grpRightAngleTeeRound.Controls.Add(this.lblRightAngleTeeRound3);
            this.grpRightAngleTeeRound.Controls.Add(this.txtRightAngleTeeRound2);
            this.grpRightAngleTeeRound.Controls.Add(this.lblRightAngleTeeRound1);
            this.grpRightAngleTeeRound.Controls.Add(this.txtRightAngleTeeRound1);
            this.grpRightAngleTeeRound.Controls.Add(this.btnRightAngleTeeRound);
            this.grpRightAngleTeeRound.Controls.Add(this.lblRightAngleTeeRound2);
            this.grpRightAngleTeeRound.Location = new System.Drawing.Point(6, 10);
            this.grpRightAngleTeeRound.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(226);
            this.grpRightAngleTeeRound.Size = new System.Drawing.Size(0x8d, 0xe4);
            this.grpRightAngleTeeRound.TabIndex = 10;
            this.grpRightAngleTeeRound.TabStop = false;
            this.grpRightAngleTeeRound.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(18808);
            this.txtRightAngleTeeRound3.DecimalPlaces = -1;
            this.txtRightAngleTeeRound3.Efficacious = -1;
            this.txtRightAngleTeeRound3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRightAngleTeeRound3.IsEmpty = true;
            this.txtRightAngleTeeRound3.IsInputMinus = false;
            this.txtRightAngleTeeRound3.IsInputPlus = false;
            this.txtRightAngleTeeRound3.IsInt = NumberType.整数;
            this.txtRightAngleTeeRound3.IsNumber = InputSelection.限制输入;
            this.txtRightAngleTeeRound3.IsPositive = SymbolSelect.强制为正;
            this.txtRightAngleTeeRound3.IsRecord = false;
            this.txtRightAngleTeeRound3.IsRemoveZero = true;
            this.txtRightAngleTeeRound3.Location = new System.Drawing.Point(0x4d, 0xc7);
            this.txtRightAngleTeeRound3.MostValue = new MostValue(0.0, 0.0);
            this.txtRightAngleTeeRound3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15696);
            this.txtRightAngleTeeRound3.Prefix = "";
            this.txtRightAngleTeeRound3.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRightAngleTeeRound3.TabIndex = 8;
            this.txtRightAngleTeeRound3.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtRightAngleTeeRound3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblRightAngleTeeRound3.AutoSize = true;
            this.lblRightAngleTeeRound3.Location = new System.Drawing.Point(6, 0xca);
            this.lblRightAngleTeeRound3.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15720);
            this.lblRightAngleTeeRound3.Size = new System.Drawing.Size(0x41, 12);
            this.lblRightAngleTeeRound3.TabIndex = 7;
            this.lblRightAngleTeeRound3.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14604);
            this.txtRightAngleTeeRound2.DecimalPlaces = -1;
            this.txtRightAngleTeeRound2.Efficacious = -1;
            this.txtRightAngleTeeRound2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRightAngleTeeRound2.IsEmpty = true;
            this.txtRightAngleTeeRound2.IsInputMinus = false;
            this.txtRightAngleTeeRound2.IsInputPlus = false;
            this.txtRightAngleTeeRound2.IsInt = NumberType.整数;
            this.txtRightAngleTeeRound2.IsNumber = InputSelection.限制输入;
            this.txtRightAngleTeeRound2.IsPositive = SymbolSelect.强制为正;
            this.txtRightAngleTeeRound2.IsRecord = false;
            this.txtRightAngleTeeRound2.IsRemoveZero = true;
            this.txtRightAngleTeeRound2.Location = new System.Drawing.Point(0x4d, 0xab);
            this.txtRightAngleTeeRound2.MostValue = new MostValue(0.0, 0.0);
            this.txtRightAngleTeeRound2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15902);
            this.txtRightAngleTeeRound2.Prefix = "";
            this.txtRightAngleTeeRound2.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRightAngleTeeRound2.TabIndex = 6;
            this.txtRightAngleTeeRound2.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtRightAngleTeeRound2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblRightAngleTeeRound1.AutoSize = true;
            this.lblRightAngleTeeRound1.Location = new System.Drawing.Point(6, 0x92);
            this.lblRightAngleTeeRound1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(16022);
            this.lblRightAngleTeeRound1.Size = new System.Drawing.Size(0x41, 12);
            this.lblRightAngleTeeRound1.TabIndex = 3;
            this.lblRightAngleTeeRound1.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14746);
            this.txtRightAngleTeeRound1.DecimalPlaces = -1;
            this.txtRightAngleTeeRound1.Efficacious = -1;
            this.txtRightAngleTeeRound1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtRightAngleTeeRound1.IsEmpty = true;
            this.txtRightAngleTeeRound1.IsInputMinus = false;
            this.txtRightAngleTeeRound1.IsInputPlus = false;
            this.txtRightAngleTeeRound1.IsInt = NumberType.整数;
            this.txtRightAngleTeeRound1.IsNumber = InputSelection.限制输入;
            this.txtRightAngleTeeRound1.IsPositive = SymbolSelect.强制为正;
            this.txtRightAngleTeeRound1.IsRecord = false;
            this.txtRightAngleTeeRound1.IsRemoveZero = true;
            this.txtRightAngleTeeRound1.Location = new System.Drawing.Point(0x4d, 0x8f);
            this.txtRightAngleTeeRound1.MostValue = new MostValue(0.0, 0.0);
            this.txtRightAngleTeeRound1.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15952);
            this.txtRightAngleTeeRound1.Prefix = "";
            this.txtRightAngleTeeRound1.Size = new System.Drawing.Size(0x34, 0x15);
            this.txtRightAngleTeeRound1.TabIndex = 5;
            this.txtRightAngleTeeRound1.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.txtRightAngleTeeRound1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            this.lblRightAngleTeeRound2.AutoSize = true;
            this.lblRightAngleTeeRound2.Location = new System.Drawing.Point(6, 0xae);
            this.lblRightAngleTeeRound2.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15926);
            this.lblRightAngleTeeRound2.Size = new System.Drawing.Size(0x41, 12);
            this.lblRightAngleTeeRound2.TabIndex = 4;
            this.lblRightAngleTeeRound2.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14812);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1de, 0x1cb);
            base.Controls.Add(this.tabControl);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(19520);
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(8560);
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTeeFittingForm_FormClosing);
            base.Load += new System.EventHandler(this.SelectTeeFittingForm_Load);
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectTeeFittingForm_KeyDown);
            this.tabControl.ResumeLayout(false);
            this.tabRectangular.ResumeLayout(false);
            this.grpRectangular.ResumeLayout(false);
            this.grpYShapeTee.ResumeLayout(false);
            this.grpYShapeTee.PerformLayout();
            this.grpCommonTee.ResumeLayout(false);
            this.grpCommonTee.PerformLayout();
            this.grpTShapeTee.ResumeLayout(false);
            this.grpTShapeTee.PerformLayout();
            this.grpIntubationTee.ResumeLayout(false);
            this.grpIntubationTee.PerformLayout();
            this.grpRightAngleTee.ResumeLayout(false);
            this.grpRightAngleTee.PerformLayout();
            this.grpRoundAngleTee.ResumeLayout(false);
            this.grpRoundAngleTee.PerformLayout();
            this.tabRound.ResumeLayout(false);
            this.grpRound.ResumeLayout(false);
            this.grpCommonTeeRound.ResumeLayout(false);
            this.grpCommonTeeRound.PerformLayout();
            this.grpSlantingTeeRound.ResumeLayout(false);
            this.grpSlantingTeeRound.PerformLayout();
            this.grpRightAngleTeeRound.ResumeLayout(false);
            this.grpRightAngleTeeRound.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
