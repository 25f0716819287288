/*
 * Shows a small dialog for picking a duct connection fitting, along with its bypass direction,
 * bend radius and angle. The constructor takes previously saved values and preselects the radio
 * buttons and lists. Load then has ConnectDuctManage turn the saved style string into a
 * ConnectDuctStyle and highlight the matching button. Clicking a fitting button updates ductConn.
 * On any close the public result fields are refreshed from the controls and written through
 * HVACUserSetting, so callers read them after the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelviVio.DataModel;
using WelviVio.LIB;
using WelviVio.LIB.HYControls;

namespace WelviVio.HVAC
{
    public class SelectBackFittingForm : System.Windows.Forms.Form
    {
        private string back;
        /// <summary>
        /// Starts as unknown, is replaced on Load from the saved string, and is replaced again on
        /// each fitting click.
        /// </summary>
        public ConnectDuctStyle ductConn = ConnectDuctStyle.未知类型;
        /// <summary>
        /// Public results filled in FormClosing; these defaults equal the fallbacks the constructor
        /// applies.
        /// </summary>
        public string isLength = "顺水";
        public string strCurvature = "顺水";
        public string strAngle = "无弯头";
        private ConnectDuctManage manage;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button select1;
        private System.Windows.Forms.ToolTip toolTip1;
        private HYGroupBoxBlackSide groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton RB_Straight;
        private System.Windows.Forms.RadioButton RB_WaterBack;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxCurvature;
        private System.Windows.Forms.ComboBox comboBoxAngle;
        private System.Windows.Forms.Label label3;

        public SelectBackFittingForm(string connBack, bool pointSelect, string filePath, string backIsLength, string backCurvature, string backAngle)
        {
            this.back = "";
            this.manage = new ConnectDuctManage();
            this.InitializeComponent();
            new HYProcessTools().ShowInTaskbarChange(this);
            // With pointSelect, the designer image is replaced by a file under filePath, and a
            // missing file makes Image.FromFile throw.
            if (pointSelect) { this.select1.Image = Image.FromFile(filePath + "\\选择.png"); }
            this.Icon = Resource.WelviVioIcon;
            this.back = connBack;
            // Only the exact "顺水" value checks RB_WaterBack, and any other value, null included,
            // checks RB_Straight. Checking RB_WaterBack unchecks RB_Straight, whose CheckedChanged
            // handler then enables the angle list.
            if (backIsLength == "顺水")
            {
                this.RB_WaterBack.Checked = true;
            }
            else
            {
                this.RB_Straight.Checked = true;
            }
            // An empty saved value, or one not in the list, falls back to the first list item, so
            // closing always finds an item selected.
            this.comboBoxCurvature.SelectedItem = this.comboBoxCurvature.Items.Contains(backCurvature ?? "") ? backCurvature : "顺水";
            this.comboBoxAngle.SelectedItem = this.comboBoxAngle.Items.Contains(backAngle ?? "") ? backAngle : "无弯头";
        }

        private void SelectForm_Load(object sender, EventArgs e)
        {
            Button defaultButton = null;
            this.ductConn = this.manage.GetDuctConnStyle(this.back);
            // If no button in groupBox1 matches the converted style, nothing is highlighted, but
            // ductConn still keeps that style.
            defaultButton = this.manage.GetButtonByConnStyle(this.ductConn, this.groupBox1);
            if (defaultButton != null)
                this.manage.SelectButton(defaultButton);
        }

        private void select_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null)
                return;
            if (this.manage != null)
                this.manage = new ConnectDuctManage();
            // Recolors the group's buttons to mark the clicked one, then reads the style from it,
            // so ductConn follows the last click.
            this.manage.ChangeButtnBackColor(this.groupBox1, button);
            this.ductConn = this.manage.GetConnectStyle(button);
        }

        private void SelectBackFittingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, Escape included, so the current choices always become the next
            // defaults.
            HVACUserSetting userSet = new HVACUserSetting();
            userSet.WriteDuctConnBackStyle(this.ductConn.ToString());
            // Produces the strings the constructor tests, so a saved value reopens with the same
            // radio button checked.
            this.isLength = this.RB_Straight.Checked ? "顺弯" : "顺水";
            // SelectedItem is not null here: the constructor always selects a listed item, and the
            // DropDownList style allows no free text.
            this.strCurvature = this.comboBoxCurvature.SelectedItem.ToString();
            this.strAngle = this.comboBoxAngle.SelectedItem.ToString();

            userSet.WriteDuctConnBackIsLength(this.isLength);
            userSet.WriteDuctConnBackCurvature(this.strCurvature);
            userSet.WriteDuctConnBackAngle(this.strAngle);
        }

        private void select1_MouseDown(object sender, MouseEventArgs e)
        {
            // The second press of a double-click closes the form; the first click's Click event
            // has already set ductConn.
            if (e.Clicks == 2)
            {
                this.Close();
            }
        }

        private void SelectBackFittingForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Catches Escape before the focused control sees it, closes the form and reports the key
        /// as handled; other keys take normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void RB_WaterBack_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to RB_Straight.CheckedChanged, so the angle list is enabled only while
            // RB_WaterBack is checked, which matches the designer's starting state.
            if (this.RB_Straight.Checked) { comboBoxAngle.Enabled = false; }
            else { comboBoxAngle.Enabled = true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectBackFittingForm));
            this.groupBox1 = new HYGroupBoxBlackSide();
            this.select1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.RB_Straight = new System.Windows.Forms.RadioButton();
            this.RB_WaterBack = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxCurvature = new System.Windows.Forms.ComboBox();
            this.comboBoxAngle = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.select1);
            this.groupBox1.Location = new System.Drawing.Point(8, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(112, 147);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "变径";
            // 
            // select1
            // 
            this.select1.BackColor = System.Drawing.Color.White;
            this.select1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.select1.Image = ((System.Drawing.Image)(resources.GetObject("select1.Image")));
            this.select1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.select1.Location = new System.Drawing.Point(6, 20);
            this.select1.Name = "select1";
            this.select1.Size = new System.Drawing.Size(100, 120);
            this.select1.TabIndex = 2;
            this.select1.Tag = "变径";
            this.select1.Text = "变径";
            this.select1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.select1, "二通变径");
            this.select1.UseVisualStyleBackColor = false;
            this.select1.Click += new System.EventHandler(this.select_Click);
            this.select1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.select1_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 172);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "旁路走向：";
            // 
            // RB_Straight
            // 
            this.RB_Straight.AutoSize = true;
            this.RB_Straight.Checked = true;
            this.RB_Straight.Location = new System.Drawing.Point(10, 193);
            this.RB_Straight.Name = "RB_Straight";
            this.RB_Straight.Size = new System.Drawing.Size(47, 16);
            this.RB_Straight.TabIndex = 4;
            this.RB_Straight.TabStop = true;
            this.RB_Straight.Text = "顺弯";
            this.RB_Straight.UseVisualStyleBackColor = true;
            this.RB_Straight.CheckedChanged += new System.EventHandler(this.RB_WaterBack_CheckedChanged);
            // 
            // RB_WaterBack
            // 
            this.RB_WaterBack.AutoSize = true;
            this.RB_WaterBack.Location = new System.Drawing.Point(74, 193);
            this.RB_WaterBack.Name = "RB_WaterBack";
            this.RB_WaterBack.Size = new System.Drawing.Size(47, 16);
            this.RB_WaterBack.TabIndex = 5;
            this.RB_WaterBack.Text = "顺水";
            this.RB_WaterBack.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "弯曲半径：";
            // 
            // comboBoxCurvature
            // 
            this.comboBoxCurvature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCurvature.FormattingEnabled = true;
            this.comboBoxCurvature.Items.AddRange(new object[] {
            "顺水",
            "0.5D",
            "1D"});
            this.comboBoxCurvature.Location = new System.Drawing.Point(74, 217);
            this.comboBoxCurvature.Name = "comboBoxCurvature";
            this.comboBoxCurvature.Size = new System.Drawing.Size(42, 20);
            this.comboBoxCurvature.TabIndex = 7;
            // 
            // comboBoxAngle
            // 
            this.comboBoxAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAngle.Enabled = false;
            this.comboBoxAngle.FormattingEnabled = true;
            this.comboBoxAngle.Items.AddRange(new object[] {
            "无弯头",
            "15",
            "30",
            "45"});
            this.comboBoxAngle.Location = new System.Drawing.Point(74, 243);
            this.comboBoxAngle.Name = "comboBoxAngle";
            this.comboBoxAngle.Size = new System.Drawing.Size(42, 20);
            this.comboBoxAngle.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 247);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "角度：";
            // 
            // SelectBackFittingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(128, 272);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxAngle);
            this.Controls.Add(this.comboBoxCurvature);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RB_WaterBack);
            this.Controls.Add(this.RB_Straight);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectBackFittingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择变径";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectBackFittingForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectBackFittingForm_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
