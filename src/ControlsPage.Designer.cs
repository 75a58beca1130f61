namespace DPSApp2
{
    partial class ControlsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The tooltip is not in components.
            if (disposing)
                fControlsToolTip.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fOnOffGroup = new System.Windows.Forms.Panel();
            this.fDpsOnRadio = new DPSApp2.CustomRadioButton();
            this.fDpsOffRadio = new DPSApp2.CustomRadioButton();
            this.fOutputGroup = new System.Windows.Forms.Panel();
            this.fExternalRadio = new DPSApp2.CustomRadioButton();
            this.fBuiltinRadio = new DPSApp2.CustomRadioButton();
            this.fHeadphoneRadio = new DPSApp2.CustomRadioButton();
            this.fContentGroup = new System.Windows.Forms.Panel();
            this.fMoviesRadio = new DPSApp2.CustomRadioButton();
            this.fMusicRadio = new DPSApp2.CustomRadioButton();
            this.fHearGroup = new System.Windows.Forms.Panel();
            this.fHearOnRadio = new DPSApp2.CustomRadioButton();
            this.fHearOffRadio = new DPSApp2.CustomRadioButton();
            this.fStereoGroup = new System.Windows.Forms.Panel();
            this.fStereoOnRadio = new DPSApp2.CustomRadioButton();
            this.fStereoOffRadio = new DPSApp2.CustomRadioButton();
            this.fStereoLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fHearLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fContentLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fOutputLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fDpsLabel = new DPSApp2.Custom_Controls.CustomLabel();
            this.fBButton = new DPSApp2.ImageCheckbox();
            this.customRadioButton1 = new DPSApp2.CustomRadioButton();

            fOnOffGroup.SuspendLayout();
            fOutputGroup.SuspendLayout();
            fContentGroup.SuspendLayout();
            fHearGroup.SuspendLayout();
            fStereoGroup.SuspendLayout();
            this.SuspendLayout();

            // 
            // fOnOffGroup
            // 
            this.fOnOffGroup.BackColor = System.Drawing.Color.Transparent;
            this.fOnOffGroup.Controls.Add(this.fDpsOnRadio);
            this.fOnOffGroup.Controls.Add(this.fDpsOffRadio);
            this.fOnOffGroup.Location = new System.Drawing.Point(115, 216);
            this.fOnOffGroup.Name = "fOnOffGroup";
            this.fOnOffGroup.Size = new System.Drawing.Size(101, 26);
            this.fOnOffGroup.TabIndex = 10;
            // 
            // fDpsOnRadio
            // 
            this.fDpsOnRadio.AutoSize = true;
            this.fDpsOnRadio.BackColor = System.Drawing.Color.Transparent;
            this.fDpsOnRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fDpsOnRadio.ForeColor = System.Drawing.Color.White;
            this.fDpsOnRadio.Location = new System.Drawing.Point(5, 0);
            this.fDpsOnRadio.Margin = new System.Windows.Forms.Padding(0);
            this.fDpsOnRadio.Name = "fDpsOnRadio";
            this.fDpsOnRadio.Size = new System.Drawing.Size(43, 17);
            this.fDpsOnRadio.TabIndex = 6;
            this.fDpsOnRadio.Text = "ON";
            this.fDpsOnRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fDpsOnRadio.UseVisualStyleBackColor = false;
            this.fDpsOnRadio.CheckedChanged += new System.EventHandler(this.OnDpsSwitched);
            // 
            // fDpsOffRadio
            // 
            this.fDpsOffRadio.AutoSize = true;
            this.fDpsOffRadio.BackColor = System.Drawing.Color.Transparent;
            this.fDpsOffRadio.Checked = true;
            this.fDpsOffRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fDpsOffRadio.ForeColor = System.Drawing.Color.White;
            this.fDpsOffRadio.Location = new System.Drawing.Point(53, 0);
            this.fDpsOffRadio.Margin = new System.Windows.Forms.Padding(0);
            this.fDpsOffRadio.Name = "fDpsOffRadio";
            this.fDpsOffRadio.Size = new System.Drawing.Size(46, 17);
            this.fDpsOffRadio.TabIndex = 8;
            this.fDpsOffRadio.TabStop = true;
            this.fDpsOffRadio.Text = "OFF";
            this.fDpsOffRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fDpsOffRadio.UseVisualStyleBackColor = false;
            // 
            // fOutputGroup
            // 
            this.fOutputGroup.BackColor = System.Drawing.Color.Transparent;
            this.fOutputGroup.Controls.Add(this.fExternalRadio);
            this.fOutputGroup.Controls.Add(this.fBuiltinRadio);
            this.fOutputGroup.Controls.Add(this.fHeadphoneRadio);
            this.fOutputGroup.Location = new System.Drawing.Point(116, 262);
            this.fOutputGroup.Name = "fOutputGroup";
            this.fOutputGroup.Size = new System.Drawing.Size(147, 72);
            this.fOutputGroup.TabIndex = 12;
            // 
            // fExternalRadio
            // 
            this.fExternalRadio.AutoSize = true;
            this.fExternalRadio.BackColor = System.Drawing.Color.Transparent;
            this.fExternalRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fExternalRadio.ForeColor = System.Drawing.Color.White;
            this.fExternalRadio.Location = new System.Drawing.Point(4, 48);
            this.fExternalRadio.Name = "fExternalRadio";
            this.fExternalRadio.Size = new System.Drawing.Size(139, 17);
            this.fExternalRadio.TabIndex = 2;
            this.fExternalRadio.Text = "EXTERNAL SPEAKERS";
            this.fExternalRadio.UseVisualStyleBackColor = false;
            this.fExternalRadio.CheckedChanged += new System.EventHandler(this.OnOutputSwitched);
            // 
            // fBuiltinRadio
            // 
            this.fBuiltinRadio.AutoSize = true;
            this.fBuiltinRadio.BackColor = System.Drawing.Color.Transparent;
            this.fBuiltinRadio.Checked = true;
            this.fBuiltinRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fBuiltinRadio.ForeColor = System.Drawing.Color.White;
            this.fBuiltinRadio.Location = new System.Drawing.Point(4, 24);
            this.fBuiltinRadio.Name = "fBuiltinRadio";
            this.fBuiltinRadio.Size = new System.Drawing.Size(126, 17);
            this.fBuiltinRadio.TabIndex = 1;
            this.fBuiltinRadio.TabStop = true;
            this.fBuiltinRadio.Text = "BUILT-IN SPEAKERS";
            this.fBuiltinRadio.UseVisualStyleBackColor = false;
            this.fBuiltinRadio.CheckedChanged += new System.EventHandler(this.OnOutputSwitched);
            // 
            // fHeadphoneRadio
            // 
            this.fHeadphoneRadio.AutoSize = true;
            this.fHeadphoneRadio.BackColor = System.Drawing.Color.Transparent;
            this.fHeadphoneRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fHeadphoneRadio.ForeColor = System.Drawing.Color.White;
            this.fHeadphoneRadio.Location = new System.Drawing.Point(4, 0);
            this.fHeadphoneRadio.Name = "fHeadphoneRadio";
            this.fHeadphoneRadio.Size = new System.Drawing.Size(101, 17);
            this.fHeadphoneRadio.TabIndex = 0;
            this.fHeadphoneRadio.Text = "HEADPHONES";
            this.fHeadphoneRadio.UseVisualStyleBackColor = false;
            this.fHeadphoneRadio.CheckedChanged += new System.EventHandler(this.OnOutputSwitched);
            // 
            // fContentGroup
            // 
            this.fContentGroup.BackColor = System.Drawing.Color.Transparent;
            this.fContentGroup.Controls.Add(this.fMoviesRadio);
            this.fContentGroup.Controls.Add(this.fMusicRadio);
            this.fContentGroup.Location = new System.Drawing.Point(116, 344);
            this.fContentGroup.Name = "fContentGroup";
            this.fContentGroup.Size = new System.Drawing.Size(147, 51);
            this.fContentGroup.TabIndex = 14;
            // 
            // fMoviesRadio
            // 
            this.fMoviesRadio.AutoSize = true;
            this.fMoviesRadio.BackColor = System.Drawing.Color.Transparent;
            this.fMoviesRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fMoviesRadio.ForeColor = System.Drawing.Color.White;
            this.fMoviesRadio.Location = new System.Drawing.Point(4, 28);
            this.fMoviesRadio.Name = "fMoviesRadio";
            this.fMoviesRadio.Size = new System.Drawing.Size(67, 17);
            this.fMoviesRadio.TabIndex = 1;
            this.fMoviesRadio.TabStop = true;
            this.fMoviesRadio.Text = "MOVIES";
            this.fMoviesRadio.UseVisualStyleBackColor = false;
            // 
            // fMusicRadio
            // 
            this.fMusicRadio.AutoSize = true;
            this.fMusicRadio.BackColor = System.Drawing.Color.Transparent;
            this.fMusicRadio.Checked = true;
            this.fMusicRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fMusicRadio.ForeColor = System.Drawing.Color.White;
            this.fMusicRadio.Location = new System.Drawing.Point(4, 4);
            this.fMusicRadio.Name = "fMusicRadio";
            this.fMusicRadio.Size = new System.Drawing.Size(60, 17);
            this.fMusicRadio.TabIndex = 0;
            this.fMusicRadio.TabStop = true;
            this.fMusicRadio.Text = "MUSIC";
            this.fMusicRadio.UseVisualStyleBackColor = false;
            this.fMusicRadio.CheckedChanged += new System.EventHandler(this.OnContentSwitched);
            // 
            // fHearGroup
            // 
            this.fHearGroup.BackColor = System.Drawing.Color.Transparent;
            this.fHearGroup.Controls.Add(this.fHearOnRadio);
            this.fHearGroup.Controls.Add(this.fHearOffRadio);
            this.fHearGroup.Location = new System.Drawing.Point(116, 409);
            this.fHearGroup.Name = "fHearGroup";
            this.fHearGroup.Size = new System.Drawing.Size(101, 25);
            this.fHearGroup.TabIndex = 11;
            this.fHearGroup.Visible = false;
            // 
            // fHearOnRadio
            // 
            this.fHearOnRadio.AutoSize = true;
            this.fHearOnRadio.BackColor = System.Drawing.Color.Transparent;
            this.fHearOnRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fHearOnRadio.ForeColor = System.Drawing.Color.White;
            this.fHearOnRadio.Location = new System.Drawing.Point(5, 2);
            this.fHearOnRadio.Margin = new System.Windows.Forms.Padding(0);
            this.fHearOnRadio.Name = "fHearOnRadio";
            this.fHearOnRadio.Size = new System.Drawing.Size(43, 17);
            this.fHearOnRadio.TabIndex = 6;
            this.fHearOnRadio.Text = "ON";
            this.fHearOnRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fHearOnRadio.UseVisualStyleBackColor = false;
            this.fHearOnRadio.CheckedChanged += new System.EventHandler(this.OnHearSwitched);
            // 
            // fHearOffRadio
            // 
            this.fHearOffRadio.AutoSize = true;
            this.fHearOffRadio.BackColor = System.Drawing.Color.Transparent;
            this.fHearOffRadio.Checked = true;
            this.fHearOffRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fHearOffRadio.ForeColor = System.Drawing.Color.White;
            this.fHearOffRadio.Location = new System.Drawing.Point(52, 2);
            this.fHearOffRadio.Margin = new System.Windows.Forms.Padding(0);
            this.fHearOffRadio.Name = "fHearOffRadio";
            this.fHearOffRadio.Size = new System.Drawing.Size(46, 17);
            this.fHearOffRadio.TabIndex = 8;
            this.fHearOffRadio.TabStop = true;
            this.fHearOffRadio.Text = "OFF";
            this.fHearOffRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fHearOffRadio.UseVisualStyleBackColor = false;
            this.fHearOffRadio.CheckedChanged += new System.EventHandler(this.OnHearSwitched);
            // 
            // fStereoGroup
            // 
            this.fStereoGroup.BackColor = System.Drawing.Color.Transparent;
            this.fStereoGroup.Controls.Add(this.fStereoOnRadio);
            this.fStereoGroup.Controls.Add(this.fStereoOffRadio);
            this.fStereoGroup.Location = new System.Drawing.Point(116, 449);
            this.fStereoGroup.Name = "fStereoGroup";
            this.fStereoGroup.Size = new System.Drawing.Size(105, 28);
            this.fStereoGroup.TabIndex = 11;
            // 
            // fStereoOnRadio
            // 
            this.fStereoOnRadio.AutoSize = true;
            this.fStereoOnRadio.BackColor = System.Drawing.Color.Transparent;
            this.fStereoOnRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fStereoOnRadio.ForeColor = System.Drawing.Color.White;
            this.fStereoOnRadio.Location = new System.Drawing.Point(5, 5);
            this.fStereoOnRadio.Margin = new System.Windows.Forms.Padding(0);
            this.fStereoOnRadio.Name = "fStereoOnRadio";
            this.fStereoOnRadio.Size = new System.Drawing.Size(43, 17);
            this.fStereoOnRadio.TabIndex = 6;
            this.fStereoOnRadio.Text = "ON";
            this.fStereoOnRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fStereoOnRadio.UseVisualStyleBackColor = false;
            this.fStereoOnRadio.CheckedChanged += new System.EventHandler(this.OnStereoSwitched);
            // 
            // fStereoOffRadio
            // 
            this.fStereoOffRadio.AutoSize = true;
            this.fStereoOffRadio.BackColor = System.Drawing.Color.Transparent;
            this.fStereoOffRadio.Checked = true;
            this.fStereoOffRadio.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.fStereoOffRadio.ForeColor = System.Drawing.Color.White;
            this.fStereoOffRadio.Location = new System.Drawing.Point(53, 5);
            this.fStereoOffRadio.Margin = new System.Windows.Forms.Padding(0);
            this.fStereoOffRadio.Name = "fStereoOffRadio";
            this.fStereoOffRadio.Size = new System.Drawing.Size(46, 17);
            this.fStereoOffRadio.TabIndex = 8;
            this.fStereoOffRadio.TabStop = true;
            this.fStereoOffRadio.Text = "OFF";
            this.fStereoOffRadio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fStereoOffRadio.UseVisualStyleBackColor = false;
            // 
            // fStereoLabel
            // 
            this.fStereoLabel.BackColor = System.Drawing.Color.Transparent;
            this.fStereoLabel.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fStereoLabel.ForeColor = System.Drawing.Color.White;
            this.fStereoLabel.Location = new System.Drawing.Point(16, 452);
            this.fStereoLabel.Name = "fStereoLabel";
            this.fStereoLabel.Size = new System.Drawing.Size(93, 28);
            this.fStereoLabel.TabIndex = 16;
            this.fStereoLabel.Text = "STEREO\\nCONTROLS";
            this.fStereoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fHearLabel
            // 
            this.fHearLabel.AutoSize = true;
            this.fHearLabel.BackColor = System.Drawing.Color.Transparent;
            this.fHearLabel.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fHearLabel.ForeColor = System.Drawing.Color.White;
            this.fHearLabel.Location = new System.Drawing.Point(45, 415);
            this.fHearLabel.Name = "fHearLabel";
            this.fHearLabel.Size = new System.Drawing.Size(64, 14);
            this.fHearLabel.TabIndex = 15;
            this.fHearLabel.Text = "DPS HEAR";
            this.fHearLabel.Visible = false;
            // 
            // fContentLabel
            // 
            this.fContentLabel.BackColor = System.Drawing.Color.Transparent;
            this.fContentLabel.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fContentLabel.ForeColor = System.Drawing.Color.White;
            this.fContentLabel.Location = new System.Drawing.Point(19, 353);
            this.fContentLabel.Name = "fContentLabel";
            this.fContentLabel.Size = new System.Drawing.Size(90, 14);
            this.fContentLabel.TabIndex = 13;
            this.fContentLabel.Text = "CONTENT";
            this.fContentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fOutputLabel
            // 
            this.fOutputLabel.BackColor = System.Drawing.Color.Transparent;
            this.fOutputLabel.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fOutputLabel.ForeColor = System.Drawing.Color.White;
            this.fOutputLabel.Location = new System.Drawing.Point(22, 269);
            this.fOutputLabel.Name = "fOutputLabel";
            this.fOutputLabel.Size = new System.Drawing.Size(87, 14);
            this.fOutputLabel.TabIndex = 11;
            this.fOutputLabel.Text = "OUTPUT";
            this.fOutputLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fDpsLabel
            // 
            this.fDpsLabel.BackColor = System.Drawing.Color.Transparent;
            this.fDpsLabel.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fDpsLabel.ForeColor = System.Drawing.Color.White;
            this.fDpsLabel.Location = new System.Drawing.Point(19, 222);
            this.fDpsLabel.Name = "fDpsLabel";
            this.fDpsLabel.Size = new System.Drawing.Size(90, 14);
            this.fDpsLabel.TabIndex = 7;
            this.fDpsLabel.Text = "DPS";
            this.fDpsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fBButton
            // 
            this.fBButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.fBButton.BackColor = System.Drawing.Color.Transparent;
            this.fBButton.ForeColor = System.Drawing.Color.DimGray;
            this.fBButton.Location = new System.Drawing.Point(72, 30);
            this.fBButton.Name = "fBButton";
            this.fBButton.Size = new System.Drawing.Size(168, 168);
            this.fBButton.TabIndex = 3;
            this.fBButton.UseVisualStyleBackColor = false;
            this.fBButton.CheckStateChanged += new System.EventHandler(this.OnDpsSwitched);
            // 
            // customRadioButton1
            // 
            this.customRadioButton1.AutoSize = true;
            this.customRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.customRadioButton1.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8F);
            this.customRadioButton1.ForeColor = System.Drawing.Color.White;
            this.customRadioButton1.Location = new System.Drawing.Point(50, 235);
            this.customRadioButton1.Name = "customRadioButton1";
            this.customRadioButton1.Size = new System.Drawing.Size(124, 12);
            this.customRadioButton1.TabIndex = 6;
            this.customRadioButton1.TabStop = true;
            this.customRadioButton1.Text = "customRadioButton1";
            this.customRadioButton1.UseVisualStyleBackColor = false;
            // 
            // ControlsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.fStereoGroup);
            this.Controls.Add(this.fStereoLabel);
            this.Controls.Add(this.fHearGroup);
            this.Controls.Add(this.fHearLabel);
            this.Controls.Add(this.fContentGroup);
            this.Controls.Add(this.fContentLabel);
            this.Controls.Add(this.fOutputGroup);
            this.Controls.Add(this.fOutputLabel);
            this.Controls.Add(this.fOnOffGroup);
            this.Controls.Add(this.fDpsLabel);
            this.Controls.Add(this.fBButton);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ControlsPage";
            this.Size = new System.Drawing.Size(284, 514);
            this.Load += new System.EventHandler(OnLoad);

            fOnOffGroup.ResumeLayout(false);
            fOnOffGroup.PerformLayout();
            fOutputGroup.ResumeLayout(false);
            fOutputGroup.PerformLayout();
            fContentGroup.ResumeLayout(false);
            fContentGroup.PerformLayout();
            fHearGroup.ResumeLayout(false);
            fHearGroup.PerformLayout();
            fStereoGroup.ResumeLayout(false);
            fStereoGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DPSApp2.ImageCheckbox fBButton;
        private Custom_Controls.CustomLabel fDpsLabel;
        private System.Windows.Forms.Panel fOnOffGroup;
        public DPSApp2.CustomRadioButton fDpsOnRadio;
        public DPSApp2.CustomRadioButton fDpsOffRadio;
        private Custom_Controls.CustomLabel fOutputLabel;
        private System.Windows.Forms.Panel fOutputGroup;
        public DPSApp2.CustomRadioButton fExternalRadio;
        public DPSApp2.CustomRadioButton fBuiltinRadio;
        public DPSApp2.CustomRadioButton fHeadphoneRadio;
        private DPSApp2.CustomRadioButton customRadioButton1;
        private Custom_Controls.CustomLabel fContentLabel;
        private System.Windows.Forms.Panel fContentGroup;
        public DPSApp2.CustomRadioButton fMoviesRadio;
        public DPSApp2.CustomRadioButton fMusicRadio;
        private Custom_Controls.CustomLabel fHearLabel;
        private System.Windows.Forms.Panel fHearGroup;
        private DPSApp2.CustomRadioButton fHearOnRadio;
        private DPSApp2.CustomRadioButton fHearOffRadio;
        private DPSApp2.Custom_Controls.CustomLabel fStereoLabel;
        private System.Windows.Forms.Panel fStereoGroup;
        private DPSApp2.CustomRadioButton fStereoOnRadio;
        private DPSApp2.CustomRadioButton fStereoOffRadio;

        public event ChangedEventHandler OutputChanged;
        public event ChangedEventHandler StereoChanged;

        protected virtual void OnOutputChanged(System.EventArgs e)
        {
            if ( OutputChanged != null )
            {
                OutputChanged(this, e);
            } 
        } 

        protected virtual void OnStereoChanged(System.EventArgs e)
        {
            if (StereoChanged != null)
            {
                StereoChanged(this, e);
            } 
        }

        public System.Drawing.Point HeadphoneButtonLoc
        {
            get
            {
                return this.PointToClient(fHeadphoneRadio.Parent.PointToScreen(fHeadphoneRadio.Location));
            }
        }

        public System.Drawing.Point BuiltinButtonLoc
        {
            get
            {
                return this.PointToClient(fBuiltinRadio.Parent.PointToScreen(fBuiltinRadio.Location));
            }
        }

        public System.Drawing.Point ExternalButtonLoc
        {
            get
            {
                return this.PointToClient(fExternalRadio.Parent.PointToScreen(fExternalRadio.Location));
            }
        }

        // Tooltip
        public System.Windows.Forms.ToolTip fControlsToolTip = new System.Windows.Forms.ToolTip(); 
    }
}
