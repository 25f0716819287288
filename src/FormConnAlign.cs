/*
 * A fixed-size dialog offers three alignment choices, with centre checked at start. OK and Cancel
 * close it with their DialogResult, and Enter and Esc press them. After it closes, the caller
 * reads AlignType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelviVio.Controls;
using WelviVio.LIB;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 对齐方式: the modal choice of how a terminal's duct is aligned with the main duct. OK goes on
    /// with AlignType, Cancel drops the connection.
    /// </summary>
    public class FormConnAlign : HYBaseForm
    {
        private RadioButton bottomLargeRadioButton;
        private RadioButton centreRadioButton;
        private RadioButton bottomSmallRadioButton;
        private Button okButton;
        private Button cancelButton;

        public FormConnAlign()
        {
            InitializeComponent();
            new HYProcessTools().ShowInTaskbarChange(this);
            Icon = Resource.WelviVioIcon;
        }

        /// <summary>0 bottom-aligned with the large duct, 1 centre, 2 bottom-aligned with the small duct.</summary>
        public int AlignType
        {
            // Centre is the fallback. Whenever neither bottom button is checked the result is 1,
            // so the value always stays within 0–2.
            get { return bottomLargeRadioButton.Checked ? 0 : bottomSmallRadioButton.Checked ? 2 : 1; }
        }

        private void InitializeComponent()
        {
            this.bottomLargeRadioButton = new RadioButton();
            this.centreRadioButton = new RadioButton();
            this.bottomSmallRadioButton = new RadioButton();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // bottomLargeRadioButton
            // 
            this.bottomLargeRadioButton.AutoSize = true;
            this.bottomLargeRadioButton.Location = new Point(12, 12);
            this.bottomLargeRadioButton.Name = "bottomLargeRadioButton";
            this.bottomLargeRadioButton.TabIndex = 0;
            this.bottomLargeRadioButton.Text = "下侧对齐（大管）";
            // 
            // centreRadioButton
            // 
            this.centreRadioButton.AutoSize = true;
            this.centreRadioButton.Checked = true;
            this.centreRadioButton.Location = new Point(12, 36);
            this.centreRadioButton.Name = "centreRadioButton";
            this.centreRadioButton.TabIndex = 1;
            this.centreRadioButton.TabStop = true;
            this.centreRadioButton.Text = "中心对齐";
            // 
            // bottomSmallRadioButton
            // 
            this.bottomSmallRadioButton.AutoSize = true;
            this.bottomSmallRadioButton.Location = new Point(12, 60);
            this.bottomSmallRadioButton.Name = "bottomSmallRadioButton";
            this.bottomSmallRadioButton.TabIndex = 2;
            this.bottomSmallRadioButton.Text = "下侧对齐（小管）";
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(12, 92);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(70, 24);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "确定";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(92, 92);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(70, 24);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "取消";
            // 
            // FormConnAlign
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(176, 128);
            this.Controls.Add(this.bottomLargeRadioButton);
            this.Controls.Add(this.centreRadioButton);
            this.Controls.Add(this.bottomSmallRadioButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnAlign";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "对齐方式";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
