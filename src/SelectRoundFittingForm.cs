/*
 * Shows a one-button dialog for picking the round fitting connection style and entering a
 * whole-number value, and saves the choice when it closes. The constructor stores the incoming
 * style name. The Load handler turns that name into a ConnectDuctStyle through ConnectDuctManage,
 * highlights the matching button and fills the text box from user settings. Clicking the button or
 * editing the text refreshes ductConn and listConnParam through the same manager. Double-click,
 * Escape and the close box all end in FormClosing, which writes the style to user settings and may
 * then cancel the close if a value fails its check.
 */
namespace WelviVio.HVAC
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using WelviVio.Controls;
	using WelviVio.DataModel;
	using WelviVio.LIB;
	using WelviVio.LIB.HYControls;

	public class SelectRoundFittingForm : Form
	{
		private string roundStyleName;

		/// <summary>
		/// Chosen connection style. It starts as 天圆地方, is set from the incoming name on Load and
		/// from the button on click, and is the value FormClosing saves.
		/// </summary>
		public ConnectDuctStyle ductConn;

		/// <summary>
		/// Text box values for the selected button's group box, rebuilt on each click and on each
		/// edit of rdangleTextBox.
		/// </summary>
		public System.Collections.Generic.List<string> listConnParam;

		private ConnectDuctManage ductManage;

		private IContainer components;

		private Button roundFittingButton;

		private ToolTip dimensionToolTip;

		private HYGroupBoxBlackSide rectRoundGroupbox;

		private Label label11;

		private HYTextBox rdangleTextBox;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SelectRoundFittingForm(string roundStyle, bool pointSelect, string filePath)
		{
			awt2A9usRyPP2487JD.TKLnU7tJcHNePJUChm.UBA56p3zX88os();
			roundStyleName = "";
			ductConn = ConnectDuctStyle.天圆地方;
			listConnParam = new System.Collections.Generic.List<string>();
			ductManage = new ConnectDuctManage();
			InitializeComponent();
			new HYProcessTools().ShowInTaskbarChange(this);
			// With pointSelect, the designer image is replaced by one loaded from filePath joined
			// with a file name; Image.FromFile throws if that file cannot be read, which aborts
			// construction.
			if (pointSelect)
			{
				roundFittingButton.Image = Image.FromFile(string.Concat(filePath, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17698)));
			}
			base.Icon = Resource.WelviVioIcon;
			// Stored after InitializeComponent; the Load handler, which runs later, is what reads
			// it.
			roundStyleName = roundStyle;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectRoundFittingForm_Load(object sender, EventArgs e)
		{
			Button buttonByConnStyle = null;
			// Maps the saved name to a style, then looks in the group box for the button carrying
			// that style. When none matches, no button is highlighted, but the text box is still
			// filled.
			ductConn = ductManage.GetDuctConnStyle(roundStyleName);
			buttonByConnStyle = ductManage.GetButtonByConnStyle(ductConn, rectRoundGroupbox);
			if (buttonByConnStyle != null)
			{
				ductManage.SelectButton(buttonByConnStyle);
			}
			RectRoundParam();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RectRoundParam()
		{
			// Entry 0 is the saved text; null or empty falls back to a built-in default string.
			// Setting Text fires TextChanged, which rebuilds listConnParam.
			string[] circleSquareFittingText = new HVACUserSetting().GetCircleSquareFittingText();
			if (circleSquareFittingText[0] == null || circleSquareFittingText[0] == "")
			{
				rdangleTextBox.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(6892);
			}
			else
			{
				rdangleTextBox.Text = circleSquareFittingText[0];
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ConnectSwitchButton_Click(object sender, EventArgs e)
		{
			if (!(sender is Button button))
			{
				return;
			}
			if (ductManage != null)
			{
				ductManage = new ConnectDuctManage();
			}
			// Recolours the group box's buttons for the clicked one, then reads the clicked
			// button's style and the text box values tied to it.
			ductManage.ChangeButtnBackColor(rectRoundGroupbox, button);
			ductConn = ductManage.GetConnectStyle(button);
			listConnParam = ductManage.GetGroupboxTextBoxList2(rectRoundGroupbox, button);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ConnectSwitchButton_MouseDown(object sender, MouseEventArgs e)
		{
			// A double-click on the fitting button closes the form, which saves the current style
			// through FormClosing.
			if (e.Clicks == 2)
			{
				Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectRoundFittingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The style is written before the checks below, so it is saved even when a check
			// cancels the close and the form stays open.
			new HVACUserSetting().WriteDuctConnRoundStyle(ductConn.ToString());
			GroupBox roundGroupbox = rectRoundGroupbox;
			ductManage.GetButtonByConnStyle2(ductConn, roundGroupbox);
			// The first empty text box in the group, if any, blocks the close: a message is shown,
			// focus moves there and e.Cancel keeps the form open.
			TextBox textBox = ductManage.GetTextNullTextBox2(roundGroupbox);
			if (textBox != null)
			{
				HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(14434));
				textBox.Focus();
				e.Cancel = true;
				return;
			}
			// A second check compares rdangleTextBox with one fixed string; on a match the text is
			// selected for retyping and the close is cancelled.
			if (rdangleTextBox.Text == RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(80))
			{
				HYMessageBox.Show(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17558));
				rdangleTextBox.Focus();
				rdangleTextBox.SelectAll();
				e.Cancel = true;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectTransitionForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape is caught here before the focused control sees it, and returning true marks
			// it handled; the close still runs FormClosing, so its checks can keep the form open.
			if (keyData == Keys.Escape)
			{
				Close();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void rdangleTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Lets through only digits and backspace. '7' passes both tests. 'a' is above '9', and
			// '-' is below '0' and is not backspace, so both are marked handled and never reach
			// the box.
			if (e.KeyChar >= '0')
			{
				if (e.KeyChar > '9')
				{
					e.Handled = true;
				}
			}
			else
			{
				if (e.KeyChar != '\b')
				{
					e.Handled = true;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void rdangleTextBox_TextChanged(object sender, EventArgs e)
		{
			// Any edit rebuilds listConnParam from the button matching the current ductConn, so
			// the list follows typed values even without a click.
			GroupBox roundGroupbox = rectRoundGroupbox;
			Button buttonByConnStyle = ductManage.GetButtonByConnStyle2(ductConn, roundGroupbox);
			listConnParam = ductManage.GetGroupboxTextBoxList2(roundGroupbox, buttonByConnStyle);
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
		/// Designer layout: one group box holds the button, its label and the integer-only
		/// rdangleTextBox, with the click, mouse-down, text, key and form handlers wired to the
		/// methods above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectRoundFittingForm));
			rectRoundGroupbox = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
			label11 = new Label();
			rdangleTextBox = new WelviVio.Controls.HYTextBox();
			roundFittingButton = new Button();
			dimensionToolTip = new ToolTip(components);
			rectRoundGroupbox.SuspendLayout();
			SuspendLayout();
			rectRoundGroupbox.Controls.Add(label11);
			rectRoundGroupbox.Controls.Add(rdangleTextBox);
			rectRoundGroupbox.Controls.Add(roundFittingButton);
			rectRoundGroupbox.Location = new Point(8, 10);
			rectRoundGroupbox.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(670);
			rectRoundGroupbox.Size = new Size(141, 175);
			rectRoundGroupbox.TabIndex = 1;
			rectRoundGroupbox.TabStop = false;
			rectRoundGroupbox.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17726);
			label11.AutoSize = true;
			label11.Location = new Point(8, 150);
			label11.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15140);
			label11.Size = new Size(59, 12);
			label11.TabIndex = 8;
			label11.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17576);
			rdangleTextBox.DecimalPlaces = -1;
			rdangleTextBox.Efficacious = -1;
			rdangleTextBox.ImeMode = ImeMode.Disable;
			rdangleTextBox.IsEmpty = true;
			rdangleTextBox.IsInputMinus = false;
			rdangleTextBox.IsInputPlus = false;
			rdangleTextBox.IsInt = NumberType.Int;
			rdangleTextBox.IsNumber = InputSelection.Number;
			rdangleTextBox.IsPositive = SymbolSelect.Positive;
			rdangleTextBox.IsRecord = false;
			rdangleTextBox.IsRemoveZero = true;
			rdangleTextBox.Location = new Point(75, 146);
			rdangleTextBox.MostValue = new MostValue(0.0, 0.0);
			rdangleTextBox.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15180);
			rdangleTextBox.Prefix = "";
			rdangleTextBox.Size = new Size(52, 21);
			rdangleTextBox.TabIndex = 9;
			rdangleTextBox.TextChanged += rdangleTextBox_TextChanged;
			rdangleTextBox.KeyPress += rdangleTextBox_KeyPress;
			roundFittingButton.BackColor = Color.White;
			roundFittingButton.FlatStyle = FlatStyle.Flat;
			roundFittingButton.Image = (Image)resources.GetObject(RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(15208));
			roundFittingButton.ImageAlign = ContentAlignment.TopCenter;
			roundFittingButton.Location = new Point(22, 20);
			roundFittingButton.Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(1740);
			roundFittingButton.Size = new Size(100, 120);
			roundFittingButton.TabIndex = 2;
			roundFittingButton.Tag = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17742);
			roundFittingButton.Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17726);
			roundFittingButton.TextAlign = ContentAlignment.BottomCenter;
			dimensionToolTip.SetToolTip(roundFittingButton, RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(12592));
			roundFittingButton.UseVisualStyleBackColor = false;
			roundFittingButton.Click += ConnectSwitchButton_Click;
			roundFittingButton.MouseDown += ConnectSwitchButton_MouseDown;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(153, 187);
			Controls.Add(rectRoundGroupbox);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			Name = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17770);
			base.StartPosition = FormStartPosition.CenterParent;
			Text = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ.FH4urITJs2(17726);
			FormClosing += SelectRoundFittingForm_FormClosing;
			Load += SelectRoundFittingForm_Load;
			KeyDown += SelectTransitionForm_KeyDown;
			rectRoundGroupbox.ResumeLayout(false);
			rectRoundGroupbox.PerformLayout();
			ResumeLayout(false);
		}
	}
}
