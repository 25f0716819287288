/*
 * A dialog where the user picks a reducer fitting connection style and enters a reduce value. The
 * constructor keeps the stored style string; Load turns it into a ConnectDuctStyle through the
 * shared ConnectDuctManage, highlights the matching button and fills the text box from user
 * settings. A button click and each text edit refresh the public ductConn and listConnParam, which
 * the caller reads once the dialog closes. Closing writes the style back to HVACUserSetting, then
 * cancels the close while a field is empty or the value is "0".
 */
using WelviVio;
using WelviVio.LIB;
using WelviVio.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelviVio.DataModel;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 选择变径管件样式的窗体。
    /// </summary>
    public class SelectReduceFittingForm : Form
    {

        /// <summary>
        /// Raw style text from the constructor; it is parsed only in Load, so ductConn stays None
        /// until the form has loaded.
        /// </summary>
        private string connectDuctStyle = ""; // 连接关系。
        /// <summary>
        /// Public result read by the caller after the dialog closes; set in Load and again on each
        /// button click.
        /// </summary>
        public ConnectDuctStyle ductConn = ConnectDuctStyle.None;     // 管件连接样式。
        /// <summary>
        /// Public result rebuilt on each button click and each edit of the reduce value.
        /// </summary>
        public List<string> listConnParam = new List<string>();      // 常规属性的列表。
        /// <summary>
        /// One manager shared by Load, the click handler, the text handler and the closing checks.
        /// </summary>
        private ConnectDuctManage connDuctManage = new ConnectDuctManage(); // 风管连接的管理类

        /// <summary>
        /// Owns the tooltip and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button reduceFittingButton;
        private System.Windows.Forms.ToolTip toolTip;
        private WelviVio.LIB.HYControls.HYGroupBoxBlackSide reduceGroupBox;
        private System.Windows.Forms.Label reduceLabel;
        /// <summary>
        /// Set up in InitializeComponent for positive integers only, with no minus or plus sign.
        /// </summary>
        private HYTextBox reduceValueTextBox;



        #region 构造及窗体的加载


        /// <summary>
        /// 初始化
        /// <remarks>
        /// 检查项：根据“是否通过选择选择管件的显示方式”决定变径管件的示意图。
        /// 检查项：显示任务栏图标
        /// 检查项：更换图标
        /// 检查项：保存用户选择的变径样式。
        /// </remarks>
        /// </summary>
        /// <param name="reduceStyle">变径的样式</param>
        /// <param name="pointSelect">是否通过选择选择管件的显示方式</param>
        /// <param name="filePath">通过选择进入的示意图图片文件地址</param>
        public SelectReduceFittingForm(string reduceStyle, bool pointSelect, string filePath)
        {
            // This must run first: the lines below set the button's image, and the button does not
            // exist until this call creates it.
            InitializeComponent();



            // 显示任务栏图标
            new HYProcessTools().ShowInTaskbarChange(this);



            // 如果是通过选择的式进入

            if (pointSelect == true)
            {
                // Image.FromFile throws if the file is missing.
                this.reduceFittingButton.Image = Image.FromFile(filePath + @"\新设计标志新文件\PointSelectLogo.png");
            }



            // 更换图标：这样多文档保存时才有图标。                 
            Icon = WelviVio.LIB.Resource.WelviVioIcon;



            // 设置变径管件的连接样式
            this.connectDuctStyle = reduceStyle;
        }


        /// <summary>
        /// 窗体加载事件。
        /// <remarks>
        /// 检查项：窗体初始化，根据连接样式选择一个按钮。
        /// 检查项：根据用户的设置界面，显示可变变径管件的数值。
        /// </remarks>
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void SelectReduceFittingForm_Load(object sender, EventArgs e)
        {
            // 根据已经有的“变径管件连接关系”初始 窗体按钮。
            this.ductConn = connDuctManage.GetDuctConnStyle(connectDuctStyle);
            Button button;

            // Returns null when the parsed style matches no button in the group box; then nothing
            // is highlighted.
            button = connDuctManage.GetButtonByConnStyle(this.ductConn, this.reduceGroupBox);
            if (button != null)
            {
                connDuctManage.SelectButton(button);
            }


            // 根据可变变径管件的数值初始 窗体数值
            initVariableReduceValue();
        }



        /// <summary>
        /// 根据“可变变径管件用户设置界面”初始化　窗体数值
        /// </summary>
        private void initVariableReduceValue()
        {
            // 读取数值
            HVACUserSetting hvacSetting = new HVACUserSetting();
            // Only the first element of the returned array is used.
            string[] readStr = hvacSetting.GetVariableFittingText();



            // 如果值为空，直接使用默认值
            if (readStr[0] == null || readStr[0] == "")
            {
                // If nothing is stored, the length (whole millimetres, as the box takes them)
                // defaults to 200, as ReduceConnOperation's does.
                this.reduceValueTextBox.Text = "200"; // 窗体改变数值
                // Returning here keeps the default from being overwritten by the empty stored
                // value.
                return;
            }


            // 否则，用户设置的值
            this.reduceValueTextBox.Text = readStr[0];
        }


        #endregion


        #region 各种控件的响应


        /// <summary>
        /// 按钮响应
        /// <remarks>
        /// 检查项：连接按钮的响应。
        /// 用户点击按钮时，改变按钮颜色并记录连接样式。
        /// </remarks>
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void Button_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The handler acts only on a Button sender; any other sender is ignored.
            if (button == null) { return; }


            // 鼠标点击一个按钮后，改变窗体中其他按钮的颜色，然后选定其中被点击的按钮。
            if (connDuctManage != null)
            {
                connDuctManage = new ConnectDuctManage();
            }
            // The other buttons in the group box are recoloured and the clicked one is shown as
            // selected.
            connDuctManage.ChangeButtnBackColor(this.reduceGroupBox, button);



            // 获取按钮样式。
            this.ductConn = connDuctManage.GetConnectStyle(button);


            // 获取常规参数的列表
            this.listConnParam = connDuctManage.GetGroupboxTextBoxList2(this.reduceGroupBox, button);
        }


        #endregion






        #region 窗体关闭时，弹出提示信息。




        /// <summary>
        /// 鼠标事件：窗体双击关闭
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void SelectReduceFittingForm_MouseDown(object sender, MouseEventArgs e)
        {
            // 双击关闭窗体
            if (e.Clicks == 2) { this.Close(); }
        }



        /// <summary>
        /// 窗体关闭事件：检查值以及保存相关设置。
        /// <remarks>
        /// 检查项：将变径管件连接样式保存在文件中。
        /// 检查项：检查窗体自定义控件中是否存在空值。
        /// 检查项：检查变径值不允许为0.
        /// </remarks>
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void SelectReduceFittingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 窗体关闭 弹框保存 连接关系。
            HVACUserSetting hvacSetting = new HVACUserSetting();
            // The style is written before the checks below, so it is stored even when a check then
            // cancels the close.
            hvacSetting.WriteDuctConnReduceStyle(this.ductConn.ToString());



            // 窗体关闭 检查窗体控件 是否输入了null值。
            GroupBox groupBox = this.reduceGroupBox;
            connDuctManage.GetButtonByConnStyle2(this.ductConn, groupBox);
            // Gives back a text box in the group box that was left empty, or null when there is
            // none.
            TextBox nullTextBox = connDuctManage.GetTextNullTextBox2(groupBox);
            if (nullTextBox != null)
            {
                HYMessageBox.Show("请填入窗体中的参数数值！");
                nullTextBox.Focus();


                // Setting Cancel keeps the form open. The return skips the zero check, so only one
                // message shows at a time.
                e.Cancel = true;
                return;
            }



            // 检查变径是否为0.
            if (this.reduceValueTextBox.Text == "0")
            {
                HYMessageBox.Show("变径不可为零！");
                this.reduceValueTextBox.Focus();
                this.reduceValueTextBox.SelectAll();
                // The value is selected so the user can type over it straight away.
                e.Cancel = true;
            }
        }



        /// <summary>
        /// 窗体关闭事件：ESC直接使得窗体关闭
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void SelectReduceFittingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Close raises FormClosing, so the checks there can still keep the form open.
                this.Close();
                return;
            }
        }



        /// <summary>
        /// 窗体关闭事件：ESC直接使得窗体关闭
        /// </summary>
        /// <param name="msg">系统默认</param>
        /// <param name="keyData">系统默认</param>
        /// <returns>系统默认</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is caught here before the focused control sees it, so it closes the form even
            // while the text box has focus.
            if (keyData == Keys.Escape)
            {
                this.Close();
                // Returning true marks the key as handled.
                return true;
            }


            return base.ProcessCmdKey(ref msg, keyData);
        }


        #endregion








        #region 变径数值输入


        /// <summary>
        /// 检查输入框中的信息：非数字键不能输入
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void reduceValueTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) get through; every other key is swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }





        /// <summary>
        /// 变径数值改变：更新常规参数的列表
        /// </summary>
        /// <param name="sender">系统默认</param>
        /// <param name="e">系统默认</param>
        private void TextLabel_TextChanged(object sender, EventArgs e)
        {
            GroupBox groupBox = this.reduceGroupBox;


            // The button is looked up again from the current ductConn, so the list reflects the
            // new text without another click.
            Button button = connDuctManage.GetButtonByConnStyle2(this.ductConn, groupBox);
            this.listConnParam = connDuctManage.GetGroupboxTextBoxList2(groupBox, button);
        }



        #endregion



        #region 窗体设计


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer cleanup: the component container is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// 初始化窗体控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectReduceFittingForm));
            this.reduceGroupBox = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.reduceLabel = new System.Windows.Forms.Label();
            this.reduceValueTextBox = new HYTextBox();
            this.reduceFittingButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.reduceGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // reduceGroupBox
            // 
            this.reduceGroupBox.Controls.Add(this.reduceLabel);
            this.reduceGroupBox.Controls.Add(this.reduceValueTextBox);
            this.reduceGroupBox.Controls.Add(this.reduceFittingButton);
            this.reduceGroupBox.Location = new System.Drawing.Point(7, 7);
            this.reduceGroupBox.Name = "reduceGroupBox";
            this.reduceGroupBox.Size = new System.Drawing.Size(141, 175);
            this.reduceGroupBox.TabIndex = 0;
            this.reduceGroupBox.TabStop = false;
            this.reduceGroupBox.Text = "";
            // 
            // reduceLabel
            // 
            this.reduceLabel.AutoSize = true;
            this.reduceLabel.Location = new System.Drawing.Point(8, 150);
            this.reduceLabel.Name = "reduceLabel";
            this.reduceLabel.Size = new System.Drawing.Size(59, 12);
            this.reduceLabel.TabIndex = 6;
            this.reduceLabel.Text = "";
            // 
            // reduceValueTextBox
            // 
            this.reduceValueTextBox.DecimalPlaces = -1;
            this.reduceValueTextBox.Efficacious = -1;
            this.reduceValueTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.reduceValueTextBox.IsEmpty = true;
            this.reduceValueTextBox.IsInputMinus = false;
            this.reduceValueTextBox.IsInputPlus = false;
            this.reduceValueTextBox.IsInt = NumberType.Int;
            this.reduceValueTextBox.IsNumber = InputSelection.Number;
            this.reduceValueTextBox.IsPositive = SymbolSelect.Positive;
            this.reduceValueTextBox.IsRecord = false;
            this.reduceValueTextBox.IsRemoveZero = true;
            this.reduceValueTextBox.Location = new System.Drawing.Point(75, 146);
            this.reduceValueTextBox.MostValue = new MostValue(0D, 0D);
            this.reduceValueTextBox.Name = "reduceValueTextBox";
            this.reduceValueTextBox.Prefix = "";
            this.reduceValueTextBox.Size = new System.Drawing.Size(52, 21);
            this.reduceValueTextBox.TabIndex = 7;
            this.reduceValueTextBox.TextChanged += new System.EventHandler(this.TextLabel_TextChanged);
            this.reduceValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.reduceValueTextBox_KeyPress);
            // 
            // reduceFittingButton
            // 
            this.reduceFittingButton.BackColor = System.Drawing.Color.White;
            this.reduceFittingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reduceFittingButton.Image = ((System.Drawing.Image)(resources.GetObject("reduceFittingButton.Image")));
            this.reduceFittingButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.reduceFittingButton.Location = new System.Drawing.Point(22, 20);
            this.reduceFittingButton.Name = "reduceFittingButton";
            this.reduceFittingButton.Size = new System.Drawing.Size(100, 120);
            this.reduceFittingButton.TabIndex = 2;
            this.reduceFittingButton.Tag = "";
            this.reduceFittingButton.Text = "";
            this.reduceFittingButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip.SetToolTip(this.reduceFittingButton, "");
            this.reduceFittingButton.UseVisualStyleBackColor = false;
            this.reduceFittingButton.Click += new System.EventHandler(this.Button_Click);
            this.reduceFittingButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SelectReduceFittingForm_MouseDown);
            // 
            // SelectReduceFittingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(153, 187);
            this.Controls.Add(this.reduceGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectReduceFittingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectReduceFittingForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectReduceFittingForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectReduceFittingForm_KeyDown);
            this.reduceGroupBox.ResumeLayout(false);
            this.reduceGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion





    } // End class
} // End namespace
