/*
 * Modal warning that a profile is about to be removed. OK closes with DialogResult.OK, and Escape
 * presses Cancel. DontShowAgain reports the checkbox state for the caller to read.
 */
#region

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace DPSApp2
{
    public class RemoveProfileAlert : Form
    {
        private IContainer components = null;

        private Label label1;
        private PictureBox fAlertPict;
        private CheckBox fDontShowCheck;
        private Button fCancelButton;
        private Button fOkButton;
        public bool DontShowAgain
        {
            get { return fDontShowCheck.Checked; }
        }

		public RemoveProfileAlert()
		{
		    InitializeComponent();
			// The designer leaves the picture empty, so the system warning icon is drawn in here.
			fAlertPict.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Warning.Handle);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.fAlertPict = new System.Windows.Forms.PictureBox();
			this.fDontShowCheck = new System.Windows.Forms.CheckBox();
			this.fCancelButton = new System.Windows.Forms.Button();
			this.fOkButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.fAlertPict)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(76, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(221, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "You are about to remove a profile from your favorites list. You may restore this profile at any time by installing it in the PROFILES tab.";
			// 
			// fAlertPict
			// 
			this.fAlertPict.Location = new System.Drawing.Point(22, 9);
			this.fAlertPict.Name = "fAlertPict";
			this.fAlertPict.Size = new System.Drawing.Size(48, 48);
			this.fAlertPict.TabIndex = 1;
			this.fAlertPict.TabStop = false;
			// 
			// fDontShowCheck
			// 
			this.fDontShowCheck.AutoSize = true;
			this.fDontShowCheck.Location = new System.Drawing.Point(79, 60);
			this.fDontShowCheck.Name = "fDontShowCheck";
			this.fDontShowCheck.Size = new System.Drawing.Size(144, 17);
			this.fDontShowCheck.TabIndex = 4;
			this.fDontShowCheck.Text = "Don\'t show me this again";
			this.fDontShowCheck.UseVisualStyleBackColor = true;
			// 
			// fCancelButton
			// 
			this.fCancelButton.Location = new System.Drawing.Point(235, 85);
			this.fCancelButton.Name = "fCancelButton";
			this.fCancelButton.Size = new System.Drawing.Size(75, 23);
			this.fCancelButton.TabIndex = 5;
			this.fCancelButton.Text = "Cancel";
			this.fCancelButton.UseVisualStyleBackColor = true;
			// 
			// fOkButton
			// 
			this.fOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.fOkButton.Location = new System.Drawing.Point(154, 85);
			this.fOkButton.Name = "fOkButton";
			this.fOkButton.Size = new System.Drawing.Size(75, 23);
			this.fOkButton.TabIndex = 6;
			this.fOkButton.Text = "OK";
			this.fOkButton.UseVisualStyleBackColor = true;
			// 
			// RemoveProfileAlert
			// 
			this.AcceptButton = this.fOkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.fCancelButton;
			this.ClientSize = new System.Drawing.Size(322, 120);
			this.Controls.Add(this.fOkButton);
			this.Controls.Add(this.fCancelButton);
			this.Controls.Add(this.fDontShowCheck);
			this.Controls.Add(this.fAlertPict);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoveProfileAlert";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lorsaren DPS";
			((System.ComponentModel.ISupportInitialize)(this.fAlertPict)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }
}
