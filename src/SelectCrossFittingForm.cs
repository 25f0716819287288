/*
 * Runs a dialog where the user picks a cross-fitting connection style for rectangular ducts
 * (tabPage1) or round ducts (tabPage2) and enters its sizes. The choice is exposed to the caller
 * through the public ductConn and listConnParam. Load reads the last shape, each tab's style and
 * the stored sizes from HVACUserSetting. Shape clicks, tab switches and text edits then keep
 * ductConn and listConnParam matched to the shown tab through ConnectDuctManage. FormClosing
 * writes both styles and the active tab back, and cancels the close when a required box is empty.
 * Each tab's style lives in its own field, so switching tabs keeps the other tab's choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HYRevitCode.FormUtility;
using WelviVio.LIB;
using WelviVio.LIB.HYControls;
using WelviVio.DataModel;
using WelviVio.Controls;

namespace WelviVio.HVAC
{
	public class SelectCrossFittingForm : Form
	{
		private IContainer components;

		private Button btnShape_RL2;

		private Button btnShape_LL2;

		private Button btnShape_RR2;

		private ToolTip toolTip1;

		private TabControl tabControl1;

		private TabPage tabPage1;

		private TabPage tabPage2;

		private Button btnShape_RR;

		private Button btnShape_LL;

		private Button btnShape_LR2;

		private Button btnESC;

		private HYGroupBoxBlackSide grbRectangular;

		private HYGroupBoxBlackSide grbRound;

		private HYGroupBoxBlackSide grbShape2Round;

		private Label lblDuctR1W;

		private HYTextBox txtDuctR1W;

		private HYGroupBoxBlackSide grbShape0Round;

		private HYTextBox txtDuctR3R3R2;

		private Label lblDuctR3R3R2;

		private HYTextBox txtDuctR3R2R1;

		private Label lblDuctR3R2R1;

		private HYTextBox txtDuctR3R1R1;

		private Label lblDuctR3R1R1;

		private HYGroupBoxBlackSide grbRoundWidth;

		private HYTextBox txtDuctOutRWH;

		private Label lblDuctOutRWH;

		private HYTextBox txtDuctOutLWH;

		private Label lblDuctR2W;

		private HYTextBox txtDuctR2W;

		private Label lblDuctOutLWH;

		private HYGroupBoxBlackSide grbShape2;

		private HYTextBox txtSlantingR2W;

		private Label lblSlantingR2W;

		private HYTextBox txtSlantingOutL;

		private Label lblSlantingOutL;

		private HYTextBox txtSlantingOutR;

		private Label lblSlantingR1;

		private HYTextBox txtSlantingR1;

		private Label lblSlantingOutR;

		private HYGroupBoxBlackSide grbRoundAngleRound;

		private HYTextBox txtRoundAngleR1W;

		private Label lblRoundAngleR1W;

		private HYTextBox txtRoundAngleR3;

		private Label lblRoundAngleR3;

		private HYTextBox txtDuctOutRR;

		private Label lblDuctOutLR;

		private HYTextBox txtDuctOutLR;

		private Label lblDuctOutRR;

		private HYGroupBoxBlackSide grbIntubationRound;

		private HYTextBox txtIntubationR2W;

		private Label lblIntubationR2W;

		private HYTextBox txtDuctOutL;

		private Label lblDuctOutL;

		private HYTextBox txtDuctOutR;

		private Label lblDuctR2R1;

		private HYTextBox txtDuctR2R1;

		private Label lblDuctOutR;

		/// <summary>
		/// Style the caller reads once the dialog closes. It follows whichever tab is shown and
		/// stays NonConnect until Load, a click or a tab switch sets it.
		/// </summary>
		public ConnectDuctStyle ductConn;

		/// <summary>
		/// Values gathered by GetGroupboxTextBoxList for the current button. It is rebuilt on every
		/// text change, shape click and tab switch.
		/// </summary>
		public List<string> listConnParam;

		/// <summary>
		/// Maps between the shape buttons, their styles and the text boxes of a group.
		/// btnShape_Click replaces it with a new instance on each click.
		/// </summary>
		private ConnectDuctManage connectManage;

		private ConnectDuctStyle roundCrossStyle;

		private ConnectDuctStyle rectCrossStyle;

		/// <summary>
		/// Shape read from settings in Load. 0 opens the round tab and 1 the rectangular tab. Any
		/// other value selects neither, and Load then passes a null group.
		/// </summary>
		private int nShape;

		/// <summary>
		/// pointSelect picks the "_Point" picture set, from the folder "Img" under filePath.
		/// Image.FromFile throws if a file is missing, which
		/// stops the form from being built. InitializeComponent must run first, or the buttons are
		/// still null.
		/// </summary>
		public SelectCrossFittingForm(bool pointSelect, string filePath)
		{
			ductConn = ConnectDuctStyle.NonConnect;
			listConnParam = new List<string>();
			connectManage = new ConnectDuctManage();
			roundCrossStyle = ConnectDuctStyle.NonConnect;
			rectCrossStyle = ConnectDuctStyle.NonConnect;
			nShape = -1;
			InitializeComponent();
			new HYProcessTools().ShowInTaskbarChange(this);
			// The separator is appended here, so filePath is expected without one. For example,
			// "Base" becomes "Base\\Img\\RR2.gif".
			filePath += "\\";
			if (pointSelect)
			{
				// These file images replace the embedded pictures that InitializeComponent
				// assigned.
				btnShape_RR2.Image = Image.FromFile(filePath + "Img\\RR2_Point.gif");
				btnShape_LL2.Image = Image.FromFile(filePath + "Img\\LL2_Point.gif");
				btnShape_RL2.Image = Image.FromFile(filePath + "Img\\RL2_Point.gif");
				btnShape_LR2.Image = Image.FromFile(filePath + "Img\\LR2_Point.gif");
				btnShape_LL.Image = Image.FromFile(filePath + "Img\\LL_Point.gif");
				btnShape_RR.Image = Image.FromFile(filePath + "Img\\RR_Point.gif");
			}
			else
			{
				btnShape_RR2.Image = Image.FromFile(filePath + "Img\\RR2.gif");
				btnShape_LL2.Image = Image.FromFile(filePath + "Img\\LL2.gif");
				btnShape_RL2.Image = Image.FromFile(filePath + "Img\\RL2.gif");
				btnShape_LR2.Image = Image.FromFile(filePath + "Img\\LR2.gif");
				btnShape_LL.Image = Image.FromFile(filePath + "Img\\LL.gif");
				btnShape_RR.Image = Image.FromFile(filePath + "Img\\RR.gif");
			}
			Icon = WelviVio.LIB.Resource.WelviVioIcon;
		}

		private void SelectCrossFittingForm_Load(object sender, EventArgs e)
		{
			HVACUserSetting setting = new HVACUserSetting();
			nShape = Convert.ToInt32(setting.GetDuctShapeStyle());
			// roundCrossStyle always belongs to tabPage2 (grbRound) and
			// rectCrossStyle to tabPage1 (grbRectangular). Each tab keeps its own choice while
			// the user switches between them.
			roundCrossStyle = connectManage.GetDuctConnStyle(setting.GetDuctConnRoundCrossStyle());
			rectCrossStyle = connectManage.GetDuctConnStyle(setting.GetDuctConnCrossStyle());
			GroupBox groupBox = null;
			// SelectTab raises SelectedIndexChanged only when the index actually changes. Choosing
			// tabPage2 therefore resizes the form, but tabPage1, already index 0, keeps the
			// designer size.
			if (nShape == 0)
			{
				tabControl1.SelectTab("tabPage2");
				ductConn = roundCrossStyle;
				groupBox = grbRound;
			}
			if (nShape == 1)
			{
				tabControl1.SelectTab("tabPage1");
				ductConn = rectCrossStyle;
				groupBox = grbRectangular;
			}
			Button btn = connectManage.GetButtonByConnStyle2(ductConn, groupBox);
			// SetTextBoxEnabled runs even when btn is null. Only the highlight step is skipped for
			// a null btn.
			connectManage.SetTextBoxEnabled(groupBox, btn);
			if (btn != null)
			{
				connectManage.SelectButton(btn);
			}
			// Sizes are loaded last. Each assignment raises TextChanged, and label_TextChanged
			// then rebuilds listConnParam with the tab and ductConn already chosen above.
			LoadDisplayedParameters();
		}

		/// <summary>
		/// Fills the size boxes from five stored arrays. Any entry that is null or empty falls back
		/// to a default: "1000" for txtDuctR1W and "500" for every other box. Indexes are fixed, so
		/// the arrays must hold at least 1, 3, 3, 4 and 4 entries in call order, or an
		/// IndexOutOfRangeException ends Load.
		/// </summary>
		private void LoadDisplayedParameters()
		{
			HVACUserSetting setting = new HVACUserSetting();
			string[] fittingText = setting.GetRoundAngleCrossFittingText();
			// Example: a stored "" gives "1000", and a stored "800" gives "800".
			if (fittingText[0] == null || fittingText[0] == "")
			{
				txtDuctR1W.Text = "1000";
			}
			else
			{
				txtDuctR1W.Text = fittingText[0];
			}
			fittingText = setting.GetRightAngleCrossFittingText();
			if (fittingText[0] == null || fittingText[0] == "")
			{
				txtDuctR2W.Text = "500";
			}
			else
			{
				txtDuctR2W.Text = fittingText[0];
			}
			if (fittingText[1] == null || fittingText[1] == "")
			{
				txtDuctOutLWH.Text = "500";
			}
			else
			{
				txtDuctOutLWH.Text = fittingText[1];
			}
			if (fittingText[2] == null || fittingText[2] == "")
			{
				txtDuctOutRWH.Text = "500";
			}
			else
			{
				txtDuctOutRWH.Text = fittingText[2];
			}
			fittingText = setting.GetIntubationCrossFittingText();
			if (fittingText[0] == null || fittingText[0] == "")
			{
				txtDuctR3R1R1.Text = "500";
			}
			else
			{
				txtDuctR3R1R1.Text = fittingText[0];
			}
			if (fittingText[1] == null || fittingText[1] == "")
			{
				txtDuctR3R2R1.Text = "500";
			}
			else
			{
				txtDuctR3R2R1.Text = fittingText[1];
			}
			if (fittingText[2] == null || fittingText[2] == "")
			{
				txtDuctR3R3R2.Text = "500";
			}
			else
			{
				txtDuctR3R3R2.Text = fittingText[2];
			}
			// Index order differs per set. This one maps 0→OutLR, 1→OutRR, 2→R3, 3→R1W, while the
			// intubation set below maps 0→R2R1, 1→OutR, 2→OutL, 3→R2W.
			fittingText = setting.GetRoundAngleCorssRoundFittingText();
			if (fittingText[0] == null || fittingText[0] == "")
			{
				txtDuctOutLR.Text = "500";
			}
			else
			{
				txtDuctOutLR.Text = fittingText[0];
			}
			if (fittingText[1] == null || fittingText[1] == "")
			{
				txtDuctOutRR.Text = "500";
			}
			else
			{
				txtDuctOutRR.Text = fittingText[1];
			}
			if (fittingText[2] == null || fittingText[2] == "")
			{
				txtRoundAngleR3.Text = "500";
			}
			else
			{
				txtRoundAngleR3.Text = fittingText[2];
			}
			if (fittingText[3] == null || fittingText[3] == "")
			{
				txtRoundAngleR1W.Text = "500";
			}
			else
			{
				txtRoundAngleR1W.Text = fittingText[3];
			}
			fittingText = setting.GetIntubationCrossRoundFittingText();
			if (fittingText[0] == null || fittingText[0] == "")
			{
				txtDuctR2R1.Text = "500";
			}
			else
			{
				txtDuctR2R1.Text = fittingText[0];
			}
			if (fittingText[1] == null || fittingText[1] == "")
			{
				txtDuctOutR.Text = "500";
			}
			else
			{
				txtDuctOutR.Text = fittingText[1];
			}
			if (fittingText[2] == null || fittingText[2] == "")
			{
				txtDuctOutL.Text = "500";
			}
			else
			{
				txtDuctOutL.Text = fittingText[2];
			}
			if (fittingText[3] == null || fittingText[3] == "")
			{
				txtIntubationR2W.Text = "500";
			}
			else
			{
				txtIntubationR2W.Text = fittingText[3];
			}
			fittingText = setting.GetSlantingCrossRoundFittingText();
			if (fittingText[0] == null || fittingText[0] == "")
			{
				txtSlantingR1.Text = "500";
			}
			else
			{
				txtSlantingR1.Text = fittingText[0];
			}
			if (fittingText[1] == null || fittingText[1] == "")
			{
				txtSlantingOutR.Text = "500";
			}
			else
			{
				txtSlantingOutR.Text = fittingText[1];
			}
			if (fittingText[2] == null || fittingText[2] == "")
			{
				txtSlantingOutL.Text = "500";
			}
			else
			{
				txtSlantingOutL.Text = fittingText[2];
			}
			if (fittingText[3] == null || fittingText[3] == "")
			{
				txtSlantingR2W.Text = "500";
			}
			else
			{
				txtSlantingR2W.Text = fittingText[3];
			}
		}

		/// <summary>
		/// Saves both tabs' styles and the active tab on every close, including a close that the
		/// checks below then cancel. tabPage1 is stored as "1" and tabPage2 as "0", as Load reads them.
		/// </summary>
		private void SelectCrossFittingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			HVACUserSetting setting = new HVACUserSetting();
			setting.WriteDuctConnCrossStyle(rectCrossStyle.ToString());
			setting.WriteDuctConnRoundCrossStyle(roundCrossStyle.ToString());
			GroupBox groupBox = null;
			if (tabControl1.SelectedTab.Name == "tabPage1")
			{
				setting.WriteDuctShapeStyle("1");
				groupBox = grbRectangular;
			}
			if (tabControl1.SelectedTab.Name == "tabPage2")
			{
				setting.WriteDuctShapeStyle("0");
				groupBox = grbRound;
			}
			// Only the shown tab's group is checked against the current ductConn.
			Button button = connectManage.GetButtonByConnStyle2(ductConn, groupBox);
			TextBox emptyTextBox = connectManage.GetTextNullTextBox(groupBox, button);
			if (emptyTextBox != null)
			{
				HYMessageBox.Show("带*的参数不能为空！");
				emptyTextBox.Focus();
				// Cancelling keeps the dialog open with focus on the empty box. The settings
				// written above stay written.
				e.Cancel = true;
			}
			else if (button == btnShape_RR2 && txtDuctR1W.Text == "0")
			{
				// Only the exact text "0" is rejected here, and only when btnShape_RR2 is the
				// chosen shape.
				HYMessageBox.Show("大风管的管径必须为正数，请修改。");
				txtDuctR1W.Focus();
				txtDuctR1W.SelectAll();
				e.Cancel = true;
			}
		}

		private void btnShape_Click(object sender, EventArgs e)
		{
			// Shared by all six shape buttons.
			Button button = sender as Button;
			if (button == null)
			{
				return;
			}
			connectManage = new ConnectDuctManage();
			// Only the shown tab's style field changes, so the other tab's choice survives until
			// close.
			if (tabControl1.SelectedTab.Name == "tabPage1")
			{
				connectManage.ChangeButtnBackColor2(grbRectangular, button);
				rectCrossStyle = connectManage.GetConnectStyle(button);
				ductConn = rectCrossStyle;
				listConnParam = connectManage.GetGroupboxTextBoxList(grbRectangular, button);
				connectManage.SetTextBoxEnabled(grbRectangular, button);
			}
			if (tabControl1.SelectedTab.Name == "tabPage2")
			{
				connectManage.ChangeButtnBackColor2(grbRound, button);
				roundCrossStyle = connectManage.GetConnectStyle(button);
				ductConn = roundCrossStyle;
				listConnParam = connectManage.GetGroupboxTextBoxList(grbRound, button);
				connectManage.SetTextBoxEnabled(grbRound, button);
			}
		}

		private void pictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			// On a double click, the first press has already raised Click and selected the shape.
			// The second press closes with that choice, still passing FormClosing's checks.
			if (e.Clicks == 2)
			{
				Close();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape is caught here before the focused control sees it, so Close runs from any
			// text box. Returning true marks the key as consumed.
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void SelectCrossFittingForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		private void btnESC_Click(object sender, EventArgs e)
		{
			// btnESC is hidden but serves as the form's CancelButton.
			Close();
		}

		/// <summary>
		/// Restores the highlight and the enabled boxes for the tab being shown from that tab's own
		/// style field. It leaves ductConn unchanged.
		/// </summary>
		private void tabControl1_Selected(object sender, TabControlEventArgs e)
		{
			Button button = null;
			if (e.TabPage.Name == "tabPage2")
			{
				button = connectManage.GetButtonByConnStyle2(roundCrossStyle, grbRound);
				connectManage.SetTextBoxEnabled(grbRound, button);
			}
			if (e.TabPage.Name == "tabPage1")
			{
				button = connectManage.GetButtonByConnStyle2(rectCrossStyle, grbRectangular);
				connectManage.SetTextBoxEnabled(grbRectangular, button);
			}
			if (button != null)
			{
				connectManage.SelectButton(button);
			}
		}

		/// <summary>
		/// The tabs differ in height: tabPage2's groups are 256 high and tabPage1's are 225. The
		/// tab control and the form are resized to fit. SelectedIndexChanged does not fire for the
		/// designer's initial index 0, so the form starts at tabPage1's size. ductConn and
		/// listConnParam take the shown tab's style and sizes.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			Button button = null;
			TabControl tabControl = sender as TabControl;
			double fxDpi = 1;
			double fyDpi = 1;
			// Sizes scale by DPI. At 1.25, the round tab gets 584×375 (583.75 rounds to 584) and
			// the form gets 616×434 (616.25 → 616, 433.75 → 434).
			WinDPIManager.GetWinFormXYDpi(ref fxDpi, ref fyDpi);
			if (tabControl.SelectedTab.Name == "tabPage2")
			{
				button = connectManage.GetButtonByConnStyle2(roundCrossStyle, grbRound);
				tabControl.Size = new Size(Convert.ToInt32(467 * fxDpi), Convert.ToInt32(300 * fyDpi));
				Size = new Size(Convert.ToInt32(493 * fxDpi), Convert.ToInt32(347 * fyDpi));
				connectManage.SetTextBoxEnabled(grbRound, button);
				ductConn = roundCrossStyle;
			}
			if (tabControl.SelectedTab.Name == "tabPage1")
			{
				button = connectManage.GetButtonByConnStyle2(rectCrossStyle, grbRectangular);
				tabControl.Size = new Size(Convert.ToInt32(467 * fxDpi), Convert.ToInt32(267 * fyDpi));
				Size = new Size(Convert.ToInt32(493 * fxDpi), Convert.ToInt32(312 * fyDpi));
				connectManage.SetTextBoxEnabled(grbRectangular, button);
				ductConn = rectCrossStyle;
			}
			if (button != null)
			{
				connectManage.SelectButton(button);
			}
			// Called last so listConnParam is rebuilt from the new tab's group after ductConn has
			// switched.
			label_TextChanged(sender, e);
		}

		/// <summary>
		/// Lets through only digits and backspace. It is wired to every size box except txtDuctR1W,
		/// which accepts one decimal place.
		/// </summary>
		private void txt_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Example: '5' passes, while '.', '-' and the control character sent by Ctrl+V are
			// blocked.
			if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Despite the name, this handles TextChanged for every size box. It rebuilds listConnParam
		/// from the shown tab's group and the button matching ductConn.
		/// </summary>
		private void label_TextChanged(object sender, EventArgs e)
		{
			GroupBox groupBox = null;
			if (tabControl1.SelectedTab.Name == "tabPage1")
			{
				groupBox = grbRectangular;
			}
			if (tabControl1.SelectedTab.Name == "tabPage2")
			{
				groupBox = grbRound;
			}
			// groupBox stays null if neither tab name matches.
			Button button = connectManage.GetButtonByConnStyle2(ductConn, groupBox);
			listConnParam = connectManage.GetGroupboxTextBoxList(groupBox, button);
		}

		protected override void Dispose(bool disposing)
		{
			// components owns toolTip1, so disposing it releases the tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two tabs. Each holds an outer group with three sub-groups, and each sub-group has
		/// one shape button, its size boxes and labels. The buttons carry style Tags and share
		/// btnShape_Click, and every box feeds label_TextChanged. SelectedIndex is set before
		/// SelectedIndexChanged is attached, so no resize runs here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SelectCrossFittingForm));
			toolTip1 = new ToolTip(components);
			tabControl1 = new TabControl();
			tabPage1 = new TabPage();
			tabPage2 = new TabPage();
			btnESC = new Button();
			grbRectangular = new HYGroupBoxBlackSide();
			grbShape0Round = new HYGroupBoxBlackSide();
			txtDuctR3R3R2 = new HYTextBox();
			lblDuctR3R3R2 = new Label();
			txtDuctR3R2R1 = new HYTextBox();
			btnShape_RL2 = new Button();
			lblDuctR3R2R1 = new Label();
			txtDuctR3R1R1 = new HYTextBox();
			lblDuctR3R1R1 = new Label();
			grbRoundWidth = new HYGroupBoxBlackSide();
			txtDuctOutRWH = new HYTextBox();
			lblDuctOutRWH = new Label();
			txtDuctOutLWH = new HYTextBox();
			lblDuctR2W = new Label();
			btnShape_LL2 = new Button();
			txtDuctR2W = new HYTextBox();
			lblDuctOutLWH = new Label();
			grbShape2Round = new HYGroupBoxBlackSide();
			lblDuctR1W = new Label();
			txtDuctR1W = new HYTextBox();
			btnShape_RR2 = new Button();
			grbRound = new HYGroupBoxBlackSide();
			grbShape2 = new HYGroupBoxBlackSide();
			btnShape_RR = new Button();
			txtSlantingR2W = new HYTextBox();
			lblSlantingR2W = new Label();
			txtSlantingOutL = new HYTextBox();
			lblSlantingOutL = new Label();
			txtSlantingOutR = new HYTextBox();
			lblSlantingR1 = new Label();
			txtSlantingR1 = new HYTextBox();
			lblSlantingOutR = new Label();
			grbRoundAngleRound = new HYGroupBoxBlackSide();
			txtRoundAngleR1W = new HYTextBox();
			lblRoundAngleR1W = new Label();
			btnShape_LR2 = new Button();
			txtRoundAngleR3 = new HYTextBox();
			lblRoundAngleR3 = new Label();
			txtDuctOutRR = new HYTextBox();
			lblDuctOutLR = new Label();
			txtDuctOutLR = new HYTextBox();
			lblDuctOutRR = new Label();
			grbIntubationRound = new HYGroupBoxBlackSide();
			txtIntubationR2W = new HYTextBox();
			btnShape_LL = new Button();
			lblIntubationR2W = new Label();
			txtDuctOutL = new HYTextBox();
			lblDuctOutL = new Label();
			txtDuctOutR = new HYTextBox();
			lblDuctR2R1 = new Label();
			txtDuctR2R1 = new HYTextBox();
			lblDuctOutR = new Label();
			tabControl1.SuspendLayout();
			tabPage1.SuspendLayout();
			tabPage2.SuspendLayout();
			grbRectangular.SuspendLayout();
			grbShape0Round.SuspendLayout();
			grbRoundWidth.SuspendLayout();
			grbShape2Round.SuspendLayout();
			grbRound.SuspendLayout();
			grbShape2.SuspendLayout();
			grbRoundAngleRound.SuspendLayout();
			grbIntubationRound.SuspendLayout();
			SuspendLayout();
			tabControl1.Controls.Add(tabPage1);
			tabControl1.Controls.Add(tabPage2);
			tabControl1.Location = new Point(7, 6);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(467, 267);
			tabControl1.TabIndex = 2;
			tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
			tabControl1.Selected += new TabControlEventHandler(tabControl1_Selected);
			tabPage1.Controls.Add(grbRectangular);
			tabPage1.Location = new Point(4, 22);
			tabPage1.Name = "tabPage1";
			tabPage1.Padding = new Padding(3);
			tabPage1.Size = new Size(459, 241);
			tabPage1.TabIndex = 0;
			tabPage1.Text = "斜插连接";
			tabPage1.UseVisualStyleBackColor = true;
			tabPage2.Controls.Add(grbRound);
			tabPage2.Location = new Point(4, 22);
			tabPage2.Name = "tabPage2";
			tabPage2.Padding = new Padding(3);
			tabPage2.Size = new Size(459, 274);
			tabPage2.TabIndex = 1;
			tabPage2.Text = "四通大管";
			tabPage2.UseVisualStyleBackColor = true;
			btnESC.DialogResult = DialogResult.Cancel;
			btnESC.Location = new Point(101, 12);
			btnESC.Name = "btnESC";
			btnESC.Size = new Size(75, 23);
			btnESC.TabIndex = 2;
			btnESC.Text = "取消";
			btnESC.UseVisualStyleBackColor = true;
			btnESC.Visible = false;
			btnESC.Click += new EventHandler(btnESC_Click);
			grbRectangular.Controls.Add(grbShape0Round);
			grbRectangular.Controls.Add(grbRoundWidth);
			grbRectangular.Controls.Add(grbShape2Round);
			grbRectangular.Location = new Point(2, -3);
			grbRectangular.Name = "grbRectangular";
			grbRectangular.Size = new Size(449, 239);
			grbRectangular.TabIndex = 1;
			grbRectangular.TabStop = false;
			grbShape0Round.Controls.Add(txtDuctR3R3R2);
			grbShape0Round.Controls.Add(lblDuctR3R3R2);
			grbShape0Round.Controls.Add(txtDuctR3R2R1);
			grbShape0Round.Controls.Add(btnShape_RL2);
			grbShape0Round.Controls.Add(lblDuctR3R2R1);
			grbShape0Round.Controls.Add(txtDuctR3R1R1);
			grbShape0Round.Controls.Add(lblDuctR3R1R1);
			grbShape0Round.Location = new Point(300, 10);
			grbShape0Round.Name = "grbShape0Round";
			grbShape0Round.Size = new Size(141, 225);
			grbShape0Round.TabIndex = 11;
			grbShape0Round.TabStop = false;
			grbShape0Round.Text = "斜插连接";
			txtDuctR3R3R2.DecimalPlaces = -1;
			txtDuctR3R3R2.Efficacious = -1;
			txtDuctR3R3R2.ImeMode = ImeMode.Disable;
			txtDuctR3R3R2.IsEmpty = true;
			txtDuctR3R3R2.IsInputMinus = false;
			txtDuctR3R3R2.IsInputPlus = false;
			txtDuctR3R3R2.IsInt = NumberType.整数;
			txtDuctR3R3R2.IsNumber = InputSelection.限制输入;
			txtDuctR3R3R2.IsPositive = SymbolSelect.强制为正;
			txtDuctR3R3R2.IsRecord = false;
			txtDuctR3R3R2.IsRemoveZero = true;
			txtDuctR3R3R2.Location = new Point(77, 199);
			txtDuctR3R3R2.Name = "txtDuctR3R3R2";
			txtDuctR3R3R2.Prefix = "";
			txtDuctR3R3R2.Size = new Size(52, 21);
			txtDuctR3R3R2.TabIndex = 8;
			txtDuctR3R3R2.TextChanged += new EventHandler(label_TextChanged);
			txtDuctR3R3R2.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctR3R3R2.AutoSize = true;
			lblDuctR3R3R2.Location = new Point(6, 202);
			lblDuctR3R3R2.Name = "lblDuctR3R3R2";
			lblDuctR3R3R2.Size = new Size(65, 12);
			lblDuctR3R3R2.TabIndex = 7;
			lblDuctR3R3R2.Text = "风管R3R3 R2";
			txtDuctR3R2R1.DecimalPlaces = -1;
			txtDuctR3R2R1.Efficacious = -1;
			txtDuctR3R2R1.ImeMode = ImeMode.Disable;
			txtDuctR3R2R1.IsEmpty = true;
			txtDuctR3R2R1.IsInputMinus = false;
			txtDuctR3R2R1.IsInputPlus = false;
			txtDuctR3R2R1.IsInt = NumberType.整数;
			txtDuctR3R2R1.IsNumber = InputSelection.限制输入;
			txtDuctR3R2R1.IsPositive = SymbolSelect.强制为正;
			txtDuctR3R2R1.IsRecord = false;
			txtDuctR3R2R1.IsRemoveZero = true;
			txtDuctR3R2R1.Location = new Point(77, 171);
			txtDuctR3R2R1.Name = "txtDuctR3R2R1";
			txtDuctR3R2R1.Prefix = "";
			txtDuctR3R2R1.Size = new Size(52, 21);
			txtDuctR3R2R1.TabIndex = 6;
			txtDuctR3R2R1.TextChanged += new EventHandler(label_TextChanged);
			txtDuctR3R2R1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			btnShape_RL2.BackColor = Color.White;
			btnShape_RL2.FlatStyle = FlatStyle.Flat;
			btnShape_RL2.Image = (Image)componentResourceManager.GetObject("btnShape_RL2.Image");
			btnShape_RL2.ImageAlign = ContentAlignment.TopCenter;
			btnShape_RL2.Location = new Point(16, 17);
			btnShape_RL2.Name = "btnShape_RL2";
			btnShape_RL2.Size = new Size(110, 120);
			btnShape_RL2.TabIndex = 2;
			btnShape_RL2.Tag = "RRCurve";
			btnShape_RL2.Text = "斜插连接";
			btnShape_RL2.TextAlign = ContentAlignment.BottomCenter;
			toolTip1.SetToolTip(btnShape_RL2, "连接方式为三个风口'套筒'");
			btnShape_RL2.UseVisualStyleBackColor = false;
			btnShape_RL2.Click += new EventHandler(btnShape_Click);
			btnShape_RL2.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
			lblDuctR3R2R1.AutoSize = true;
			lblDuctR3R2R1.Location = new Point(6, 146);
			lblDuctR3R2R1.Name = "lblDuctR3R2R1";
			lblDuctR3R2R1.Size = new Size(65, 12);
			lblDuctR3R2R1.TabIndex = 3;
			lblDuctR3R2R1.Text = "风管R3R2 R1";
			txtDuctR3R1R1.DecimalPlaces = -1;
			txtDuctR3R1R1.Efficacious = -1;
			txtDuctR3R1R1.ImeMode = ImeMode.Disable;
			txtDuctR3R1R1.IsEmpty = true;
			txtDuctR3R1R1.IsInputMinus = false;
			txtDuctR3R1R1.IsInputPlus = false;
			txtDuctR3R1R1.IsInt = NumberType.整数;
			txtDuctR3R1R1.IsNumber = InputSelection.限制输入;
			txtDuctR3R1R1.IsPositive = SymbolSelect.强制为正;
			txtDuctR3R1R1.IsRecord = false;
			txtDuctR3R1R1.IsRemoveZero = true;
			txtDuctR3R1R1.Location = new Point(77, 143);
			txtDuctR3R1R1.Name = "txtDuctR3R1R1";
			txtDuctR3R1R1.Prefix = "";
			txtDuctR3R1R1.Size = new Size(52, 21);
			txtDuctR3R1R1.TabIndex = 5;
			txtDuctR3R1R1.TextChanged += new EventHandler(label_TextChanged);
			txtDuctR3R1R1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctR3R1R1.AutoSize = true;
			lblDuctR3R1R1.Location = new Point(6, 174);
			lblDuctR3R1R1.Name = "lblDuctR3R1R1";
			lblDuctR3R1R1.Size = new Size(65, 12);
			lblDuctR3R1R1.TabIndex = 4;
			lblDuctR3R1R1.Text = "风管R3R1 R1";
			grbRoundWidth.Controls.Add(txtDuctOutRWH);
			grbRoundWidth.Controls.Add(lblDuctOutRWH);
			grbRoundWidth.Controls.Add(txtDuctOutLWH);
			grbRoundWidth.Controls.Add(lblDuctR2W);
			grbRoundWidth.Controls.Add(btnShape_LL2);
			grbRoundWidth.Controls.Add(txtDuctR2W);
			grbRoundWidth.Controls.Add(lblDuctOutLWH);
			grbRoundWidth.Location = new Point(153, 10);
			grbRoundWidth.Name = "grbRoundWidth";
			grbRoundWidth.Size = new Size(141, 225);
			grbRoundWidth.TabIndex = 10;
			grbRoundWidth.TabStop = false;
			grbRoundWidth.Text = "顶部中心对齐";
			txtDuctOutRWH.DecimalPlaces = -1;
			txtDuctOutRWH.Efficacious = -1;
			txtDuctOutRWH.ImeMode = ImeMode.Disable;
			txtDuctOutRWH.IsEmpty = true;
			txtDuctOutRWH.IsInputMinus = false;
			txtDuctOutRWH.IsInputPlus = false;
			txtDuctOutRWH.IsInt = NumberType.整数;
			txtDuctOutRWH.IsNumber = InputSelection.限制输入;
			txtDuctOutRWH.IsPositive = SymbolSelect.强制为正;
			txtDuctOutRWH.IsRecord = false;
			txtDuctOutRWH.IsRemoveZero = true;
			txtDuctOutRWH.Location = new Point(77, 199);
			txtDuctOutRWH.Name = "txtDuctOutRWH";
			txtDuctOutRWH.Prefix = "";
			txtDuctOutRWH.Size = new Size(52, 21);
			txtDuctOutRWH.TabIndex = 8;
			txtDuctOutRWH.TextChanged += new EventHandler(label_TextChanged);
			txtDuctOutRWH.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctOutRWH.AutoSize = true;
			lblDuctOutRWH.Location = new Point(6, 202);
			lblDuctOutRWH.Name = "lblDuctOutRWH";
			lblDuctOutRWH.Size = new Size(65, 12);
			lblDuctOutRWH.TabIndex = 7;
			lblDuctOutRWH.Text = "风管R3R3 R2";
			txtDuctOutLWH.DecimalPlaces = -1;
			txtDuctOutLWH.Efficacious = -1;
			txtDuctOutLWH.ImeMode = ImeMode.Disable;
			txtDuctOutLWH.IsEmpty = true;
			txtDuctOutLWH.IsInputMinus = false;
			txtDuctOutLWH.IsInputPlus = false;
			txtDuctOutLWH.IsInt = NumberType.整数;
			txtDuctOutLWH.IsNumber = InputSelection.限制输入;
			txtDuctOutLWH.IsPositive = SymbolSelect.强制为正;
			txtDuctOutLWH.IsRecord = false;
			txtDuctOutLWH.IsRemoveZero = true;
			txtDuctOutLWH.Location = new Point(77, 171);
			txtDuctOutLWH.Name = "txtDuctOutLWH";
			txtDuctOutLWH.Prefix = "";
			txtDuctOutLWH.Size = new Size(52, 21);
			txtDuctOutLWH.TabIndex = 6;
			txtDuctOutLWH.TextChanged += new EventHandler(label_TextChanged);
			txtDuctOutLWH.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctR2W.AutoSize = true;
			lblDuctR2W.Location = new Point(6, 146);
			lblDuctR2W.Name = "lblDuctR2W";
			lblDuctR2W.Size = new Size(65, 12);
			lblDuctR2W.TabIndex = 3;
			lblDuctR2W.Text = "风管R3R2 R1";
			btnShape_LL2.BackColor = Color.White;
			btnShape_LL2.FlatStyle = FlatStyle.Flat;
			btnShape_LL2.Image = (Image)componentResourceManager.GetObject("btnShape_LL2.Image");
			btnShape_LL2.ImageAlign = ContentAlignment.TopCenter;
			btnShape_LL2.Location = new Point(16, 17);
			btnShape_LL2.Name = "btnShape_LL2";
			btnShape_LL2.Size = new Size(110, 120);
			btnShape_LL2.TabIndex = 1;
			btnShape_LL2.Tag = "AngleCrossMainTake";
			btnShape_LL2.Text = "顶部中心对齐";
			btnShape_LL2.TextAlign = ContentAlignment.BottomCenter;
			toolTip1.SetToolTip(btnShape_LL2, "连接方式为三个风口'套筒'");
			btnShape_LL2.UseVisualStyleBackColor = false;
			btnShape_LL2.Click += new EventHandler(btnShape_Click);
			btnShape_LL2.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
			txtDuctR2W.DecimalPlaces = -1;
			txtDuctR2W.Efficacious = -1;
			txtDuctR2W.ImeMode = ImeMode.Disable;
			txtDuctR2W.IsEmpty = true;
			txtDuctR2W.IsInputMinus = false;
			txtDuctR2W.IsInputPlus = false;
			txtDuctR2W.IsInt = NumberType.整数;
			txtDuctR2W.IsNumber = InputSelection.限制输入;
			txtDuctR2W.IsPositive = SymbolSelect.强制为正;
			txtDuctR2W.IsRecord = false;
			txtDuctR2W.IsRemoveZero = true;
			txtDuctR2W.Location = new Point(77, 143);
			txtDuctR2W.Name = "txtDuctR2W";
			txtDuctR2W.Prefix = "";
			txtDuctR2W.Size = new Size(52, 21);
			txtDuctR2W.TabIndex = 5;
			txtDuctR2W.TextChanged += new EventHandler(label_TextChanged);
			txtDuctR2W.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctOutLWH.AutoSize = true;
			lblDuctOutLWH.Location = new Point(6, 174);
			lblDuctOutLWH.Name = "lblDuctOutLWH";
			lblDuctOutLWH.Size = new Size(65, 12);
			lblDuctOutLWH.TabIndex = 4;
			lblDuctOutLWH.Text = "风管R3R1 R1";
			grbShape2Round.Controls.Add(lblDuctR1W);
			grbShape2Round.Controls.Add(txtDuctR1W);
			grbShape2Round.Controls.Add(btnShape_RR2);
			grbShape2Round.Location = new Point(6, 10);
			grbShape2Round.Name = "grbShape2Round";
			grbShape2Round.Size = new Size(141, 225);
			grbShape2Round.TabIndex = 9;
			grbShape2Round.TabStop = false;
			grbShape2Round.Text = "斜插连接";
			lblDuctR1W.AutoSize = true;
			lblDuctR1W.Location = new Point(22, 147);
			lblDuctR1W.Name = "lblDuctR1W";
			lblDuctR1W.Size = new Size(35, 12);
			lblDuctR1W.TabIndex = 3;
			lblDuctR1W.Text = "大风管宽度";
			txtDuctR1W.DecimalPlaces = 1;
			txtDuctR1W.Efficacious = -1;
			txtDuctR1W.ImeMode = ImeMode.Disable;
			txtDuctR1W.IsEmpty = true;
			txtDuctR1W.IsInputMinus = false;
			txtDuctR1W.IsInputPlus = false;
			txtDuctR1W.IsInt = NumberType.正实数;
			txtDuctR1W.IsNumber = InputSelection.限制输入;
			txtDuctR1W.IsPositive = SymbolSelect.强制为正;
			txtDuctR1W.IsRecord = false;
			txtDuctR1W.IsRemoveZero = true;
			txtDuctR1W.Location = new Point(75, 143);
			txtDuctR1W.Name = "txtDuctR1W";
			txtDuctR1W.Prefix = "";
			txtDuctR1W.Size = new Size(52, 21);
			txtDuctR1W.TabIndex = 5;
			txtDuctR1W.TextChanged += new EventHandler(label_TextChanged);
			btnShape_RR2.BackColor = Color.White;
			btnShape_RR2.FlatStyle = FlatStyle.Flat;
			btnShape_RR2.Image = (Image)componentResourceManager.GetObject("btnShape_RR2.Image");
			btnShape_RR2.ImageAlign = ContentAlignment.TopCenter;
			btnShape_RR2.Location = new Point(16, 17);
			btnShape_RR2.Name = "btnShape_RR2";
			btnShape_RR2.Size = new Size(110, 120);
			btnShape_RR2.TabIndex = 0;
			btnShape_RR2.Tag = "LLCurve";
			btnShape_RR2.Text = "斜插连接";
			btnShape_RR2.TextAlign = ContentAlignment.BottomCenter;
			toolTip1.SetToolTip(btnShape_RR2, "连接方式为三个风口'套筒'");
			btnShape_RR2.UseVisualStyleBackColor = false;
			btnShape_RR2.Click += new EventHandler(btnShape_Click);
			btnShape_RR2.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
			grbRound.Controls.Add(grbShape2);
			grbRound.Controls.Add(grbRoundAngleRound);
			grbRound.Controls.Add(grbIntubationRound);
			grbRound.Location = new Point(2, -3);
			grbRound.Name = "grbRound";
			grbRound.Size = new Size(449, 272);
			grbRound.TabIndex = 2;
			grbRound.TabStop = false;
			grbShape2.Controls.Add(btnShape_RR);
			grbShape2.Controls.Add(txtSlantingR2W);
			grbShape2.Controls.Add(lblSlantingR2W);
			grbShape2.Controls.Add(txtSlantingOutL);
			grbShape2.Controls.Add(lblSlantingOutL);
			grbShape2.Controls.Add(txtSlantingOutR);
			grbShape2.Controls.Add(lblSlantingR1);
			grbShape2.Controls.Add(txtSlantingR1);
			grbShape2.Controls.Add(lblSlantingOutR);
			grbShape2.Location = new Point(300, 10);
			grbShape2.Name = "grbShape2";
			grbShape2.Size = new Size(141, 256);
			grbShape2.TabIndex = 13;
			grbShape2.TabStop = false;
			grbShape2.Text = "斜插连接";
			btnShape_RR.BackColor = Color.White;
			btnShape_RR.FlatStyle = FlatStyle.Flat;
			btnShape_RR.Image = (Image)componentResourceManager.GetObject("btnShape_RR.Image");
			btnShape_RR.ImageAlign = ContentAlignment.TopCenter;
			btnShape_RR.Location = new Point(16, 17);
			btnShape_RR.Name = "btnShape_RR";
			btnShape_RR.Size = new Size(110, 120);
			btnShape_RR.TabIndex = 2;
			btnShape_RR.Tag = "RRCurve";
			btnShape_RR.Text = "斜插连接";
			btnShape_RR.TextAlign = ContentAlignment.BottomCenter;
			toolTip1.SetToolTip(btnShape_RR, "连接方式为三个风口'套筒'");
			btnShape_RR.UseVisualStyleBackColor = false;
			btnShape_RR.Click += new EventHandler(btnShape_Click);
			btnShape_RR.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
			txtSlantingR2W.DecimalPlaces = -1;
			txtSlantingR2W.Efficacious = -1;
			txtSlantingR2W.ImeMode = ImeMode.Disable;
			txtSlantingR2W.IsEmpty = true;
			txtSlantingR2W.IsInputMinus = false;
			txtSlantingR2W.IsInputPlus = false;
			txtSlantingR2W.IsInt = NumberType.整数;
			txtSlantingR2W.IsNumber = InputSelection.限制输入;
			txtSlantingR2W.IsPositive = SymbolSelect.强制为正;
			txtSlantingR2W.IsRecord = false;
			txtSlantingR2W.IsRemoveZero = true;
			txtSlantingR2W.Location = new Point(77, 227);
			txtSlantingR2W.Name = "txtSlantingR2W";
			txtSlantingR2W.Prefix = "";
			txtSlantingR2W.Size = new Size(52, 21);
			txtSlantingR2W.TabIndex = 10;
			txtSlantingR2W.TextChanged += new EventHandler(label_TextChanged);
			txtSlantingR2W.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblSlantingR2W.AutoSize = true;
			lblSlantingR2W.Location = new Point(6, 230);
			lblSlantingR2W.Name = "lblSlantingR2W";
			lblSlantingR2W.Size = new Size(65, 12);
			lblSlantingR2W.TabIndex = 9;
			lblSlantingR2W.Text = "小风管宽度";
			txtSlantingOutL.DecimalPlaces = -1;
			txtSlantingOutL.Efficacious = -1;
			txtSlantingOutL.ImeMode = ImeMode.Disable;
			txtSlantingOutL.IsEmpty = true;
			txtSlantingOutL.IsInputMinus = false;
			txtSlantingOutL.IsInputPlus = false;
			txtSlantingOutL.IsInt = NumberType.整数;
			txtSlantingOutL.IsNumber = InputSelection.限制输入;
			txtSlantingOutL.IsPositive = SymbolSelect.强制为正;
			txtSlantingOutL.IsRecord = false;
			txtSlantingOutL.IsRemoveZero = true;
			txtSlantingOutL.Location = new Point(77, 199);
			txtSlantingOutL.Name = "txtSlantingOutL";
			txtSlantingOutL.Prefix = "";
			txtSlantingOutL.Size = new Size(52, 21);
			txtSlantingOutL.TabIndex = 8;
			txtSlantingOutL.TextChanged += new EventHandler(label_TextChanged);
			txtSlantingOutL.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblSlantingOutL.AutoSize = true;
			lblSlantingOutL.Location = new Point(6, 202);
			lblSlantingOutL.Name = "lblSlantingOutL";
			lblSlantingOutL.Size = new Size(65, 12);
			lblSlantingOutL.TabIndex = 7;
			lblSlantingOutL.Text = "风管R3R3 R2";
			txtSlantingOutR.DecimalPlaces = -1;
			txtSlantingOutR.Efficacious = -1;
			txtSlantingOutR.ImeMode = ImeMode.Disable;
			txtSlantingOutR.IsEmpty = true;
			txtSlantingOutR.IsInputMinus = false;
			txtSlantingOutR.IsInputPlus = false;
			txtSlantingOutR.IsInt = NumberType.整数;
			txtSlantingOutR.IsNumber = InputSelection.限制输入;
			txtSlantingOutR.IsPositive = SymbolSelect.强制为正;
			txtSlantingOutR.IsRecord = false;
			txtSlantingOutR.IsRemoveZero = true;
			txtSlantingOutR.Location = new Point(77, 171);
			txtSlantingOutR.Name = "txtSlantingOutR";
			txtSlantingOutR.Prefix = "";
			txtSlantingOutR.Size = new Size(52, 21);
			txtSlantingOutR.TabIndex = 6;
			txtSlantingOutR.TextChanged += new EventHandler(label_TextChanged);
			txtSlantingOutR.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblSlantingR1.AutoSize = true;
			lblSlantingR1.Location = new Point(6, 146);
			lblSlantingR1.Name = "lblSlantingR1";
			lblSlantingR1.Size = new Size(65, 12);
			lblSlantingR1.TabIndex = 3;
			lblSlantingR1.Text = "风管R3R2 R1";
			txtSlantingR1.DecimalPlaces = -1;
			txtSlantingR1.Efficacious = -1;
			txtSlantingR1.ImeMode = ImeMode.Disable;
			txtSlantingR1.IsEmpty = true;
			txtSlantingR1.IsInputMinus = false;
			txtSlantingR1.IsInputPlus = false;
			txtSlantingR1.IsInt = NumberType.整数;
			txtSlantingR1.IsNumber = InputSelection.限制输入;
			txtSlantingR1.IsPositive = SymbolSelect.强制为正;
			txtSlantingR1.IsRecord = false;
			txtSlantingR1.IsRemoveZero = true;
			txtSlantingR1.Location = new Point(77, 143);
			txtSlantingR1.Name = "txtSlantingR1";
			txtSlantingR1.Prefix = "";
			txtSlantingR1.Size = new Size(52, 21);
			txtSlantingR1.TabIndex = 5;
			txtSlantingR1.TextChanged += new EventHandler(label_TextChanged);
			txtSlantingR1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblSlantingOutR.AutoSize = true;
			lblSlantingOutR.Location = new Point(6, 174);
			lblSlantingOutR.Name = "lblSlantingOutR";
			lblSlantingOutR.Size = new Size(65, 12);
			lblSlantingOutR.TabIndex = 4;
			lblSlantingOutR.Text = "风管R3R1 R1";
			grbRoundAngleRound.Controls.Add(txtRoundAngleR1W);
			grbRoundAngleRound.Controls.Add(lblRoundAngleR1W);
			grbRoundAngleRound.Controls.Add(btnShape_LR2);
			grbRoundAngleRound.Controls.Add(txtRoundAngleR3);
			grbRoundAngleRound.Controls.Add(lblRoundAngleR3);
			grbRoundAngleRound.Controls.Add(txtDuctOutRR);
			grbRoundAngleRound.Controls.Add(lblDuctOutLR);
			grbRoundAngleRound.Controls.Add(txtDuctOutLR);
			grbRoundAngleRound.Controls.Add(lblDuctOutRR);
			grbRoundAngleRound.Location = new Point(6, 10);
			grbRoundAngleRound.Name = "grbRoundAngleRound";
			grbRoundAngleRound.Size = new Size(141, 256);
			grbRoundAngleRound.TabIndex = 11;
			grbRoundAngleRound.TabStop = false;
			grbRoundAngleRound.Text = "顶部中心对齐";
			txtRoundAngleR1W.DecimalPlaces = -1;
			txtRoundAngleR1W.Efficacious = -1;
			txtRoundAngleR1W.ImeMode = ImeMode.Disable;
			txtRoundAngleR1W.IsEmpty = true;
			txtRoundAngleR1W.IsInputMinus = false;
			txtRoundAngleR1W.IsInputPlus = false;
			txtRoundAngleR1W.IsInt = NumberType.整数;
			txtRoundAngleR1W.IsNumber = InputSelection.限制输入;
			txtRoundAngleR1W.IsPositive = SymbolSelect.强制为正;
			txtRoundAngleR1W.IsRecord = false;
			txtRoundAngleR1W.IsRemoveZero = true;
			txtRoundAngleR1W.Location = new Point(77, 227);
			txtRoundAngleR1W.Name = "txtRoundAngleR1W";
			txtRoundAngleR1W.Prefix = "";
			txtRoundAngleR1W.Size = new Size(52, 21);
			txtRoundAngleR1W.TabIndex = 10;
			txtRoundAngleR1W.TextChanged += new EventHandler(label_TextChanged);
			txtRoundAngleR1W.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblRoundAngleR1W.AutoSize = true;
			lblRoundAngleR1W.Location = new Point(6, 230);
			lblRoundAngleR1W.Name = "lblRoundAngleR1W";
			lblRoundAngleR1W.Size = new Size(65, 12);
			lblRoundAngleR1W.TabIndex = 9;
			lblRoundAngleR1W.Text = "小风管宽度";
			btnShape_LR2.BackColor = Color.White;
			btnShape_LR2.FlatStyle = FlatStyle.Flat;
			btnShape_LR2.Image = (Image)componentResourceManager.GetObject("btnShape_LR2.Image");
			btnShape_LR2.ImageAlign = ContentAlignment.TopCenter;
			btnShape_LR2.Location = new Point(16, 17);
			btnShape_LR2.Name = "btnShape_LR2";
			btnShape_LR2.Size = new Size(110, 120);
			btnShape_LR2.TabIndex = 0;
			btnShape_LR2.Tag = "RoundAngleCrossRound";
			btnShape_LR2.Text = "顶部中心对齐";
			btnShape_LR2.TextAlign = ContentAlignment.BottomCenter;
			toolTip1.SetToolTip(btnShape_LR2, "连接方式为三个风口'套筒'");
			btnShape_LR2.UseVisualStyleBackColor = false;
			btnShape_LR2.Click += new EventHandler(btnShape_Click);
			btnShape_LR2.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
			txtRoundAngleR3.DecimalPlaces = -1;
			txtRoundAngleR3.Efficacious = -1;
			txtRoundAngleR3.ImeMode = ImeMode.Disable;
			txtRoundAngleR3.IsEmpty = true;
			txtRoundAngleR3.IsInputMinus = false;
			txtRoundAngleR3.IsInputPlus = false;
			txtRoundAngleR3.IsInt = NumberType.整数;
			txtRoundAngleR3.IsNumber = InputSelection.限制输入;
			txtRoundAngleR3.IsPositive = SymbolSelect.强制为正;
			txtRoundAngleR3.IsRecord = false;
			txtRoundAngleR3.IsRemoveZero = true;
			txtRoundAngleR3.Location = new Point(77, 199);
			txtRoundAngleR3.Name = "txtRoundAngleR3";
			txtRoundAngleR3.Prefix = "";
			txtRoundAngleR3.Size = new Size(52, 21);
			txtRoundAngleR3.TabIndex = 8;
			txtRoundAngleR3.TextChanged += new EventHandler(label_TextChanged);
			txtRoundAngleR3.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblRoundAngleR3.AutoSize = true;
			lblRoundAngleR3.Location = new Point(6, 202);
			lblRoundAngleR3.Name = "lblRoundAngleR3";
			lblRoundAngleR3.Size = new Size(65, 12);
			lblRoundAngleR3.TabIndex = 7;
			lblRoundAngleR3.Text = "风管R3R3 R2";
			txtDuctOutRR.DecimalPlaces = -1;
			txtDuctOutRR.Efficacious = -1;
			txtDuctOutRR.ImeMode = ImeMode.Disable;
			txtDuctOutRR.IsEmpty = true;
			txtDuctOutRR.IsInputMinus = false;
			txtDuctOutRR.IsInputPlus = false;
			txtDuctOutRR.IsInt = NumberType.整数;
			txtDuctOutRR.IsNumber = InputSelection.限制输入;
			txtDuctOutRR.IsPositive = SymbolSelect.强制为正;
			txtDuctOutRR.IsRecord = false;
			txtDuctOutRR.IsRemoveZero = true;
			txtDuctOutRR.Location = new Point(77, 171);
			txtDuctOutRR.Name = "txtDuctOutRR";
			txtDuctOutRR.Prefix = "";
			txtDuctOutRR.Size = new Size(52, 21);
			txtDuctOutRR.TabIndex = 6;
			txtDuctOutRR.TextChanged += new EventHandler(label_TextChanged);
			txtDuctOutRR.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctOutLR.AutoSize = true;
			lblDuctOutLR.Location = new Point(6, 146);
			lblDuctOutLR.Name = "lblDuctOutLR";
			lblDuctOutLR.Size = new Size(65, 12);
			lblDuctOutLR.TabIndex = 3;
			lblDuctOutLR.Text = "风管R3R2 R1";
			txtDuctOutLR.DecimalPlaces = -1;
			txtDuctOutLR.Efficacious = -1;
			txtDuctOutLR.ImeMode = ImeMode.Disable;
			txtDuctOutLR.IsEmpty = true;
			txtDuctOutLR.IsInputMinus = false;
			txtDuctOutLR.IsInputPlus = false;
			txtDuctOutLR.IsInt = NumberType.整数;
			txtDuctOutLR.IsNumber = InputSelection.限制输入;
			txtDuctOutLR.IsPositive = SymbolSelect.强制为正;
			txtDuctOutLR.IsRecord = false;
			txtDuctOutLR.IsRemoveZero = true;
			txtDuctOutLR.Location = new Point(77, 143);
			txtDuctOutLR.Name = "txtDuctOutLR";
			txtDuctOutLR.Prefix = "";
			txtDuctOutLR.Size = new Size(52, 21);
			txtDuctOutLR.TabIndex = 5;
			txtDuctOutLR.TextChanged += new EventHandler(label_TextChanged);
			txtDuctOutLR.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctOutRR.AutoSize = true;
			lblDuctOutRR.Location = new Point(6, 174);
			lblDuctOutRR.Name = "lblDuctOutRR";
			lblDuctOutRR.Size = new Size(65, 12);
			lblDuctOutRR.TabIndex = 4;
			lblDuctOutRR.Text = "风管R3R1 R1";
			grbIntubationRound.Controls.Add(txtIntubationR2W);
			grbIntubationRound.Controls.Add(btnShape_LL);
			grbIntubationRound.Controls.Add(lblIntubationR2W);
			grbIntubationRound.Controls.Add(txtDuctOutL);
			grbIntubationRound.Controls.Add(lblDuctOutL);
			grbIntubationRound.Controls.Add(txtDuctOutR);
			grbIntubationRound.Controls.Add(lblDuctR2R1);
			grbIntubationRound.Controls.Add(txtDuctR2R1);
			grbIntubationRound.Controls.Add(lblDuctOutR);
			grbIntubationRound.Location = new Point(153, 10);
			grbIntubationRound.Name = "grbIntubationRound";
			grbIntubationRound.Size = new Size(141, 256);
			grbIntubationRound.TabIndex = 12;
			grbIntubationRound.TabStop = false;
			grbIntubationRound.Text = "斜插连接";
			txtIntubationR2W.DecimalPlaces = -1;
			txtIntubationR2W.Efficacious = -1;
			txtIntubationR2W.ImeMode = ImeMode.Disable;
			txtIntubationR2W.IsEmpty = true;
			txtIntubationR2W.IsInputMinus = false;
			txtIntubationR2W.IsInputPlus = false;
			txtIntubationR2W.IsInt = NumberType.整数;
			txtIntubationR2W.IsNumber = InputSelection.限制输入;
			txtIntubationR2W.IsPositive = SymbolSelect.强制为正;
			txtIntubationR2W.IsRecord = false;
			txtIntubationR2W.IsRemoveZero = true;
			txtIntubationR2W.Location = new Point(77, 227);
			txtIntubationR2W.Name = "txtIntubationR2W";
			txtIntubationR2W.Prefix = "";
			txtIntubationR2W.Size = new Size(52, 21);
			txtIntubationR2W.TabIndex = 10;
			txtIntubationR2W.TextChanged += new EventHandler(label_TextChanged);
			txtIntubationR2W.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			btnShape_LL.BackColor = Color.White;
			btnShape_LL.FlatStyle = FlatStyle.Flat;
			btnShape_LL.Image = (Image)componentResourceManager.GetObject("btnShape_LL.Image");
			btnShape_LL.ImageAlign = ContentAlignment.TopCenter;
			btnShape_LL.Location = new Point(16, 17);
			btnShape_LL.Name = "btnShape_LL";
			btnShape_LL.Size = new Size(110, 120);
			btnShape_LL.TabIndex = 1;
			btnShape_LL.Tag = "IntubationCrossRound";
			btnShape_LL.Text = "斜插连接";
			btnShape_LL.TextAlign = ContentAlignment.BottomCenter;
			toolTip1.SetToolTip(btnShape_LL, "连接方式为三个风口'套筒'");
			btnShape_LL.UseVisualStyleBackColor = false;
			btnShape_LL.Click += new EventHandler(btnShape_Click);
			btnShape_LL.MouseDown += new MouseEventHandler(pictureBox_MouseDown);
			lblIntubationR2W.AutoSize = true;
			lblIntubationR2W.Location = new Point(6, 230);
			lblIntubationR2W.Name = "lblIntubationR2W";
			lblIntubationR2W.Size = new Size(65, 12);
			lblIntubationR2W.TabIndex = 9;
			lblIntubationR2W.Text = "小风管宽度";
			txtDuctOutL.DecimalPlaces = -1;
			txtDuctOutL.Efficacious = -1;
			txtDuctOutL.ImeMode = ImeMode.Disable;
			txtDuctOutL.IsEmpty = true;
			txtDuctOutL.IsInputMinus = false;
			txtDuctOutL.IsInputPlus = false;
			txtDuctOutL.IsInt = NumberType.整数;
			txtDuctOutL.IsNumber = InputSelection.限制输入;
			txtDuctOutL.IsPositive = SymbolSelect.强制为正;
			txtDuctOutL.IsRecord = false;
			txtDuctOutL.IsRemoveZero = true;
			txtDuctOutL.Location = new Point(77, 199);
			txtDuctOutL.Name = "txtDuctOutL";
			txtDuctOutL.Prefix = "";
			txtDuctOutL.Size = new Size(52, 21);
			txtDuctOutL.TabIndex = 8;
			txtDuctOutL.TextChanged += new EventHandler(label_TextChanged);
			txtDuctOutL.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctOutL.AutoSize = true;
			lblDuctOutL.Location = new Point(6, 202);
			lblDuctOutL.Name = "lblDuctOutL";
			lblDuctOutL.Size = new Size(65, 12);
			lblDuctOutL.TabIndex = 7;
			lblDuctOutL.Text = "风管R3R3 R2";
			txtDuctOutR.DecimalPlaces = -1;
			txtDuctOutR.Efficacious = -1;
			txtDuctOutR.ImeMode = ImeMode.Disable;
			txtDuctOutR.IsEmpty = true;
			txtDuctOutR.IsInputMinus = false;
			txtDuctOutR.IsInputPlus = false;
			txtDuctOutR.IsInt = NumberType.整数;
			txtDuctOutR.IsNumber = InputSelection.限制输入;
			txtDuctOutR.IsPositive = SymbolSelect.强制为正;
			txtDuctOutR.IsRecord = false;
			txtDuctOutR.IsRemoveZero = true;
			txtDuctOutR.Location = new Point(77, 171);
			txtDuctOutR.Name = "txtDuctOutR";
			txtDuctOutR.Prefix = "";
			txtDuctOutR.Size = new Size(52, 21);
			txtDuctOutR.TabIndex = 6;
			txtDuctOutR.TextChanged += new EventHandler(label_TextChanged);
			txtDuctOutR.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctR2R1.AutoSize = true;
			lblDuctR2R1.Location = new Point(6, 146);
			lblDuctR2R1.Name = "lblDuctR2R1";
			lblDuctR2R1.Size = new Size(65, 12);
			lblDuctR2R1.TabIndex = 3;
			lblDuctR2R1.Text = "风管R3R2 R1";
			txtDuctR2R1.DecimalPlaces = -1;
			txtDuctR2R1.Efficacious = -1;
			txtDuctR2R1.ImeMode = ImeMode.Disable;
			txtDuctR2R1.IsEmpty = true;
			txtDuctR2R1.IsInputMinus = false;
			txtDuctR2R1.IsInputPlus = false;
			txtDuctR2R1.IsInt = NumberType.整数;
			txtDuctR2R1.IsNumber = InputSelection.限制输入;
			txtDuctR2R1.IsPositive = SymbolSelect.强制为正;
			txtDuctR2R1.IsRecord = false;
			txtDuctR2R1.IsRemoveZero = true;
			txtDuctR2R1.Location = new Point(77, 143);
			txtDuctR2R1.Name = "txtDuctR2R1";
			txtDuctR2R1.Prefix = "";
			txtDuctR2R1.Size = new Size(52, 21);
			txtDuctR2R1.TabIndex = 5;
			txtDuctR2R1.TextChanged += new EventHandler(label_TextChanged);
			txtDuctR2R1.KeyPress += new KeyPressEventHandler(txt_KeyPress);
			lblDuctOutR.AutoSize = true;
			lblDuctOutR.Location = new Point(6, 174);
			lblDuctOutR.Name = "lblDuctOutR";
			lblDuctOutR.Size = new Size(65, 12);
			lblDuctOutR.TabIndex = 4;
			lblDuctOutR.Text = "风管R3R1 R1";
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnESC;
			ClientSize = new Size(477, 274);
			Controls.Add(tabControl1);
			Controls.Add(btnESC);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SelectCorssFittingForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "连接参数";
			FormClosing += new FormClosingEventHandler(SelectCrossFittingForm_FormClosing);
			Load += new EventHandler(SelectCrossFittingForm_Load);
			KeyDown += new KeyEventHandler(SelectCrossFittingForm_KeyDown);
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			tabPage2.ResumeLayout(false);
			grbRectangular.ResumeLayout(false);
			grbShape0Round.ResumeLayout(false);
			grbShape0Round.PerformLayout();
			grbRoundWidth.ResumeLayout(false);
			grbRoundWidth.PerformLayout();
			grbShape2Round.ResumeLayout(false);
			grbShape2Round.PerformLayout();
			grbRound.ResumeLayout(false);
			grbShape2.ResumeLayout(false);
			grbShape2.PerformLayout();
			grbRoundAngleRound.ResumeLayout(false);
			grbRoundAngleRound.PerformLayout();
			grbIntubationRound.ResumeLayout(false);
			grbIntubationRound.PerformLayout();
			ResumeLayout(false);
		}
	}
}
