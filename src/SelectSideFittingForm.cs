/*
 * Shows a dialog with two group boxes, each holding one button for a lateral fitting connection
 * style, and saves the chosen style when it closes. The constructor keeps the incoming style name.
 * Load turns that name into a ConnectDuctStyle and highlights the matching button, searching one
 * group box and then the other. Each button's click handler whitens the button in the opposite
 * group box, recolours its own group box through ConnectDuctManage and sets ductConn from the
 * clicked button. Closing by double-click, Escape or the close box writes ductConn to user
 * settings with no checks.
 */
namespace WelviVio.HVAC
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using WelviVio.DataModel;
	using WelviVio.LIB;
	using WelviVio.LIB.HYControls;

	public class SelectSideFittingForm : Form
	{
		private string lateralStyleName;

		/// <summary>
		/// Style last chosen. It starts as 天圆地方 until Load or a click replaces it, and it is what
		/// FormClosing saves.
		/// </summary>
		public ConnectDuctStyle ductConn;

		private ConnectDuctManage ductManage;

		private IContainer components;

		private Button statePressureConnectButton;

		private Button staticPressureConnectButton;

		private ToolTip dimensionToolTip;

		private HYGroupBoxBlackSide staticPressureGroupbox;

		private HYGroupBoxBlackSide statePressureGroupbox;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SelectSideFittingForm(string lateralStyle, bool pointSelect, string filePath)
		{
			awt2A9usRyPP2487JD.TKLnU7tJcHNePJUChm.UBA56p3zX88os();
			lateralStyleName = "";
			ductConn = ConnectDuctStyle.天圆地方;
			ductManage = new ConnectDuctManage();
			InitializeComponent();
			new HYProcessTools().ShowInTaskbarChange(this);
			// With pointSelect, both designer images are replaced by files loaded from filePath
			// joined with a name each; an unreadable file makes Image.FromFile throw during
			// construction.
			if (pointSelect)
			{
				statePressureConnectButton.Image = Image.FromFile(string.Concat(filePath, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17818)));
				staticPressureConnectButton.Image = Image.FromFile(string.Concat(filePath, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17844)));
			}
			base.Icon = Resource.WelviVioIcon;
			lateralStyleName = lateralStyle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectSideFittingForm_Load(object sender, EventArgs e)
		{
			Button buttonByConnStyle = null;
			// staticPressureGroupbox is searched first and a hit returns at once, so only that
			// box's button is highlighted if both matched. With no match in either box, nothing is
			// highlighted.
			ductConn = ductManage.GetDuctConnStyle(lateralStyleName);
			buttonByConnStyle = ductManage.GetButtonByConnStyle(ductConn, staticPressureGroupbox);
			if (buttonByConnStyle != null)
			{
				ductManage.SelectButton(buttonByConnStyle);
				return;
			}
			buttonByConnStyle = ductManage.GetButtonByConnStyle(ductConn, statePressureGroupbox);
			if (buttonByConnStyle != null)
			{
				ductManage.SelectButton(buttonByConnStyle);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ConnectSwitchButton_Click(object sender, EventArgs e)
		{
			// Wired to statePressureConnectButton, which sits in staticPressureGroupbox. It
			// whitens the button in the other group box first, so only the newly clicked button
			// stays highlighted across both boxes.
			staticPressureConnectButton.BackColor = Color.White;
			if (!(sender is Button button))
			{
				return;
			}
			if (ductManage != null)
			{
				ductManage = new ConnectDuctManage();
			}
			ductManage.ChangeButtnBackColor(staticPressureGroupbox, button);
			ductConn = ductManage.GetConnectStyle(button);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ConnectSwitchButton_MouseDown(object sender, MouseEventArgs e)
		{
			// A double-click closes the form, and FormClosing then saves the current style.
			if (e.Clicks == 2)
			{
				Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectSideFittingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves whatever ductConn holds at close, as set by Load or by the last click.
			new HVACUserSetting().WriteDuctConnLateralStyle(ductConn.ToString());
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectSideFittingForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape is handled here before the focused button gets it; returning true stops
			// further processing, and the close still saves through FormClosing.
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void StatePressureConnectSwitchButton_Click(object sender, EventArgs e)
		{
			// Wired to staticPressureConnectButton, which sits in statePressureGroupbox. It
			// whitens the button in the opposite group box, then recolours this button's own group
			// box.
			statePressureConnectButton.BackColor = Color.White;
			if (!(sender is Button button))
			{
				return;
			}
			if (ductManage != null)
			{
				ductManage = new ConnectDuctManage();
			}
			ductManage.ChangeButtnBackColor(statePressureGroupbox, button);
			ductConn = ductManage.GetConnectStyle(button);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: staticPressureConnectButton goes into statePressureGroupbox and
		/// statePressureConnectButton into staticPressureGroupbox. Each button's Click goes to the
		/// handler that recolours the group box it sits in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectSideFittingForm));
			dimensionToolTip = new ToolTip(components);
			staticPressureConnectButton = new Button();
			statePressureConnectButton = new Button();
			statePressureGroupbox = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
			staticPressureGroupbox = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
			statePressureGroupbox.SuspendLayout();
			staticPressureGroupbox.SuspendLayout();
			SuspendLayout();
			staticPressureConnectButton.BackColor = Color.White;
			staticPressureConnectButton.FlatStyle = FlatStyle.Flat;
			staticPressureConnectButton.Image = (Image)resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17868));
			staticPressureConnectButton.ImageAlign = ContentAlignment.TopCenter;
			staticPressureConnectButton.Location = new Point(6, 20);
			staticPressureConnectButton.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17902);
			staticPressureConnectButton.Size = new Size(100, 120);
			staticPressureConnectButton.TabIndex = 2;
			staticPressureConnectButton.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(6596);
			staticPressureConnectButton.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17924);
			staticPressureConnectButton.TextAlign = ContentAlignment.BottomCenter;
			dimensionToolTip.SetToolTip(staticPressureConnectButton, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
			staticPressureConnectButton.UseVisualStyleBackColor = false;
			staticPressureConnectButton.Click += StatePressureConnectSwitchButton_Click;
			staticPressureConnectButton.MouseDown += ConnectSwitchButton_MouseDown;
			statePressureConnectButton.BackColor = Color.White;
			statePressureConnectButton.FlatStyle = FlatStyle.Flat;
			statePressureConnectButton.Image = (Image)resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17932));
			statePressureConnectButton.ImageAlign = ContentAlignment.TopCenter;
			statePressureConnectButton.Location = new Point(6, 20);
			statePressureConnectButton.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17962);
			statePressureConnectButton.Size = new Size(100, 120);
			statePressureConnectButton.TabIndex = 2;
			statePressureConnectButton.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17980);
			statePressureConnectButton.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(8538);
			statePressureConnectButton.TextAlign = ContentAlignment.BottomCenter;
			dimensionToolTip.SetToolTip(statePressureConnectButton, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
			statePressureConnectButton.UseVisualStyleBackColor = false;
			statePressureConnectButton.Click += ConnectSwitchButton_Click;
			statePressureConnectButton.MouseDown += ConnectSwitchButton_MouseDown;
			statePressureGroupbox.Controls.Add(staticPressureConnectButton);
			statePressureGroupbox.Location = new Point(126, 7);
			statePressureGroupbox.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(3328);
			statePressureGroupbox.Size = new Size(112, 147);
			statePressureGroupbox.TabIndex = 4;
			statePressureGroupbox.TabStop = false;
			statePressureGroupbox.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17924);
			staticPressureGroupbox.Controls.Add(statePressureConnectButton);
			staticPressureGroupbox.Location = new Point(8, 7);
			staticPressureGroupbox.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(670);
			staticPressureGroupbox.Size = new Size(112, 147);
			staticPressureGroupbox.TabIndex = 3;
			staticPressureGroupbox.TabStop = false;
			staticPressureGroupbox.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(8538);
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(246, 160);
			Controls.Add(statePressureGroupbox);
			Controls.Add(staticPressureGroupbox);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17992);
			base.StartPosition = FormStartPosition.CenterParent;
			Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(8538);
			FormClosing += SelectSideFittingForm_FormClosing;
			Load += SelectSideFittingForm_Load;
			KeyDown += SelectSideFittingForm_KeyDown;
			statePressureGroupbox.ResumeLayout(false);
			staticPressureGroupbox.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
