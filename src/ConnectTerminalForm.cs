using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WelviVio.Controls;
using WelviVio.LIB;
using WelviVio.LIB.HYControls;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风口连接方式: the modeless palette of the single-terminal connection. It holds the chosen
    /// style while the command picks; choosing another style, or closing the palette, presses Escape
    /// in the owner (Revit's window) so the pending pick ends and the command goes on with the new
    /// style, or ends.
    /// </summary>
    public class ConnectTerminalForm : HYBaseForm
    {
        public enum ConnStyle
        {
            Elbow,
            TakeOff,
            Tee,
            Cross,
            OnDuct,
            DirectDuct
        }

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        private const byte VK_ESCAPE = 27;
        private const int KEYEVENTF_KEYUP = 2;
        private const int KEYEVENTF_KEYDOWN = 0;
        private const int WM_SETFOCUS = 7;

        private ConnStyle terminalConn = ConnStyle.Elbow;

        /// <summary>The chosen style; Elbow until another is chosen.</summary>
        public ConnStyle TerminalConn { get { return terminalConn; } }

        /// <summary>Set when the palette has cancelled the pending pick itself (a style change); the command resets it.</summary>
        public bool BeAutoCancel { get; set; }

        private HYGroupBoxBlackSide styleGroupBox;

        public ConnectTerminalForm()
        {
            InitializeComponent();
            new HYProcessTools().ShowInTaskbarChange(this);
            Icon = Resource.WelviVioIcon;
        }

        /// <summary>
        /// 选择连接方式: marks the button, keeps its style and restarts the pick.
        /// </summary>
        private void StyleButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            foreach (Button other in styleGroupBox.Controls)
            {
                other.BackColor = Color.White;
            }
            button.BackColor = Color.LightSkyBlue;
            terminalConn = (ConnStyle)button.Tag;
            BeAutoCancel = true;
            PressEscape();
        }

        /// <summary>
        /// Gives the owner (Revit's main window) the focus, then presses and releases Escape there.
        /// </summary>
        private void PressEscape()
        {
            SendMessage(Owner == null ? IntPtr.Zero : Owner.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
        }

        private void ConnectTerminalForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Closing the palette ends the pending pick, and with it the command.
        /// </summary>
        private void ConnectTerminalForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            PressEscape();
        }

        private void InitializeComponent()
        {
            this.styleGroupBox = new HYGroupBoxBlackSide();
            this.styleGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // styleGroupBox: one button per style, two a row
            // 
            string[] texts = { "弯头连接", "侧接", "三通连接", "四通连接", "风管上", "直连风管" };
            for (int i = 0; i < texts.Length; i++)
            {
                Button button = new Button();
                button.BackColor = i == 0 ? Color.LightSkyBlue : Color.White;
                button.FlatStyle = FlatStyle.Flat;
                button.Location = new Point(8 + i % 2 * 86, 20 + i / 2 * 36);
                button.Name = ((ConnStyle)i) + "Button";
                button.Size = new Size(80, 30);
                button.TabIndex = i;
                button.Tag = (ConnStyle)i;
                button.Text = texts[i];
                button.UseVisualStyleBackColor = false;
                button.Click += new EventHandler(this.StyleButton_Click);
                this.styleGroupBox.Controls.Add(button);
            }
            this.styleGroupBox.Location = new Point(7, 7);
            this.styleGroupBox.Name = "styleGroupBox";
            this.styleGroupBox.Size = new Size(182, 132);
            this.styleGroupBox.TabIndex = 0;
            this.styleGroupBox.TabStop = false;
            this.styleGroupBox.Text = "连接方式";
            // 
            // ConnectTerminalForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(196, 146);
            this.Controls.Add(this.styleGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectTerminalForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(230, 170);
            this.Text = "风口连接";
            this.KeyDown += new KeyEventHandler(this.ConnectTerminalForm_KeyDown);
            this.FormClosed += new FormClosedEventHandler(this.ConnectTerminalForm_FormClosed);
            this.styleGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
