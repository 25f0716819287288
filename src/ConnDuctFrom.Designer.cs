namespace WelviVio.HVAC
{
    partial class ConnDuctFrom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnDuctFrom));
            this.lblTip = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRound = new System.Windows.Forms.Button();
            this.btnReduce = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnLateral = new System.Windows.Forms.Button();
            this.btnCross = new System.Windows.Forms.Button();
            this.btnTee = new System.Windows.Forms.Button();
            this.btnElbow = new System.Windows.Forms.Button();
            this.chkStandard = new System.Windows.Forms.CheckBox();
            this.grpSelectMode = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.rdoConnPoint = new System.Windows.Forms.RadioButton();
            this.rdoPickDuct = new System.Windows.Forms.RadioButton();
            this.grpConnType = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.picRound = new System.Windows.Forms.PictureBox();
            this.picReduce = new System.Windows.Forms.PictureBox();
            this.picBack = new System.Windows.Forms.PictureBox();
            this.picLateral = new System.Windows.Forms.PictureBox();
            this.picCross = new System.Windows.Forms.PictureBox();
            this.picTee = new System.Windows.Forms.PictureBox();
            this.picElbow = new System.Windows.Forms.PictureBox();
            this.grpPreview = new WelviVio.LIB.HYControls.HYGroupBoxBlackSide();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.grpSelectMode.SuspendLayout();
            this.grpConnType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReduce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLateral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCross)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTee)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picElbow)).BeginInit();
            this.grpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Blue;
            this.lblTip.Location = new System.Drawing.Point(6, 528);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(233, 24);
            this.lblTip.TabIndex = 8;
            this.lblTip.Text = "";
            // 
            // btnRound
            // 
            this.btnRound.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRound.BackgroundImage")));
            this.btnRound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRound.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRound.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnRound.Location = new System.Drawing.Point(7, 334);
            this.btnRound.Name = "btnRound";
            this.btnRound.Size = new System.Drawing.Size(100, 100);
            this.btnRound.TabIndex = 6;
            this.btnRound.Text = "";
            this.btnRound.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.btnRound, "");
            this.btnRound.UseVisualStyleBackColor = true;
            this.btnRound.Click += new System.EventHandler(this.EventClick);
            this.btnRound.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // btnReduce
            // 
            this.btnReduce.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReduce.BackgroundImage")));
            this.btnReduce.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnReduce.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReduce.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnReduce.Location = new System.Drawing.Point(111, 228);
            this.btnReduce.Name = "btnReduce";
            this.btnReduce.Size = new System.Drawing.Size(100, 100);
            this.btnReduce.TabIndex = 5;
            this.btnReduce.Text = "";
            this.btnReduce.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.btnReduce, "");
            this.btnReduce.UseVisualStyleBackColor = true;
            this.btnReduce.Click += new System.EventHandler(this.EventClick);
            this.btnReduce.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // btnBack
            // 
            this.btnBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBack.BackgroundImage")));
            this.btnBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnBack.Location = new System.Drawing.Point(7, 228);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(100, 100);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.btnBack, "");
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.EventClick);
            this.btnBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // btnLateral
            // 
            this.btnLateral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLateral.BackgroundImage")));
            this.btnLateral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnLateral.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLateral.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnLateral.Location = new System.Drawing.Point(111, 124);
            this.btnLateral.Name = "btnLateral";
            this.btnLateral.Size = new System.Drawing.Size(100, 100);
            this.btnLateral.TabIndex = 3;
            this.btnLateral.Text = "";
            this.btnLateral.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.btnLateral, "");
            this.btnLateral.UseVisualStyleBackColor = true;
            this.btnLateral.Click += new System.EventHandler(this.EventClick);
            this.btnLateral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // btnCross
            // 
            this.btnCross.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCross.BackgroundImage")));
            this.btnCross.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCross.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCross.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnCross.Location = new System.Drawing.Point(7, 124);
            this.btnCross.Name = "btnCross";
            this.btnCross.Size = new System.Drawing.Size(100, 100);
            this.btnCross.TabIndex = 2;
            this.btnCross.Text = "";
            this.btnCross.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.btnCross, "");
            this.btnCross.UseVisualStyleBackColor = true;
            this.btnCross.Click += new System.EventHandler(this.EventClick);
            this.btnCross.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // btnTee
            // 
            this.btnTee.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTee.BackgroundImage")));
            this.btnTee.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnTee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTee.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnTee.Location = new System.Drawing.Point(111, 21);
            this.btnTee.Name = "btnTee";
            this.btnTee.Size = new System.Drawing.Size(100, 100);
            this.btnTee.TabIndex = 1;
            this.btnTee.Text = "";
            this.btnTee.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolTip.SetToolTip(this.btnTee, "");
            this.btnTee.UseVisualStyleBackColor = true;
            this.btnTee.Click += new System.EventHandler(this.EventClick);
            this.btnTee.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // btnElbow
            // 
            this.btnElbow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnElbow.BackgroundImage")));
            this.btnElbow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnElbow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnElbow.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnElbow.Location = new System.Drawing.Point(7, 20);
            this.btnElbow.Name = "btnElbow";
            this.btnElbow.Size = new System.Drawing.Size(100, 100);
            this.btnElbow.TabIndex = 0;
            this.btnElbow.Text = "";
            this.btnElbow.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnElbow.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolTip.SetToolTip(this.btnElbow, "");
            this.btnElbow.UseVisualStyleBackColor = true;
            this.btnElbow.Click += new System.EventHandler(this.EventClick);
            this.btnElbow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ConnDuctFrom_MouseDown);
            // 
            // chkStandard
            // 
            this.chkStandard.AutoSize = true;
            this.chkStandard.Location = new System.Drawing.Point(8, 12);
            this.chkStandard.Name = "chkStandard";
            this.chkStandard.Size = new System.Drawing.Size(162, 16);
            this.chkStandard.TabIndex = 1;
            this.chkStandard.Text = "";
            this.chkStandard.UseVisualStyleBackColor = true;
            this.chkStandard.CheckedChanged += new System.EventHandler(this.chkStandard_CheckedChanged);
            // 
            // grpSelectMode
            // 
            this.grpSelectMode.Controls.Add(this.rdoConnPoint);
            this.grpSelectMode.Controls.Add(this.rdoPickDuct);
            this.grpSelectMode.Location = new System.Drawing.Point(8, 34);
            this.grpSelectMode.Name = "grpSelectMode";
            this.grpSelectMode.Size = new System.Drawing.Size(219, 44);
            this.grpSelectMode.TabIndex = 9;
            this.grpSelectMode.TabStop = false;
            this.grpSelectMode.Text = "";
            // 
            // rdoConnPoint
            // 
            this.rdoConnPoint.AutoSize = true;
            this.rdoConnPoint.Location = new System.Drawing.Point(133, 20);
            this.rdoConnPoint.Name = "rdoConnPoint";
            this.rdoConnPoint.Size = new System.Drawing.Size(47, 16);
            this.rdoConnPoint.TabIndex = 1;
            this.rdoConnPoint.TabStop = true;
            this.rdoConnPoint.Text = "";
            this.rdoConnPoint.UseVisualStyleBackColor = true;
            // 
            // rdoPickDuct
            // 
            this.rdoPickDuct.AutoSize = true;
            this.rdoPickDuct.Location = new System.Drawing.Point(39, 20);
            this.rdoPickDuct.Name = "rdoPickDuct";
            this.rdoPickDuct.Size = new System.Drawing.Size(47, 16);
            this.rdoPickDuct.TabIndex = 0;
            this.rdoPickDuct.TabStop = true;
            this.rdoPickDuct.Text = "";
            this.rdoPickDuct.UseVisualStyleBackColor = true;
            this.rdoPickDuct.CheckedChanged += new System.EventHandler(this.rdoPickDuct_CheckedChanged);
            // 
            // grpConnType
            // 
            this.grpConnType.Controls.Add(this.picRound);
            this.grpConnType.Controls.Add(this.picReduce);
            this.grpConnType.Controls.Add(this.picBack);
            this.grpConnType.Controls.Add(this.picLateral);
            this.grpConnType.Controls.Add(this.picCross);
            this.grpConnType.Controls.Add(this.picTee);
            this.grpConnType.Controls.Add(this.picElbow);
            this.grpConnType.Controls.Add(this.grpPreview);
            this.grpConnType.Controls.Add(this.btnRound);
            this.grpConnType.Controls.Add(this.btnReduce);
            this.grpConnType.Controls.Add(this.btnBack);
            this.grpConnType.Controls.Add(this.btnLateral);
            this.grpConnType.Controls.Add(this.btnCross);
            this.grpConnType.Controls.Add(this.btnTee);
            this.grpConnType.Controls.Add(this.btnElbow);
            this.grpConnType.Location = new System.Drawing.Point(8, 84);
            this.grpConnType.Name = "grpConnType";
            this.grpConnType.Size = new System.Drawing.Size(219, 441);
            this.grpConnType.TabIndex = 0;
            this.grpConnType.TabStop = false;
            this.grpConnType.Text = "";
            // 
            // picRound
            // 
            this.picRound.BackColor = System.Drawing.Color.Transparent;
            this.picRound.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRound.BackgroundImage")));
            this.picRound.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picRound.Location = new System.Drawing.Point(87, 334);
            this.picRound.Name = "picRound";
            this.picRound.Size = new System.Drawing.Size(20, 100);
            this.picRound.TabIndex = 21;
            this.picRound.TabStop = false;
            this.picRound.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picReduce
            // 
            this.picReduce.BackColor = System.Drawing.Color.Transparent;
            this.picReduce.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picReduce.BackgroundImage")));
            this.picReduce.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picReduce.Location = new System.Drawing.Point(191, 228);
            this.picReduce.Name = "picReduce";
            this.picReduce.Size = new System.Drawing.Size(20, 100);
            this.picReduce.TabIndex = 20;
            this.picReduce.TabStop = false;
            this.picReduce.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picBack
            // 
            this.picBack.BackColor = System.Drawing.Color.Transparent;
            this.picBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBack.BackgroundImage")));
            this.picBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBack.Location = new System.Drawing.Point(87, 228);
            this.picBack.Name = "picBack";
            this.picBack.Size = new System.Drawing.Size(20, 100);
            this.picBack.TabIndex = 19;
            this.picBack.TabStop = false;
            this.picBack.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picLateral
            // 
            this.picLateral.BackColor = System.Drawing.Color.Transparent;
            this.picLateral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLateral.BackgroundImage")));
            this.picLateral.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLateral.Location = new System.Drawing.Point(191, 124);
            this.picLateral.Name = "picLateral";
            this.picLateral.Size = new System.Drawing.Size(20, 100);
            this.picLateral.TabIndex = 18;
            this.picLateral.TabStop = false;
            this.picLateral.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picCross
            // 
            this.picCross.BackColor = System.Drawing.Color.Transparent;
            this.picCross.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picCross.BackgroundImage")));
            this.picCross.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCross.Location = new System.Drawing.Point(87, 124);
            this.picCross.Name = "picCross";
            this.picCross.Size = new System.Drawing.Size(20, 100);
            this.picCross.TabIndex = 17;
            this.picCross.TabStop = false;
            this.picCross.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picTee
            // 
            this.picTee.BackColor = System.Drawing.Color.Transparent;
            this.picTee.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTee.BackgroundImage")));
            this.picTee.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picTee.Location = new System.Drawing.Point(191, 21);
            this.picTee.Name = "picTee";
            this.picTee.Size = new System.Drawing.Size(20, 100);
            this.picTee.TabIndex = 16;
            this.picTee.TabStop = false;
            this.picTee.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // picElbow
            // 
            this.picElbow.BackColor = System.Drawing.Color.Transparent;
            this.picElbow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picElbow.BackgroundImage")));
            this.picElbow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picElbow.Location = new System.Drawing.Point(87, 20);
            this.picElbow.Name = "picElbow";
            this.picElbow.Size = new System.Drawing.Size(20, 100);
            this.picElbow.TabIndex = 15;
            this.picElbow.TabStop = false;
            this.picElbow.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // grpPreview
            // 
            this.grpPreview.Controls.Add(this.picPreview);
            this.grpPreview.Location = new System.Drawing.Point(113, 334);
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.Size = new System.Drawing.Size(98, 100);
            this.grpPreview.TabIndex = 7;
            this.grpPreview.TabStop = false;
            this.grpPreview.Text = "";
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.Color.White;
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picPreview.Location = new System.Drawing.Point(6, 17);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(86, 79);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // ConnDuctFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 558);
            this.Controls.Add(this.grpSelectMode);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.chkStandard);
            this.Controls.Add(this.grpConnType);
            this.KeyPreview = true;
            this.Name = "ConnDuctFrom";
            this.Text = "";
            this.toolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnDuctFrom_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConnDuctFrom_FormClosed);
            this.Load += new System.EventHandler(this.ConnDuctFrom_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConnDuctFrom_KeyDown);
            this.Leave += new System.EventHandler(this.ConnDuctFrom_Leave);
            this.MouseLeave += new System.EventHandler(this.ConnDuctFrom_MouseLeave);
            this.grpSelectMode.ResumeLayout(false);
            this.grpSelectMode.PerformLayout();
            this.grpConnType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReduce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLateral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCross)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTee)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picElbow)).EndInit();
            this.grpPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnElbow;
        private System.Windows.Forms.Button btnRound;
        private System.Windows.Forms.Button btnReduce;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnLateral;
        private System.Windows.Forms.Button btnCross;
        private System.Windows.Forms.Button btnTee;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblTip;
        private WelviVio.LIB.HYControls.HYGroupBoxBlackSide grpConnType;
        private WelviVio.LIB.HYControls.HYGroupBoxBlackSide grpPreview;
        private System.Windows.Forms.CheckBox chkStandard;
        private WelviVio.LIB.HYControls.HYGroupBoxBlackSide grpSelectMode;
        private System.Windows.Forms.RadioButton rdoConnPoint;
        private System.Windows.Forms.RadioButton rdoPickDuct;
        private System.Windows.Forms.PictureBox picElbow;
        private System.Windows.Forms.PictureBox picTee;
        private System.Windows.Forms.PictureBox picReduce;
        private System.Windows.Forms.PictureBox picBack;
        private System.Windows.Forms.PictureBox picLateral;
        private System.Windows.Forms.PictureBox picCross;
        private System.Windows.Forms.PictureBox picRound;
    }
}
