/*
 * Runs a dialog where the user picks an elbow fitting for rectangular or round duct and enters its
 * angle or radius. Load reads the saved duct shape and per-shape elbow styles from
 * HVACUserSetting, opens the matching tab, highlights the saved button and fills the text boxes.
 * Button clicks, tab changes and text edits keep ductConn and listConnParam in step with the tab
 * shown, using ConnectDuctManage to map between buttons and styles. On closing, the form saves
 * both styles and the shape, then cancels the close if the chosen fitting has an empty or
 * zero-valued box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelviVio;
using WelviVio.LIB;
using WelviVio.LIB.HYControls;
using WelviVio.Controls;
using WelviVio.DataModel;



namespace WelviVio.HVAC
{
    /// <summary>
    /// 功能:弯头管件的参数设置
    /// </summary>
    public class SelectElbowFittingForm : Form
    {
        /// <summary>
        /// Style the caller reads after the dialog closes; Load, tab changes and button clicks
        /// overwrite it with the style of the shape currently shown.
        /// </summary>
        public ConnectDuctStyle ductConn = ConnectDuctStyle.连接类型4;
        /// <summary>
        /// Caller-facing parameter list, rebuilt from the shown group's text boxes by PicBoxClick
        /// and TextBox_TextChanged.
        /// </summary>
        public List<string> listConnParam = new List<string>();
        private ConnectDuctManage connectManage = new ConnectDuctManage();
        /// <summary>
        /// Last chosen rectangular style, kept apart from the round one so switching tabs restores
        /// each shape's choice; both are saved on close.
        /// </summary>
        private ConnectDuctStyle rectElbowStyle = ConnectDuctStyle.连接类型4;
        private ConnectDuctStyle roundElbowStyle = ConnectDuctStyle.连接类型4;
        /// <summary>
        /// Stays -1 until Load reads the setting; 0 means round (tabPage2) and 1 means rectangular
        /// (tabPage1), the same codes FormClosing writes back.
        /// </summary>
        private int shape = -1;

        private IContainer components;
        private Button btnDiversionElbow;
        private Button btnArcElbow;
        private Button btnSilencingElbow;
        private ToolTip toolTip;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button btnShrimpElbowRound;
        private Button btnArcElbowRound;
        private HYGroupBoxBlackSide grpRectElbow;
        private HYGroupBoxBlackSide grpRoundElbow;
        private HYGroupBoxBlackSide grpArcElbow;
        private Label lblArcRadius;
        private HYTextBox txtArcRadius;
        private HYGroupBoxBlackSide grpSilencingElbow;
        private Label lblSilencingAngle;
        private HYTextBox txtSilencingAngle;
        private HYGroupBoxBlackSide grpDiversionElbow;
        private Label lblDiversionAngle;
        private HYTextBox txtDiversionAngle;
        private HYGroupBoxBlackSide grpShrimpElbowRound;
        private Label lblShrimpRadius;
        private HYTextBox txtShrimpRadius;
        private HYGroupBoxBlackSide grpArcElbowRound;
        private Label lblArcRoundRadius;
        private HYTextBox txtArcRoundRadius;

        public SelectElbowFittingForm(bool pointSelect, string filePath)
        {
            InitializeComponent();
            new HYProcessTools().ShowInTaskbarChange(this);
            if (pointSelect)
            {
                // Replaces the designer's embedded images with files under filePath;
                // Image.FromFile throws if a file is missing, so the form cannot be built without
                // these five images.
                this.btnDiversionElbow.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\YT9.0AC_有.png");
                this.btnSilencingElbow.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\Elbow9.0dimension.png");
                this.btnArcElbow.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\YT9.0AC_无.png");
                this.btnArcElbowRound.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\ElbowRound9.0AC_有.png");
                this.btnShrimpElbowRound.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\ElbowRound9.0AC_无.png");
            }
            else
            {
                this.btnDiversionElbow.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\YT9.0AC_有.png");
                this.btnSilencingElbow.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\Elbow9.0dimension.png");
                this.btnArcElbow.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\YT9.0AC_无.png");
                this.btnArcElbowRound.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\ElbowRound9.0AC_有.png");
                this.btnShrimpElbowRound.Image = Image.FromFile(filePath + "\\Resources\\ElbowConnect\\ElbowRound9.0AC_无.png");
            }
            this.Icon = Resource.WelviVioIcon;
        }

        #region FormLoad设置展示数据
        void MyForm_Load(object o, EventArgs s)
        {
            HVACUserSetting c = new HVACUserSetting();
            shape = Convert.ToInt32(c.GetDuctShapeStyle());
            roundElbowStyle = connectManage.GetDuctConnStyle(c.GetDuctConnRoundElbowStyle());
            rectElbowStyle = connectManage.GetDuctConnStyle(c.GetDuctConnElbowStyle());

            GroupBox box = null;
            // Any shape value other than 0 or 1 leaves box null and ductConn at its field
            // default, so the lookup below receives a null group.
            if (shape == 0)
            {
                // The designer leaves index 0 (tabPage1) selected, so only this switch changes the
                // index and raises the tab handlers, which set ductConn to roundElbowStyle before
                // the next line does the same.
                this.tabControl.SelectTab("tabPage2");
                this.ductConn = roundElbowStyle;
                box = this.grpRoundElbow;
            }
            if (shape == 1)
            {
                this.tabControl.SelectTab("tabPage1");
                this.ductConn = rectElbowStyle;
                box = this.grpRectElbow;
            }
            // When the saved style matches no button in box, button is null; SetTextBoxEnabled
            // still receives it, but SelectButton is skipped.
            Button button = connectManage.GetButtonByConnStyle2(this.ductConn, box);
            connectManage.SetTextBoxEnabled(box, button);
            if (button != null)
            {
                connectManage.SelectButton(button);
            }
            // Runs after ductConn is set, so the TextChanged events raised by filling the boxes
            // build listConnParam for the restored style.
            SetElBowFitting();
        }
        #endregion

        #region 软件展示问题,设置大样弯头的参数
        private void SetElBowFitting()
        {
            HVACUserSetting setting = new HVACUserSetting();
            string[] strlist = setting.GetDiversionElbowFittingText();
            // Each getter must return an array with at least one element; a null or empty first
            // entry falls back to 90 for the angles and 1 for the radii.
            if (strlist[0] == null || strlist[0] == "")
            {
                this.txtDiversionAngle.Text = "90";
            }
            else
            {
                this.txtDiversionAngle.Text = strlist[0];
            }
            strlist = setting.GetSilencingElbowFittingText();
            if (strlist[0] == null || strlist[0] == "")
            {
                this.txtSilencingAngle.Text = "90";
            }
            else
            {
                this.txtSilencingAngle.Text = strlist[0];
            }
            strlist = setting.GetArcElbowFittingText();
            if (strlist[0] == null || strlist[0] == "")
            {
                this.txtArcRadius.Text = "1";
            }
            else
            {
                this.txtArcRadius.Text = strlist[0];
            }
            strlist = setting.GetArcElbowRoundFittingText();
            if (strlist[0] == null || strlist[0] == "")
            {
                this.txtArcRoundRadius.Text = "1";
            }
            else
            {
                this.txtArcRoundRadius.Text = strlist[0];
            }
            strlist = setting.GetShrimpElbowRoundFittingText();
            if (strlist[0] == null || strlist[0] == "")
            {
                this.txtShrimpRadius.Text = "1";
            }
            else
            {
                this.txtShrimpRadius.Text = strlist[0];
            }
        }
        #endregion

        #region 单个按钮事件
        void PicBoxClick(object o, EventArgs s)
        {
            Button b = o as Button;
            if (b == null) return;
            connectManage = new ConnectDuctManage();
            #region 矩形风管弯头
            // These names must match the TabPage Name values set in InitializeComponent, or
            // neither branch runs and the click changes nothing.
            if (tabControl.SelectedTab.Name == "tabPage1")//矩形风管弯头
            {
                connectManage.ChangeButtnBackColor2(this.grpRectElbow, b);
                // Clicking btnArcElbow on tabPage1 updates rectElbowStyle only, so a round style
                // chosen earlier survives until the user returns to tabPage2.
                rectElbowStyle = connectManage.GetConnectStyle(b);
                // ductConn follows the last click and the tab shown, while rectElbowStyle and
                // roundElbowStyle each keep the choice for their own shape.
                this.ductConn = rectElbowStyle;
                this.listConnParam = connectManage.GetGroupboxTextBoxList(this.grpRectElbow, b);
                connectManage.SetTextBoxEnabled(this.grpRectElbow, b);
            }
            #endregion
            #region 圆形风管弯头
            if (tabControl.SelectedTab.Name == "tabPage2")//圆形风管弯头
            {
                connectManage.ChangeButtnBackColor2(this.grpRoundElbow, b);
                roundElbowStyle = connectManage.GetConnectStyle(b);
                this.ductConn = roundElbowStyle;
                this.listConnParam = connectManage.GetGroupboxTextBoxList(this.grpRoundElbow, b);
                connectManage.SetTextBoxEnabled(this.grpRoundElbow, b);
            }

            #endregion
        }
        #endregion

        #region 双击关闭窗口
        /// <summary>
        /// Wired to every button's MouseDown; Clicks is 2 on the second press of a double click,
        /// after the first press has already selected that button, and Close then runs the
        /// FormClosing checks, which may cancel.
        /// </summary>
        void MyForm_MouseDoubleClick(object o, MouseEventArgs s)
        {
            if (s.Clicks == 2)
            {
                this.Close();
            }
        }
        #endregion

        #region 重写ProcessCmdKey函数
        /// <summary>
        /// Escape closes the dialog here, and returning true marks the key as handled; any other
        /// key goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion

        #region 窗体关闭时事件,记住当前选择的弯头类型,判断当前输入的文本是否正确
        void MyForm_FormClosing(object o, FormClosingEventArgs s)
        {
            #region 记住当前选择的弯头类型
            HVACUserSetting c = new HVACUserSetting();
            //选择矩圆风管弯头类型
            c.WriteDuctConnElbowStyle(this.rectElbowStyle.ToString());
            c.WriteDuctConnRoundElbowStyle(this.roundElbowStyle.ToString());

            // If the selected tab is neither page, box stays null and the lookups below get a
            // null group.
            GroupBox box = null;
            if (tabControl.SelectedTab.Name == "tabPage1")
            {
                // Writes the same codes Load reads: "1" reopens on the rectangular tab and "0" on
                // the round tab.
                c.WriteDuctShapeStyle("1");
                box = this.grpRectElbow;
            }
            if (tabControl.SelectedTab.Name == "tabPage2")
            {
                c.WriteDuctShapeStyle("0");
                box = this.grpRoundElbow;
            }
            // The button is looked up from ductConn, the style of the tab that is showing when the
            // form closes, and is searched in that tab's group.
            Button button = connectManage.GetButtonByConnStyle2(this.ductConn, box);
            // A non-null result is a box that GetTextNullTextBox reports for the selected fitting;
            // focus moves to it and the close is cancelled.
            TextBox textBox = connectManage.GetTextNullTextBox(box, button);
            if (textBox != null)
            {
                HYMessageBox.Show("主体尺寸必须赋值！");
                textBox.Focus();
                s.Cancel = true;
                return;
            }
            #endregion

            #region 判断文本框是否输入正确
            // The test compares the raw text, so only a box reading exactly 0 for the selected arc
            // or shrimp fitting stops the close.
            if (button == btnArcElbow && this.txtArcRadius.Text == "0")
            {
                HYMessageBox.Show("弯曲半径必须要大于0！");
                this.txtArcRadius.Focus();
                this.txtArcRadius.SelectAll();
                s.Cancel = true;
                return;
            }
            if (button == btnArcElbowRound && this.txtArcRoundRadius.Text == "0")
            {
                HYMessageBox.Show("弯曲半径必须要大于0！");
                this.txtArcRoundRadius.Focus();
                this.txtArcRoundRadius.SelectAll();
                s.Cancel = true;
                return;
            }
            if (button == btnShrimpElbowRound && this.txtShrimpRadius.Text == "0")
            {
                HYMessageBox.Show("弯曲半径必须要大于0！");
                this.txtShrimpRadius.Focus();
                this.txtShrimpRadius.SelectAll();
                s.Cancel = true;
                return;
            }

            #endregion
        }
        #endregion

        #region 快捷键实现
        void MyForm_KeyDown(object o, KeyEventArgs s)
        {
            // Closing here also passes through MyForm_FormClosing and can be cancelled there.
            if (s.KeyCode == Keys.Escape)//窗体关闭
            {
                this.Close();
            }
        }
        #endregion

        #region tabControl选项卡获取当前选项卡选中事件
        /// <summary>
        /// Fires with the TabControl as sender; it restores the new tab's saved button and text-box
        /// state and switches ductConn to that shape's style.
        /// </summary>
        void TabControl_SelectedIndexChanged(object o, EventArgs s)
        {
            Button useButton = null;
            TabControl tabControl = o as TabControl;
            if ((o as TabControl).SelectedTab.Name == "tabPage2")//默认圆形风管的弯头
            {
                useButton = connectManage.GetButtonByConnStyle2(this.roundElbowStyle, this.grpRoundElbow);
                connectManage.SetTextBoxEnabled(this.grpRoundElbow, useButton);
                this.ductConn = this.roundElbowStyle;
            }
            if (tabControl.SelectedTab.Name == "tabPage1")//矩形风管的弯头
            {
                useButton = connectManage.GetButtonByConnStyle2(this.rectElbowStyle, this.grpRectElbow);
                connectManage.SetTextBoxEnabled(this.grpRectElbow, useButton);
                this.ductConn = this.rectElbowStyle;
            }
            if (useButton != null)
            {
                connectManage.SelectButton(useButton);
            }
            // The dialog's output follows the tab shown: its style above, its sizes here.
            TextBox_TextChanged(o, s);
        }


        /// <summary>
        /// Restores the selected button and text-box state for the page being shown; unlike
        /// SelectedIndexChanged, it leaves ductConn and listConnParam as they are.
        /// </summary>
        void TabControl_Selected(object o, TabControlEventArgs s)
        {
            Button useButton = null;
            if (s.TabPage.Name == "tabPage2")//默认圆形风管的弯头
            {
                useButton = connectManage.GetButtonByConnStyle2(this.roundElbowStyle, this.grpRoundElbow);
                connectManage.SetTextBoxEnabled(this.grpRoundElbow, useButton);
            }
            if (s.TabPage.Name == "tabPage1")//矩形风管的弯头
            {
                useButton = connectManage.GetButtonByConnStyle2(this.rectElbowStyle, this.grpRectElbow);
                connectManage.SetTextBoxEnabled(this.grpRectElbow, useButton);
            }
            if (useButton != null)
            {
                connectManage.SelectButton(useButton);
            }
        }

        #endregion

        #region 禁止输入非数字
        /// <summary>
        /// Attached only to the two angle boxes: digits and backspace pass, while any other key,
        /// such as '.' or '-', is swallowed, so angles stay whole numbers.
        /// </summary>
        void TextBox_KeyPress(object o, KeyPressEventArgs s)
        {
            if (!((s.KeyChar >= '0') && (s.KeyChar <= '9')))
            {
                if (s.KeyChar != '\b')
                {
                    s.Handled = true;
                }
            }

        }
        #endregion

        #region 获得文本框内容
        /// <summary>
        /// Shared by every text box and called by the tab handler; it rebuilds listConnParam from
        /// the shown tab's group, so an edit on either tab refreshes the output for the tab
        /// currently shown.
        /// </summary>
        void TextBox_TextChanged(object o, EventArgs s)
        {
            GroupBox box = null;
            if (this.tabControl.SelectedTab.Name == "tabPage1")
            { box = this.grpRectElbow; }
            if (this.tabControl.SelectedTab.Name == "tabPage2")
            { box = this.grpRoundElbow; }
            // ductConn is the style of the tab shown; the lookup in box finds no button when that
            // tab has no style chosen.
            Button button = connectManage.GetButtonByConnStyle2(ductConn, box);
            this.listConnParam = connectManage.GetGroupboxTextBoxList(box, button);
        }
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// Disposes the designer container that owns the tooltip, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two tabs: tabPage1 holds three rectangular fitting groups and tabPage2 two round
        /// ones, each group with a button, a label and a text box. Every button sends Click to
        /// PicBoxClick and MouseDown to MyForm_MouseDoubleClick, every text box sends TextChanged
        /// to TextBox_TextChanged, and the form's Load, FormClosing and KeyDown events go to their
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectElbowFittingForm));
            this.toolTip = new ToolTip(this.components);
            this.btnArcElbow = new Button();
            this.btnSilencingElbow = new Button();
            this.btnDiversionElbow = new Button();
            this.btnShrimpElbowRound = new Button();
            this.btnArcElbowRound = new Button();
            this.tabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.grpRectElbow = new HYGroupBoxBlackSide();
            this.grpArcElbow = new HYGroupBoxBlackSide();
            this.lblArcRadius = new Label();
            this.txtArcRadius = new HYTextBox();
            this.grpSilencingElbow = new HYGroupBoxBlackSide();
            this.lblSilencingAngle = new Label();
            this.txtSilencingAngle = new HYTextBox();
            this.grpDiversionElbow = new HYGroupBoxBlackSide();
            this.lblDiversionAngle = new Label();
            this.txtDiversionAngle = new HYTextBox();
            this.tabPage2 = new TabPage();
            this.grpRoundElbow = new HYGroupBoxBlackSide();
            this.grpShrimpElbowRound = new HYGroupBoxBlackSide();
            this.lblShrimpRadius = new Label();
            this.txtShrimpRadius = new HYTextBox();
            this.grpArcElbowRound = new HYGroupBoxBlackSide();
            this.lblArcRoundRadius = new Label();
            this.txtArcRoundRadius = new HYTextBox();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpRectElbow.SuspendLayout();
            this.grpArcElbow.SuspendLayout();
            this.grpSilencingElbow.SuspendLayout();
            this.grpDiversionElbow.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpRoundElbow.SuspendLayout();
            this.grpShrimpElbowRound.SuspendLayout();
            this.grpArcElbowRound.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnArcElbow
            // 
            this.btnArcElbow.BackColor = Color.White;
            this.btnArcElbow.FlatStyle = FlatStyle.Flat;
            this.btnArcElbow.Image = (Image)resources.GetObject("btnArcElbow.Image");
            this.btnArcElbow.ImageAlign = ContentAlignment.TopCenter;
            this.btnArcElbow.Location = new Point(21, 17);
            this.btnArcElbow.Name = "btnArcElbow";
            this.btnArcElbow.Size = new Size(100, 120);
            this.btnArcElbow.TabIndex = 2;
            this.btnArcElbow.Tag = "ArcElbow";
            this.btnArcElbow.Text = "Arc Elbow";
            this.btnArcElbow.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnArcElbow, "Double-click to confirm");
            this.btnArcElbow.UseVisualStyleBackColor = false;
            this.btnArcElbow.Click += new EventHandler(this.PicBoxClick);
            this.btnArcElbow.MouseDown += new MouseEventHandler(this.MyForm_MouseDoubleClick);
            // 
            // btnSilencingElbow
            // 
            this.btnSilencingElbow.BackColor = Color.White;
            this.btnSilencingElbow.FlatStyle = FlatStyle.Flat;
            this.btnSilencingElbow.Image = (Image)resources.GetObject("btnSilencingElbow.Image");
            this.btnSilencingElbow.ImageAlign = ContentAlignment.TopCenter;
            this.btnSilencingElbow.Location = new Point(21, 17);
            this.btnSilencingElbow.Name = "btnSilencingElbow";
            this.btnSilencingElbow.Size = new Size(100, 120);
            this.btnSilencingElbow.TabIndex = 1;
            this.btnSilencingElbow.Tag = "SilencingElbow";
            this.btnSilencingElbow.Text = "Silencing Elbow";
            this.btnSilencingElbow.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnSilencingElbow, "Double-click to confirm");
            this.btnSilencingElbow.UseVisualStyleBackColor = false;
            this.btnSilencingElbow.Click += new EventHandler(this.PicBoxClick);
            this.btnSilencingElbow.MouseDown += new MouseEventHandler(this.MyForm_MouseDoubleClick);
            // 
            // btnDiversionElbow
            // 
            this.btnDiversionElbow.BackColor = Color.White;
            this.btnDiversionElbow.FlatStyle = FlatStyle.Flat;
            this.btnDiversionElbow.Image = (Image)resources.GetObject("btnDiversionElbow.Image");
            this.btnDiversionElbow.ImageAlign = ContentAlignment.TopCenter;
            this.btnDiversionElbow.Location = new Point(21, 17);
            this.btnDiversionElbow.Name = "btnDiversionElbow";
            this.btnDiversionElbow.Size = new Size(100, 120);
            this.btnDiversionElbow.TabIndex = 0;
            this.btnDiversionElbow.Tag = "DiversionElbow";
            this.btnDiversionElbow.Text = "Diversion Elbow";
            this.btnDiversionElbow.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnDiversionElbow, "Double-click to confirm");
            this.btnDiversionElbow.UseVisualStyleBackColor = false;
            this.btnDiversionElbow.Click += new EventHandler(this.PicBoxClick);
            this.btnDiversionElbow.MouseDown += new MouseEventHandler(this.MyForm_MouseDoubleClick);
            // 
            // btnShrimpElbowRound
            // 
            this.btnShrimpElbowRound.BackColor = Color.White;
            this.btnShrimpElbowRound.FlatStyle = FlatStyle.Flat;
            this.btnShrimpElbowRound.Image = (Image)resources.GetObject("btnShrimpElbowRound.Image");
            this.btnShrimpElbowRound.ImageAlign = ContentAlignment.TopCenter;
            this.btnShrimpElbowRound.Location = new Point(21, 17);
            this.btnShrimpElbowRound.Name = "btnShrimpElbowRound";
            this.btnShrimpElbowRound.Size = new Size(100, 120);
            this.btnShrimpElbowRound.TabIndex = 1;
            this.btnShrimpElbowRound.Tag = "ShrimpElbowRound";
            this.btnShrimpElbowRound.Text = "Shrimp Elbow";
            this.btnShrimpElbowRound.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnShrimpElbowRound, "Double-click to confirm");
            this.btnShrimpElbowRound.UseVisualStyleBackColor = false;
            this.btnShrimpElbowRound.Click += new EventHandler(this.PicBoxClick);
            this.btnShrimpElbowRound.MouseDown += new MouseEventHandler(this.MyForm_MouseDoubleClick);
            // 
            // btnArcElbowRound
            // 
            this.btnArcElbowRound.BackColor = Color.White;
            this.btnArcElbowRound.FlatStyle = FlatStyle.Flat;
            this.btnArcElbowRound.Image = (Image)resources.GetObject("btnArcElbowRound.Image");
            this.btnArcElbowRound.ImageAlign = ContentAlignment.TopCenter;
            this.btnArcElbowRound.Location = new Point(21, 17);
            this.btnArcElbowRound.Name = "btnArcElbowRound";
            this.btnArcElbowRound.Size = new Size(100, 120);
            this.btnArcElbowRound.TabIndex = 0;
            this.btnArcElbowRound.Tag = "ArcElbowRound";
            this.btnArcElbowRound.Text = "Round Arc Elbow";
            this.btnArcElbowRound.TextAlign = ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.btnArcElbowRound, "Double-click to confirm");
            this.btnArcElbowRound.UseVisualStyleBackColor = false;
            this.btnArcElbowRound.Click += new EventHandler(this.PicBoxClick);
            this.btnArcElbowRound.MouseDown += new MouseEventHandler(this.MyForm_MouseDoubleClick);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new Point(7, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(471, 215);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new EventHandler(this.TabControl_SelectedIndexChanged);
            this.tabControl.Selected += new TabControlEventHandler(this.TabControl_Selected);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpRectElbow);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(463, 189);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Rectangular Duct";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpRectElbow
            // 
            this.grpRectElbow.Controls.Add(this.grpArcElbow);
            this.grpRectElbow.Controls.Add(this.grpSilencingElbow);
            this.grpRectElbow.Controls.Add(this.grpDiversionElbow);
            this.grpRectElbow.Location = new Point(4, -4);
            this.grpRectElbow.Name = "grpRectElbow";
            this.grpRectElbow.Size = new Size(453, 187);
            this.grpRectElbow.TabIndex = 0;
            this.grpRectElbow.TabStop = false;
            // 
            // grpArcElbow
            // 
            this.grpArcElbow.Controls.Add(this.btnArcElbow);
            this.grpArcElbow.Controls.Add(this.lblArcRadius);
            this.grpArcElbow.Controls.Add(this.txtArcRadius);
            this.grpArcElbow.Location = new Point(300, 10);
            this.grpArcElbow.Name = "grpArcElbow";
            this.grpArcElbow.Size = new Size(141, 172);
            this.grpArcElbow.TabIndex = 11;
            this.grpArcElbow.TabStop = false;
            this.grpArcElbow.Text = "Arc Elbow";
            // 
            // lblArcRadius
            // 
            this.lblArcRadius.AutoSize = true;
            this.lblArcRadius.Location = new Point(22, 147);
            this.lblArcRadius.Name = "lblArcRadius";
            this.lblArcRadius.Size = new Size(35, 12);
            this.lblArcRadius.TabIndex = 3;
            this.lblArcRadius.Text = "Radius:";
            // 
            // txtArcRadius
            // 
            this.txtArcRadius.DecimalPlaces = 1;
            this.txtArcRadius.Efficacious = 1;
            this.txtArcRadius.ImeMode = ImeMode.Disable;
            this.txtArcRadius.IsEmpty = true;
            this.txtArcRadius.IsInputMinus = false;
            this.txtArcRadius.IsInputPlus = false;
            this.txtArcRadius.IsInt = NumberType.Decimal;
            this.txtArcRadius.IsNumber = InputSelection.Number;
            this.txtArcRadius.IsPositive = SymbolSelect.Positive;
            this.txtArcRadius.IsRecord = false;
            this.txtArcRadius.IsRemoveZero = true;
            this.txtArcRadius.Location = new Point(70, 143);
            this.txtArcRadius.MostValue = new MostValue(0D, 0D);
            this.txtArcRadius.Name = "txtArcRadius";
            this.txtArcRadius.Prefix = "";
            this.txtArcRadius.Size = new Size(52, 21);
            this.txtArcRadius.TabIndex = 5;
            this.txtArcRadius.TextChanged += new EventHandler(this.TextBox_TextChanged);
            // 
            // grpSilencingElbow
            // 
            this.grpSilencingElbow.Controls.Add(this.btnSilencingElbow);
            this.grpSilencingElbow.Controls.Add(this.lblSilencingAngle);
            this.grpSilencingElbow.Controls.Add(this.txtSilencingAngle);
            this.grpSilencingElbow.Location = new Point(153, 10);
            this.grpSilencingElbow.Name = "grpSilencingElbow";
            this.grpSilencingElbow.Size = new Size(141, 172);
            this.grpSilencingElbow.TabIndex = 10;
            this.grpSilencingElbow.TabStop = false;
            this.grpSilencingElbow.Text = "Silencing Elbow";
            // 
            // lblSilencingAngle
            // 
            this.lblSilencingAngle.AutoSize = true;
            this.lblSilencingAngle.Location = new Point(6, 146);
            this.lblSilencingAngle.Name = "lblSilencingAngle";
            this.lblSilencingAngle.Size = new Size(65, 12);
            this.lblSilencingAngle.TabIndex = 3;
            this.lblSilencingAngle.Text = "Angle:";
            // 
            // txtSilencingAngle
            // 
            this.txtSilencingAngle.DecimalPlaces = -1;
            this.txtSilencingAngle.Efficacious = -1;
            this.txtSilencingAngle.ImeMode = ImeMode.Disable;
            this.txtSilencingAngle.IsEmpty = true;
            this.txtSilencingAngle.IsInputMinus = false;
            this.txtSilencingAngle.IsInputPlus = false;
            this.txtSilencingAngle.IsInt = NumberType.Integer;
            this.txtSilencingAngle.IsNumber = InputSelection.Number;
            this.txtSilencingAngle.IsPositive = SymbolSelect.Positive;
            this.txtSilencingAngle.IsRecord = false;
            this.txtSilencingAngle.IsRemoveZero = true;
            this.txtSilencingAngle.Location = new Point(77, 143);
            this.txtSilencingAngle.MostValue = new MostValue(0D, 0D);
            this.txtSilencingAngle.Name = "txtSilencingAngle";
            this.txtSilencingAngle.Prefix = "";
            this.txtSilencingAngle.Size = new Size(52, 21);
            this.txtSilencingAngle.TabIndex = 5;
            this.txtSilencingAngle.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.txtSilencingAngle.KeyPress += new KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // grpDiversionElbow
            // 
            this.grpDiversionElbow.Controls.Add(this.btnDiversionElbow);
            this.grpDiversionElbow.Controls.Add(this.lblDiversionAngle);
            this.grpDiversionElbow.Controls.Add(this.txtDiversionAngle);
            this.grpDiversionElbow.Location = new Point(6, 10);
            this.grpDiversionElbow.Name = "grpDiversionElbow";
            this.grpDiversionElbow.Size = new Size(141, 172);
            this.grpDiversionElbow.TabIndex = 7;
            this.grpDiversionElbow.TabStop = false;
            this.grpDiversionElbow.Text = "Diversion Elbow";
            // 
            // lblDiversionAngle
            // 
            this.lblDiversionAngle.AutoSize = true;
            this.lblDiversionAngle.Location = new Point(6, 146);
            this.lblDiversionAngle.Name = "lblDiversionAngle";
            this.lblDiversionAngle.Size = new Size(65, 12);
            this.lblDiversionAngle.TabIndex = 3;
            this.lblDiversionAngle.Text = "Angle:";
            // 
            // txtDiversionAngle
            // 
            this.txtDiversionAngle.DecimalPlaces = -1;
            this.txtDiversionAngle.Efficacious = -1;
            this.txtDiversionAngle.ImeMode = ImeMode.Disable;
            this.txtDiversionAngle.IsEmpty = true;
            this.txtDiversionAngle.IsInputMinus = false;
            this.txtDiversionAngle.IsInputPlus = false;
            this.txtDiversionAngle.IsInt = NumberType.Integer;
            this.txtDiversionAngle.IsNumber = InputSelection.Number;
            this.txtDiversionAngle.IsPositive = SymbolSelect.Positive;
            this.txtDiversionAngle.IsRecord = false;
            this.txtDiversionAngle.IsRemoveZero = true;
            this.txtDiversionAngle.Location = new Point(77, 143);
            this.txtDiversionAngle.MostValue = new MostValue(0D, 0D);
            this.txtDiversionAngle.Name = "txtDiversionAngle";
            this.txtDiversionAngle.Prefix = "";
            this.txtDiversionAngle.Size = new Size(52, 21);
            this.txtDiversionAngle.TabIndex = 5;
            this.txtDiversionAngle.TextChanged += new EventHandler(this.TextBox_TextChanged);
            this.txtDiversionAngle.KeyPress += new KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.grpRoundElbow);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(463, 189);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Round Duct";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // grpRoundElbow
            // 
            this.grpRoundElbow.Controls.Add(this.grpShrimpElbowRound);
            this.grpRoundElbow.Controls.Add(this.grpArcElbowRound);
            this.grpRoundElbow.Location = new Point(4, -4);
            this.grpRoundElbow.Name = "grpRoundElbow";
            this.grpRoundElbow.Size = new Size(453, 187);
            this.grpRoundElbow.TabIndex = 1;
            this.grpRoundElbow.TabStop = false;
            // 
            // grpShrimpElbowRound
            // 
            this.grpShrimpElbowRound.Controls.Add(this.btnShrimpElbowRound);
            this.grpShrimpElbowRound.Controls.Add(this.lblShrimpRadius);
            this.grpShrimpElbowRound.Controls.Add(this.txtShrimpRadius);
            this.grpShrimpElbowRound.Location = new Point(153, 10);
            this.grpShrimpElbowRound.Name = "grpShrimpElbowRound";
            this.grpShrimpElbowRound.Size = new Size(141, 172);
            this.grpShrimpElbowRound.TabIndex = 10;
            this.grpShrimpElbowRound.TabStop = false;
            this.grpShrimpElbowRound.Text = "Shrimp Elbow";
            // 
            // lblShrimpRadius
            // 
            this.lblShrimpRadius.AutoSize = true;
            this.lblShrimpRadius.Location = new Point(22, 147);
            this.lblShrimpRadius.Name = "lblShrimpRadius";
            this.lblShrimpRadius.Size = new Size(35, 12);
            this.lblShrimpRadius.TabIndex = 3;
            this.lblShrimpRadius.Text = "Radius:";
            // 
            // txtShrimpRadius
            // 
            this.txtShrimpRadius.DecimalPlaces = 1;
            this.txtShrimpRadius.Efficacious = -1;
            this.txtShrimpRadius.ImeMode = ImeMode.Disable;
            this.txtShrimpRadius.IsEmpty = true;
            this.txtShrimpRadius.IsInputMinus = false;
            this.txtShrimpRadius.IsInputPlus = false;
            this.txtShrimpRadius.IsInt = NumberType.Decimal;
            this.txtShrimpRadius.IsNumber = InputSelection.Number;
            this.txtShrimpRadius.IsPositive = SymbolSelect.Positive;
            this.txtShrimpRadius.IsRecord = false;
            this.txtShrimpRadius.IsRemoveZero = true;
            this.txtShrimpRadius.Location = new Point(70, 143);
            this.txtShrimpRadius.MostValue = new MostValue(0D, 0D);
            this.txtShrimpRadius.Name = "txtShrimpRadius";
            this.txtShrimpRadius.Prefix = "";
            this.txtShrimpRadius.Size = new Size(52, 21);
            this.txtShrimpRadius.TabIndex = 5;
            this.txtShrimpRadius.TextChanged += new EventHandler(this.TextBox_TextChanged);
            // 
            // grpArcElbowRound
            // 
            this.grpArcElbowRound.Controls.Add(this.btnArcElbowRound);
            this.grpArcElbowRound.Controls.Add(this.lblArcRoundRadius);
            this.grpArcElbowRound.Controls.Add(this.txtArcRoundRadius);
            this.grpArcElbowRound.Location = new Point(6, 10);
            this.grpArcElbowRound.Name = "grpArcElbowRound";
            this.grpArcElbowRound.Size = new Size(141, 172);
            this.grpArcElbowRound.TabIndex = 8;
            this.grpArcElbowRound.TabStop = false;
            this.grpArcElbowRound.Text = "Round Arc Elbow";
            // 
            // lblArcRoundRadius
            // 
            this.lblArcRoundRadius.AutoSize = true;
            this.lblArcRoundRadius.Location = new Point(22, 147);
            this.lblArcRoundRadius.Name = "lblArcRoundRadius";
            this.lblArcRoundRadius.Size = new Size(35, 12);
            this.lblArcRoundRadius.TabIndex = 3;
            this.lblArcRoundRadius.Text = "Radius:";
            // 
            // txtArcRoundRadius
            // 
            this.txtArcRoundRadius.DecimalPlaces = 1;
            this.txtArcRoundRadius.Efficacious = -1;
            this.txtArcRoundRadius.ImeMode = ImeMode.Disable;
            this.txtArcRoundRadius.IsEmpty = true;
            this.txtArcRoundRadius.IsInputMinus = false;
            this.txtArcRoundRadius.IsInputPlus = false;
            this.txtArcRoundRadius.IsInt = NumberType.Decimal;
            this.txtArcRoundRadius.IsNumber = InputSelection.Number;
            this.txtArcRoundRadius.IsPositive = SymbolSelect.Positive;
            this.txtArcRoundRadius.IsRecord = false;
            this.txtArcRoundRadius.IsRemoveZero = true;
            this.txtArcRoundRadius.Location = new Point(70, 143);
            this.txtArcRoundRadius.MostValue = new MostValue(0D, 0D);
            this.txtArcRoundRadius.Name = "txtArcRoundRadius";
            this.txtArcRoundRadius.Prefix = "";
            this.txtArcRoundRadius.Size = new Size(52, 21);
            this.txtArcRoundRadius.TabIndex = 5;
            this.txtArcRoundRadius.TextChanged += new EventHandler(this.TextBox_TextChanged);
            // 
            // SelectElbowFittingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(481, 221);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectElbowFittingForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Elbow Fitting Settings";
            this.FormClosing += new FormClosingEventHandler(this.MyForm_FormClosing);
            this.Load += new EventHandler(this.MyForm_Load);
            this.KeyDown += new KeyEventHandler(this.MyForm_KeyDown);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpRectElbow.ResumeLayout(false);
            this.grpArcElbow.ResumeLayout(false);
            this.grpArcElbow.PerformLayout();
            this.grpSilencingElbow.ResumeLayout(false);
            this.grpSilencingElbow.PerformLayout();
            this.grpDiversionElbow.ResumeLayout(false);
            this.grpDiversionElbow.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.grpRoundElbow.ResumeLayout(false);
            this.grpShrimpElbowRound.ResumeLayout(false);
            this.grpShrimpElbowRound.PerformLayout();
            this.grpArcElbowRound.ResumeLayout(false);
            this.grpArcElbowRound.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
