/*
 * Shows a small options panel for connecting duct terminals. It keeps the user's choices in public
 * properties for the calling command and saves them through HVACUserSetting. On load,
 * UserSettingRead pushes the stored values into the buttons, radio buttons and check box.
 * RadioButEvtNum and ConnTerminalCheckBtnNum let the change events raised by that loading record
 * values without side effects. Later user changes call KeyStatus, which focuses the host window in
 * HYDuctConnectTerminal.hWndRevit, sends an Escape press and release, and sets BeAutoCancel. On
 * closing, the batch style, connection type, alignment and operation mode are written back as
 * strings.
 */
using DataManagePro.DuctLengthFormat;
using WelviVio.Controls;
using WelviVio.LIB;
using WelviVio.LIB.HYControls;
using HYRevitCode.FormUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelviVio.HVAC
{
    public class ConnTerminalFormNew : HYBaseForm
    {
        /// <summary>
        /// Member names double as the stored setting text. ConnTerminalForm_FormClosing saves
        /// BatchConnStyle.ToString(), and UserSettingRead matches it against literal strings, so
        /// renaming a member breaks the round trip. Fitting is the default value, so an unmatched
        /// stored string leaves BatchConnStyle at Fitting.
        /// </summary>
        public enum ConnStyle
        {
            Fitting,
            OnDuct,
            Intubation,
            TakeOff
        }
        /// <summary>
        /// Shared by the three operation radio handlers. While true, the next CheckedChanged only
        /// records SelectMode and then clears the flag. After that, changes go through the branch
        /// that calls KeyStatus.
        /// </summary>
        private bool RadioButEvtNum; //用于判断RadioBut的选中事件是选中还是取消选中的时间
        /// <summary>
        /// Set by UserSettingRead just before it sets checkBox1, so the event caused by that
        /// assignment returns early in ConnTerminalIndex. It is false when the stored value is "0",
        /// because then the assignment raises no event.
        /// </summary>
        private bool ConnTerminalCheckBtnNum; //为true时复选框的下一次选中事件不发送退出命令

        /// <summary> 
        /// 已模拟发送退出命令的标识
        /// </summary>
        private bool beAutoCancel = false;
        /// <summary>
        /// Only ever set to true, by KeyStatus; nothing in this form clears it again.
        /// </summary>
        public bool BeAutoCancel { get { return beAutoCancel; } set { beAutoCancel = value; } }
        #region API

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        [DllImport("User32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        #endregion
        /// <summary>
        /// Virtual key code of the Escape key, passed to keybd_event.
        /// </summary>
        const byte VK_ESCAPE = 27;
        const int KEYEVENTF_KEYUP = 2;
        const int KEYEVENTF_KEYDOWN = 0;
        /// <summary>
        /// The Windows message number for WM_SETFOCUS, sent to the host window through SendMessage.
        /// </summary>
        const int WM_SETFOCUS = 7;

        /// <summary>
        /// 传统接管为1 视频接口为0
        /// </summary>
        public int TerminalConnType;

        /// <summary>
        /// Set only by BatchConnStyleButton_Click and saved on closing.
        /// </summary>
        private ConnStyle batchConnStyle;
        public ConnStyle BatchConnStyle { get => batchConnStyle; set => batchConnStyle = value; }

        /// <summary>
        /// 0, 1 or 2, following the three alignment radio buttons as mapped in
        /// ConnTerminalInAlign_CheckChanged.
        /// </summary>
        private int alignType;
        public int AlignType { get => alignType; set => alignType = value; }

        /// <summary>
        /// 0, 1 or 2, matching connTerminalOperationBut0, 1 and 2; stored as "0", "1" or "2".
        /// </summary>
        private int selectMode;
        public int SelectMode { get => selectMode; set => selectMode = value; }

        private bool isElbow;
        public bool IsElbow { get => isElbow; set => isElbow = value; }

        /// <summary>
        /// Built with an empty control list. It is asked to restore form placement on load and to
        /// save it on closing.
        /// </summary>
        private ControlInfoManager PopControlInfo;

        /// <summary>
        /// Mirrors checkBox1; it stays false when the stored setting is "0", because no change
        /// event fires then.
        /// </summary>
        private bool flag = false;
        /// <summary>
        /// 选中主风管与支风管勾选的时候创建风管风管默认配件
        /// </summary>
        public bool Flag { get => flag; set => flag = value; }

        public ConnTerminalFormNew()
        {
            // Both flags are raised before InitializeComponent so the first change events coming
            // from the loaded settings are absorbed.
            RadioButEvtNum = true;
            ConnTerminalCheckBtnNum = true;
            InitializeComponent();
            HYProcessTools processTools = new HYProcessTools();
            processTools.ShowInTaskbarChange(this);
            List<KeyValuePair<Control, bool>> controlInfos = new List<KeyValuePair<Control, bool>>();
            PopControlInfo = new ControlInfoManager(this, controlInfos,
                UserSettingFileType.DuctTerminalParaInfo, null);
            // Must exist before Form_Load, which reads it through UserSettingRead.
            userSetting = new DataModel.HVACUserSetting();
        }
        private void Form_Load(object sender, EventArgs e)
        {
            if (PopControlInfo != null)
            {
                if (!PopControlInfo.SetControlInfoToForm())
                {
                    // Fallback position used when the saved control information cannot be applied.
                    this.Location = new Point(230, 170);
                }
            }
            Icon = WelviVio.LIB.Resource.WelviVioIcon;
            UserSettingRead();
            double fxDpi = 1;
            double fyDpi = 1;
            // The factors scale the fixed 224 by 472 size. For example, a factor of 1.5 on both
            // axes gives 336 by 708 after Convert.ToInt32 rounding.
            WinDPIManager.GetWinFormXYDpi(ref fxDpi, ref fyDpi);
            this.Size = new Size(Convert.ToInt32(224 * fxDpi), Convert.ToInt32(472 * fyDpi));
        }

        /// <summary>
        /// userSetting文件读取
        /// </summary>
        private void UserSettingRead()//userSetting文件读取
        {
            string readBatchConnTerminalStyle = userSetting.GetBatchConnTerminalStyle();
            // A missing style falls back to Fitting, and an unrecognized string matches no case,
            // leaving every batch button unhighlighted.
            if (string.IsNullOrEmpty(readBatchConnTerminalStyle))
                readBatchConnTerminalStyle = ConnStyle.Fitting.ToString();
            switch (readBatchConnTerminalStyle)
            {
                case "Fitting":
                    // Goes through PerformClick so selection uses the same handler as a user
                    // click, which also calls KeyStatus.
                    SelectStaticButton(FittingFormBatch_But);
                    break;
                case "OnDuct":
                    SelectStaticButton(OnDuctFormBatch_But);
                    break;
                case "Intubation":
                    SelectStaticButton(IntubationFormBatch_But);
                    break;
                case "TakeOff":
                    SelectStaticButton(TakeOffFormBatch_But);
                    break;
            }
            string readTerminalConnectionType = userSetting.GetTerminalConnectionType();
            // Only "0" selects the video option; any other value, including an empty one, selects
            // the traditional option.
            if (readTerminalConnectionType == "0")
            {
                // The designer already checks this button, so no event fires and TerminalConnType
                // keeps its default 0.
                radioButtonVideoConnect.Checked = true;
            }
            else
            {
                radioButtonTraditionalConnect.Checked = true;
            }
            string readTerminalAlignType = userSetting.GetTerminalAlignType();

            if (readTerminalAlignType == "0")
            {
                radioButtonAlignBelow.Checked = true;
                // AlignType is also set directly because checking an already checked radio button
                // raises no CheckedChanged.
                AlignType = 0;
            }
            else if (readTerminalAlignType == "2")
            {
                radioButAlginCenter.Checked = true;
                AlignType = 2;
            }
            else
            {
                // radioButton1 is checked in the designer, so this assignment raises no event and
                // the explicit AlignType = 1 is what records it.
                radioButton1.Checked = true;
                AlignType = 1;
            }
            RadioButEvtNum = true;//手动对radioBut按键赋值之后防止radioBut的选中事件响应

            string readTerminalConnectOperate = userSetting.GetTerminalConnectOperate();

            if (readTerminalConnectOperate == "0")
            {
                // None of the operation radio buttons is checked in the designer, so exactly one
                // of these assignments raises CheckedChanged. It lands in the RadioButEvtNum
                // branch and so does not call KeyStatus.
                connTerminalOperationBut0.Checked = true;
                SelectMode = 0;
            }
            else if (readTerminalConnectOperate == "1")
            {
                connTerminalOperationBut1.Checked = true;
                SelectMode = 1;
            }
            else
            {
                connTerminalOperationBut2.Checked = true;
                SelectMode = 2;
            }
            // Any value other than "0", including a missing one, turns the option on.
            if (userSetting.GetCheckDuctConnectTerminalDefault() != "0")
            {
                ConnTerminalCheckBtnNum = true;
                // Raises ConnTerminalIndex, which stores "1" and then returns early because
                // ConnTerminalCheckBtnNum is true.
                checkBox1.Checked = true;
            }
            else
            {
                ConnTerminalCheckBtnNum = false;
                checkBox1.Checked = false;
            }
        }

        /// <summary>
        /// 选择批量连接方式 并高亮对应按钮
        /// </summary>
        private void BatchConnStyleButton_Click(object sender, EventArgs e)
        {
            // Dispatches on the control's Name, so a button whose Name is not one of the four
            // cases changes nothing here but still triggers KeyStatus.
            Button button = sender as Button;
            Color normalColor = this.BackColor;
            Color selectedColor = Color.LightSkyBlue;
            switch (button.Name)
            {
                case "FittingFormBatch_But":
                    BatchConnStyle = ConnStyle.Fitting;
                    FittingFormBatch_But.BackColor = selectedColor;
                    // Exactly one of the four batch buttons ends up LightSkyBlue. The rest take
                    // the form's BackColor, so the highlight always matches BatchConnStyle.
                    OnDuctFormBatch_But.BackColor = IntubationFormBatch_But.BackColor = normalColor;
                    TakeOffFormBatch_But.BackColor = normalColor;
                    break;
                case "OnDuctFormBatch_But":
                    BatchConnStyle = ConnStyle.OnDuct;
                    FittingFormBatch_But.BackColor = IntubationFormBatch_But.BackColor = normalColor;
                    OnDuctFormBatch_But.BackColor = selectedColor;
                    TakeOffFormBatch_But.BackColor = normalColor;
                    break;
                case "IntubationFormBatch_But":
                    BatchConnStyle = ConnStyle.Intubation;
                    IntubationFormBatch_But.BackColor = selectedColor;
                    OnDuctFormBatch_But.BackColor = normalColor;
                    FittingFormBatch_But.BackColor = normalColor;
                    TakeOffFormBatch_But.BackColor = normalColor;
                    break;
                case "TakeOffFormBatch_But":
                    BatchConnStyle = ConnStyle.TakeOff;
                    IntubationFormBatch_But.BackColor = normalColor;
                    OnDuctFormBatch_But.BackColor = normalColor;
                    FittingFormBatch_But.BackColor = normalColor;
                    TakeOffFormBatch_But.BackColor = selectedColor;
                    break;
            }
            // Any style change cancels the host's current operation so the new style applies to
            // the next pick.
            KeyStatus();
        }

        /// <summary>
        /// 选中传来的Button型的批量Button控件
        /// </summary>
        /// <param name="iButton"></param>
        private void SelectStaticButton(Button iButton)
        {
            iButton.PerformClick();
            iButton.Select();
            iButton.Focus();
        }

        /// <summary>
        /// 窗口关闭及选中风管接头配件面关闭按钮退出 防止有未关闭的显示在激活的窗体之上
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            //先抢走光标然后发送esc退出前台显示 被抢的窗体FormClosed正常执行
            SendMessage(HYDuctConnectTerminal.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            // KEYEVENTF_KEYDOWN is 0, a key press, and KEYEVENTF_KEYUP is 2, a key release. Both are
            // needed, or the host sees Escape held down.
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
        }
        /// <summary>
        /// 键盘按Escape键 退出窗体
        /// </summary>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape pressed on the form closes it, which runs FormClosing and then FormClosed.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// 抢走前台显示内容 防止显示内容未关闭 在最上层
        /// </summary>
        private void Main_MouseLeave(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates, so it is turned into client coordinates
            // before it is tested against ClientRectangle.
            if (!this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)))
            {
                SendMessage(HYDuctConnectTerminal.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);//将运算权限交还给主成序
            }
            else
            {
                // The form's MouseLeave also fires when the pointer moves onto one of its child
                // controls while still inside ClientRectangle. This branch keeps focus on the form
                // in that case.
                this.Focus();
            }
        }
        /// <summary>
        /// 模拟esc键 解锁风管配件 执行松手命令
        /// </summary>
        private void KeyStatus()
        {
            // Focus is sent to the host first so the Escape that follows is aimed at the host
            // window rather than this form.
            SendMessage(HYDuctConnectTerminal.hWndRevit.Handle, WM_SETFOCUS, IntPtr.Zero, IntPtr.Zero);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYDOWN, 0);
            keybd_event(VK_ESCAPE, 0, KEYEVENTF_KEYUP, 0);
            BeAutoCancel = true;//用于批量时的退出标识
        }

        /// <summary>
        /// 传统接管
        /// </summary>
        private void TraditionalSelection_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and it reads radioButtonTraditionalConnect
            // rather than sender. So the two events raised by one switch give the same result.
            if (radioButtonTraditionalConnect.Checked == true)
            {
                TerminalConnType = 1;
            }
            else
            {
                TerminalConnType = 0;
            }
        }
        /// <summary>
        /// 对齐选择
        /// </summary>
        private void ConnTerminalInAlign_CheckChanged(object sender, EventArgs e)
        {
            // Reads state instead of sender, so the events from the unchecked and the newly
            // checked button agree.
            if (radioButtonAlignBelow.Checked)//下侧对齐（大管）
            {
                AlignType = 0;//对齐方式为下侧对其 在中心对齐和上侧对齐中同管径对齐
            }
            else if (radioButton1.Checked)//中心对齐
            {
                AlignType = 1;//对齐方式为中心对齐
            }
            else if (radioButAlginCenter.Checked)
            {
                AlignType = 2;//对齐方式为下侧对齐（小管）
            }
        }

        /// <summary>
        /// 弹出配置风管批量连接方式的页面
        /// </summary>
        private void rbFreeState_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between operation modes raises CheckedChanged on both the old and the new
            // button. For example, going from 0 to 2 fires this handler for the unchecked button
            // 0. It finds button 2 checked, sets SelectMode to 2 and calls KeyStatus, because
            // rbFree2_CheckedChanged has no branch that does so.
            if (RadioButEvtNum)
            {
                if (connTerminalOperationBut0.Checked)
                {
                    SelectMode = 0;
                }
                else if (connTerminalOperationBut1.Checked)
                {
                    SelectMode = 1;
                }
                else if (connTerminalOperationBut2.Checked)
                {
                    SelectMode = 2;
                }
                RadioButEvtNum = false;
            }
            else
            {
                // Button 1 is not handled here; moving to 1 is covered by rbFree1_CheckedChanged
                // on the newly checked button.
                if (connTerminalOperationBut0.Checked)
                {
                    SelectMode = 0;
                    KeyStatus();
                }
                else if (connTerminalOperationBut2.Checked)
                {
                    SelectMode = 2;
                    KeyStatus();
                }
            }

        }

        /// <summary>
        /// 弹出配置风管批量连接方式的页面
        /// </summary>
        private void rbFree1_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButEvtNum)
            {
                if (connTerminalOperationBut0.Checked)
                {
                    SelectMode = 0;
                }
                else if (connTerminalOperationBut1.Checked)
                {
                    SelectMode = 1;
                }
                else if (connTerminalOperationBut2.Checked)
                {
                    SelectMode = 2;
                }
                RadioButEvtNum = false;
            }
            else
            {
                // Going from 1 to 0 fires this handler for the unchecked button 1, but it does
                // nothing, since rbFreeState_CheckedChanged handles button 0 being checked.
                if (connTerminalOperationBut1.Checked)
                {
                    SelectMode = 1;
                    KeyStatus();
                }
                else if (connTerminalOperationBut2.Checked)
                {
                    SelectMode = 2;
                    KeyStatus();
                }
            }

        }
        /// <summary>
        /// 弹出配置风管批量连接方式的页面
        /// </summary>
        private void rbFree2_CheckedChanged(object sender, EventArgs e)
        {
            // Only records the first event after load. Later changes that reach button 2 are acted
            // on by the handlers of the button being unchecked.
            if (RadioButEvtNum)
            {
                if (connTerminalOperationBut0.Checked)
                {
                    SelectMode = 0;
                }
                else if (connTerminalOperationBut1.Checked)
                {
                    SelectMode = 1;
                }
                else if (connTerminalOperationBut2.Checked)
                {
                    SelectMode = 2;
                }
                RadioButEvtNum = false;
            }
        }

        /// <summary>
        /// 选中主风管与支风管勾选的时候创建风管风管默认配件
        /// </summary>
        private void ConnTerminalIndex(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                flag = true;
                // The check box setting is written immediately here rather than at FormClosing,
                // unlike the other options.
                userSetting.WriteCheckDuctConnectTerminalDefault("1");
            }
            else
            {
                flag = false;
                userSetting.WriteCheckDuctConnectTerminalDefault("0");
            }
            // Consumes the single event caused by UserSettingRead; every later toggle reaches
            // KeyStatus.
            if (ConnTerminalCheckBtnNum)
            {
                ConnTerminalCheckBtnNum = false;
                return;
            }
            KeyStatus();
        }

        #region 窗口关闭事件
        /// <summary>
        /// 用户设置
        /// </summary>
        private DataModel.HVACUserSetting userSetting;
        /// <summary>
        /// 窗体关闭，记录此时的按钮状态到用户设置中
        /// </summary>
        private void ConnTerminalForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (PopControlInfo != null)
            {
                // Saves control placement before the option values are written.
                PopControlInfo.GetControlInfoToXml();
            }
            // Stored values round-trip with UserSettingRead. For example, TakeOff is saved as
            // "TakeOff", the traditional connection type as "1", and alignment and mode as "0",
            // "1" or "2".
            userSetting.WriteBatchConnTerminalStyle(BatchConnStyle.ToString());
            userSetting.WriteTerminalConnectionType(TerminalConnType.ToString());
            userSetting.WriteTerminalAlignType(AlignType.ToString());
            userSetting.WriteTerminalConnectOperate(SelectMode.ToString());
        }
        #endregion

        #region 窗体设计

        private IContainer components = null;
        private HYGroupBoxBlackSide hyGroupBoxBlackSide1;
        private Button FittingFormBatch_But;
        private Button OnDuctFormBatch_But;
        private Button IntubationFormBatch_But;
        public HYGroupBoxBlackSide hyGroupBoxBlackSide2;
        private RadioButton radioButAlginCenter;
        private RadioButton radioButton1;
        private RadioButton radioButtonAlignBelow;
        public HYGroupBoxBlackSide groupBox1;
        private RadioButton radioButtonTraditionalConnect;
        private RadioButton radioButtonVideoConnect;
        private Button TakeOffFormBatch_But;
        public HYGroupBoxBlackSide hyGroupBoxBlackSide3;
        private RadioButton connTerminalOperationBut2;
        private RadioButton connTerminalOperationBut1;
        private RadioButton connTerminalOperationBut0;
        private CheckBox checkBox1;

        /// <summary>
        /// Releases the designer component container before the base form disposes its own
        /// resources.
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
        /// In this setup radioButton1 and radioButtonVideoConnect get Checked = true before their
        /// CheckedChanged handlers are attached, so no handler runs during construction. Each
        /// operation radio button gets its own handler, while the alignment and connection-type
        /// buttons share one handler per group.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnTerminalFormNew));
            this.hyGroupBoxBlackSide1 = new HYGroupBoxBlackSide();
            this.TakeOffFormBatch_But = new Button();
            this.IntubationFormBatch_But = new Button();
            this.OnDuctFormBatch_But = new Button();
            this.FittingFormBatch_But = new Button();
            this.hyGroupBoxBlackSide2 = new HYGroupBoxBlackSide();
            this.radioButAlginCenter = new RadioButton();
            this.radioButton1 = new RadioButton();
            this.radioButtonAlignBelow = new RadioButton();
            this.groupBox1 = new HYGroupBoxBlackSide();
            this.radioButtonTraditionalConnect = new RadioButton();
            this.radioButtonVideoConnect = new RadioButton();
            this.hyGroupBoxBlackSide3 = new HYGroupBoxBlackSide();
            this.connTerminalOperationBut2 = new RadioButton();
            this.connTerminalOperationBut1 = new RadioButton();
            this.connTerminalOperationBut0 = new RadioButton();
            this.checkBox1 = new CheckBox();
            this.hyGroupBoxBlackSide1.SuspendLayout();
            this.hyGroupBoxBlackSide2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.hyGroupBoxBlackSide3.SuspendLayout();
            this.SuspendLayout();
            // 
            // hyGroupBoxBlackSide1
            // 
            this.hyGroupBoxBlackSide1.Controls.Add(this.TakeOffFormBatch_But);
            this.hyGroupBoxBlackSide1.Controls.Add(this.IntubationFormBatch_But);
            this.hyGroupBoxBlackSide1.Controls.Add(this.OnDuctFormBatch_But);
            this.hyGroupBoxBlackSide1.Controls.Add(this.FittingFormBatch_But);
            this.hyGroupBoxBlackSide1.Location = new Point(6, 90);
            this.hyGroupBoxBlackSide1.Name = "hyGroupBoxBlackSide1";
            this.hyGroupBoxBlackSide1.Size = new Size(195, 230);
            this.hyGroupBoxBlackSide1.TabIndex = 0;
            this.hyGroupBoxBlackSide1.TabStop = false;
            this.hyGroupBoxBlackSide1.Text = "";
            // 
            // TakeOffFormBatch_But
            // 
            this.TakeOffFormBatch_But.FlatStyle = FlatStyle.Flat;
            this.TakeOffFormBatch_But.Image = (Image)resources.GetObject("TakeOffFormBatch_But.Image");
            this.TakeOffFormBatch_But.ImageAlign = ContentAlignment.TopCenter;
            this.TakeOffFormBatch_But.Location = new Point(99, 20);
            this.TakeOffFormBatch_But.Name = "TakeOffFormBatch_But";
            this.TakeOffFormBatch_But.Size = new Size(90, 100);
            this.TakeOffFormBatch_But.TabIndex = 11;
            this.TakeOffFormBatch_But.Text = "";
            this.TakeOffFormBatch_But.TextAlign = ContentAlignment.BottomCenter;
            this.TakeOffFormBatch_But.UseVisualStyleBackColor = true;
            this.TakeOffFormBatch_But.Click += new EventHandler(this.BatchConnStyleButton_Click);
            // 
            // IntubationFormBatch_But
            // 
            this.IntubationFormBatch_But.BackgroundImage = (Image)resources.GetObject("IntubationFormBatch_But.BackgroundImage");
            this.IntubationFormBatch_But.BackgroundImageLayout = ImageLayout.None;
            this.IntubationFormBatch_But.FlatStyle = FlatStyle.Flat;
            this.IntubationFormBatch_But.ImageAlign = ContentAlignment.TopCenter;
            this.IntubationFormBatch_But.Location = new Point(7, 123);
            this.IntubationFormBatch_But.Name = "IntubationFormBatch_But";
            this.IntubationFormBatch_But.Size = new Size(90, 100);
            this.IntubationFormBatch_But.TabIndex = 2;
            this.IntubationFormBatch_But.Text = "";
            this.IntubationFormBatch_But.TextAlign = ContentAlignment.BottomCenter;
            this.IntubationFormBatch_But.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.IntubationFormBatch_But.UseVisualStyleBackColor = true;
            this.IntubationFormBatch_But.Click += new EventHandler(this.BatchConnStyleButton_Click);
            // 
            // OnDuctFormBatch_But
            // 
            this.OnDuctFormBatch_But.BackgroundImage = (Image)resources.GetObject("OnDuctFormBatch_But.BackgroundImage");
            this.OnDuctFormBatch_But.BackgroundImageLayout = ImageLayout.None;
            this.OnDuctFormBatch_But.FlatStyle = FlatStyle.Flat;
            this.OnDuctFormBatch_But.ImageAlign = ContentAlignment.TopCenter;
            this.OnDuctFormBatch_But.Location = new Point(99, 123);
            this.OnDuctFormBatch_But.Name = "OnDuctFormBatch_But";
            this.OnDuctFormBatch_But.Size = new Size(90, 100);
            this.OnDuctFormBatch_But.TabIndex = 1;
            this.OnDuctFormBatch_But.Text = "";
            this.OnDuctFormBatch_But.TextAlign = ContentAlignment.BottomCenter;
            this.OnDuctFormBatch_But.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.OnDuctFormBatch_But.UseVisualStyleBackColor = true;
            this.OnDuctFormBatch_But.Click += new EventHandler(this.BatchConnStyleButton_Click);
            // 
            // FittingFormBatch_But
            // 
            this.FittingFormBatch_But.BackgroundImage = (Image)resources.GetObject("FittingFormBatch_But.BackgroundImage");
            this.FittingFormBatch_But.BackgroundImageLayout = ImageLayout.None;
            this.FittingFormBatch_But.FlatStyle = FlatStyle.Flat;
            this.FittingFormBatch_But.ImageAlign = ContentAlignment.TopCenter;
            this.FittingFormBatch_But.Location = new Point(7, 20);
            this.FittingFormBatch_But.Name = "FittingFormBatch_But";
            this.FittingFormBatch_But.Size = new Size(90, 100);
            this.FittingFormBatch_But.TabIndex = 0;
            this.FittingFormBatch_But.Text = "";
            this.FittingFormBatch_But.TextAlign = ContentAlignment.BottomCenter;
            this.FittingFormBatch_But.TextImageRelation = TextImageRelation.TextBeforeImage;
            this.FittingFormBatch_But.UseVisualStyleBackColor = true;
            this.FittingFormBatch_But.Click += new EventHandler(this.BatchConnStyleButton_Click);
            // 
            // hyGroupBoxBlackSide2
            // 
            this.hyGroupBoxBlackSide2.Controls.Add(this.radioButAlginCenter);
            this.hyGroupBoxBlackSide2.Controls.Add(this.radioButton1);
            this.hyGroupBoxBlackSide2.Controls.Add(this.radioButtonAlignBelow);
            this.hyGroupBoxBlackSide2.Location = new Point(6, 377);
            this.hyGroupBoxBlackSide2.Name = "hyGroupBoxBlackSide2";
            this.hyGroupBoxBlackSide2.Size = new Size(195, 48);
            this.hyGroupBoxBlackSide2.TabIndex = 10;
            this.hyGroupBoxBlackSide2.TabStop = false;
            this.hyGroupBoxBlackSide2.Text = "";
            // 
            // radioButAlginCenter
            // 
            this.radioButAlginCenter.AutoSize = true;
            this.radioButAlginCenter.Location = new Point(131, 20);
            this.radioButAlginCenter.Name = "radioButAlginCenter";
            this.radioButAlginCenter.Size = new Size(59, 16);
            this.radioButAlginCenter.TabIndex = 6;
            this.radioButAlginCenter.Text = "";
            this.radioButAlginCenter.UseVisualStyleBackColor = true;
            this.radioButAlginCenter.CheckedChanged += new EventHandler(this.ConnTerminalInAlign_CheckChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(71, 20);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(59, 16);
            this.radioButton1.TabIndex = 5;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.ConnTerminalInAlign_CheckChanged);
            // 
            // radioButtonAlignBelow
            // 
            this.radioButtonAlignBelow.AutoSize = true;
            this.radioButtonAlignBelow.Location = new Point(7, 20);
            this.radioButtonAlignBelow.Name = "radioButtonAlignBelow";
            this.radioButtonAlignBelow.Size = new Size(59, 16);
            this.radioButtonAlignBelow.TabIndex = 4;
            this.radioButtonAlignBelow.Text = "";
            this.radioButtonAlignBelow.UseVisualStyleBackColor = true;
            this.radioButtonAlignBelow.CheckedChanged += new EventHandler(this.ConnTerminalInAlign_CheckChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonTraditionalConnect);
            this.groupBox1.Controls.Add(this.radioButtonVideoConnect);
            this.groupBox1.Location = new Point(6, 326);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(195, 45);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // radioButtonTraditionalConnect
            // 
            this.radioButtonTraditionalConnect.AutoSize = true;
            this.radioButtonTraditionalConnect.Location = new Point(99, 20);
            this.radioButtonTraditionalConnect.Name = "radioButtonTraditionalConnect";
            this.radioButtonTraditionalConnect.Size = new Size(83, 16);
            this.radioButtonTraditionalConnect.TabIndex = 5;
            this.radioButtonTraditionalConnect.Text = "";
            this.radioButtonTraditionalConnect.UseVisualStyleBackColor = true;
            this.radioButtonTraditionalConnect.CheckedChanged += new EventHandler(this.TraditionalSelection_CheckedChanged);
            // 
            // radioButtonVideoConnect
            // 
            this.radioButtonVideoConnect.AutoSize = true;
            this.radioButtonVideoConnect.Checked = true;
            this.radioButtonVideoConnect.Location = new Point(15, 20);
            this.radioButtonVideoConnect.Name = "radioButtonVideoConnect";
            this.radioButtonVideoConnect.Size = new Size(71, 16);
            this.radioButtonVideoConnect.TabIndex = 4;
            this.radioButtonVideoConnect.TabStop = true;
            this.radioButtonVideoConnect.Text = "";
            this.radioButtonVideoConnect.UseVisualStyleBackColor = true;
            this.radioButtonVideoConnect.CheckedChanged += new EventHandler(this.TraditionalSelection_CheckedChanged);
            // 
            // hyGroupBoxBlackSide3
            // 
            this.hyGroupBoxBlackSide3.Controls.Add(this.connTerminalOperationBut2);
            this.hyGroupBoxBlackSide3.Controls.Add(this.connTerminalOperationBut1);
            this.hyGroupBoxBlackSide3.Controls.Add(this.connTerminalOperationBut0);
            this.hyGroupBoxBlackSide3.Location = new Point(6, 36);
            this.hyGroupBoxBlackSide3.Name = "hyGroupBoxBlackSide3";
            this.hyGroupBoxBlackSide3.Size = new Size(195, 48);
            this.hyGroupBoxBlackSide3.TabIndex = 11;
            this.hyGroupBoxBlackSide3.TabStop = false;
            this.hyGroupBoxBlackSide3.Text = "";
            // 
            // connTerminalOperationBut2
            // 
            this.connTerminalOperationBut2.AutoSize = true;
            this.connTerminalOperationBut2.Location = new Point(143, 20);
            this.connTerminalOperationBut2.Name = "connTerminalOperationBut2";
            this.connTerminalOperationBut2.Size = new Size(47, 16);
            this.connTerminalOperationBut2.TabIndex = 6;
            this.connTerminalOperationBut2.Text = "";
            this.connTerminalOperationBut2.UseVisualStyleBackColor = true;
            this.connTerminalOperationBut2.CheckedChanged += new EventHandler(this.rbFree2_CheckedChanged);
            // 
            // connTerminalOperationBut1
            // 
            this.connTerminalOperationBut1.AutoSize = true;
            this.connTerminalOperationBut1.Location = new Point(58, 20);
            this.connTerminalOperationBut1.Name = "connTerminalOperationBut1";
            this.connTerminalOperationBut1.Size = new Size(83, 16);
            this.connTerminalOperationBut1.TabIndex = 5;
            this.connTerminalOperationBut1.Text = "";
            this.connTerminalOperationBut1.UseVisualStyleBackColor = true;
            this.connTerminalOperationBut1.CheckedChanged += new EventHandler(this.rbFree1_CheckedChanged);
            // 
            // connTerminalOperationBut0
            // 
            this.connTerminalOperationBut0.AutoSize = true;
            this.connTerminalOperationBut0.Location = new Point(10, 20);
            this.connTerminalOperationBut0.Name = "connTerminalOperationBut0";
            this.connTerminalOperationBut0.Size = new Size(47, 16);
            this.connTerminalOperationBut0.TabIndex = 4;
            this.connTerminalOperationBut0.Text = "";
            this.connTerminalOperationBut0.UseVisualStyleBackColor = true;
            this.connTerminalOperationBut0.CheckedChanged += new EventHandler(this.rbFreeState_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(9, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(162, 16);
            this.checkBox1.TabIndex = 12;
            this.checkBox1.Text = "";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.ConnTerminalIndex);
            // 
            // ConnTerminalFormNew
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(208, 433);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.hyGroupBoxBlackSide3);
            this.Controls.Add(this.hyGroupBoxBlackSide2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.hyGroupBoxBlackSide1);
            this.Name = "ConnTerminalFormNew";
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.ConnTerminalForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new EventHandler(this.Form_Load);
            this.KeyDown += new KeyEventHandler(this.Main_KeyDown);
            this.MouseLeave += new EventHandler(this.Main_MouseLeave);
            this.hyGroupBoxBlackSide1.ResumeLayout(false);
            this.hyGroupBoxBlackSide2.ResumeLayout(false);
            this.hyGroupBoxBlackSide2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.hyGroupBoxBlackSide3.ResumeLayout(false);
            this.hyGroupBoxBlackSide3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
