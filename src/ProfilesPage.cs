/*
 * Lets the user choose an output type, then a make, then a model, from three cascading drop-downs,
 * and announces the chosen profile. Changing the output type reloads the makes from
 * ProfileDb2Manager, and changing the make reloads the models for that type and maker. Both
 * reloads end by selecting the first entry. The install button raises ProfileAdded with the chosen
 * model and output type, then shows a confirmation line.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DPSUtils;

#endregion

namespace DPSApp2
{
    public class ProfilesPage : UserControl
    {
        /// <summary>
        /// Signature of ProfileAdded; the args carry the chosen ProfileInfo and the output type.
        /// </summary>
        public delegate void ProfileAddedEventHandler(Object sender, ProfileAddedEventArgs e);

        private IContainer components;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Each item's tag is a Properties.Settings.OutputTypes value; the items are added in the
        /// constructor.
        /// </summary>
        private Custom_Controls.CustomDropDown fOutputTypeDropDown;
        /// <summary>
        /// Each item's tag is a manufacturer id, which OnMakeSelectionChanged reads back as an int.
        /// </summary>
        private Custom_Controls.CustomDropDown fMakeDropDown;
        /// <summary>
        /// Each item's tag is the ProfileInfo itself, which OnInstallProfile reads back.
        /// </summary>
        private Custom_Controls.CustomDropDown fModelDropDown;
        private Label label5;
        private Label label6;
        private Label label7;
        private CustomButton fInstallProfileButton;
        private Custom_Controls.CustomLabel fInfoText;
        public event ProfileAddedEventHandler ProfileAdded;

        protected virtual void OnProfileAdded(ProfileAddedEventArgs e)
        {
            // With no subscribers the event is null, so raising it does nothing.
            if (ProfileAdded != null)
            {
                ProfileAdded(this, e);
            }
        }



        public ProfilesPage()
        {
            InitializeComponent();

            // Set before BackColor so the transparent color is allowed.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            fOutputTypeDropDown.AddMenuItem("Headphones", Properties.Settings.OutputTypes.kOutputTypeHeadphones);
            fOutputTypeDropDown.AddMenuItem("Built-in Speakers", Properties.Settings.OutputTypes.kOutputTypeBuiltin);
            fOutputTypeDropDown.AddMenuItem("External Speakers", Properties.Settings.OutputTypes.kOutputTypeExternal);

            // Overrides the false set by InitializeComponent, so only the model list has hover
            // turned on.
            fModelDropDown.MouseHoverEnabled = true;

            // Hooked up only after the output-type items exist.
            fOutputTypeDropDown.SelectionChanged += OnOutputTypeSelectionChanged;
            fMakeDropDown.SelectionChanged += OnMakeSelectionChanged;

            fOutputTypeDropDown.SelectMenuItem(0);
            // Called directly so the make and model lists are filled as soon as the page is built.
            OnOutputTypeSelectionChanged(this, EventArgs.Empty);
        }

        void OnOutputTypeSelectionChanged(object sender, EventArgs e)
        {
            // The database numbering differs from the menu order. Index 0 (Headphones) maps to 3,
            // and any other index is passed through as is. So External Speakers at index 2 queries
            // with 2.
            int outputType = 1;	// Built-in
            if (fOutputTypeDropDown.SelectedMenuItemIndex() == 0)
                outputType = 3;	// Headphone
            else
                outputType = fOutputTypeDropDown.SelectedMenuItemIndex();

            List<Manufacturer> manufacturers = ProfileDb2Manager.Instance.ManufacturersForOutputType(outputType);
            fMakeDropDown.Clear();
            foreach (Manufacturer maker in manufacturers)
            {
                fMakeDropDown.AddMenuItem(maker.ManufacturerName, maker.ManufacturerId);
            }
            // Selecting the first make and reloading the models keeps the model list in step with
            // the new output type.
            fMakeDropDown.SelectMenuItem(0);
            OnMakeSelectionChanged(this, EventArgs.Empty);
        }

        void OnMakeSelectionChanged(object sender, EventArgs e)
        {
            // Same index-to-type mapping as OnOutputTypeSelectionChanged; the two must stay in
            // step.
            int outputType = 1;	// Built-in
            if (fOutputTypeDropDown.SelectedMenuItemIndex() == 0)
                outputType = 3;	// Headphone
            else
                outputType = fOutputTypeDropDown.SelectedMenuItemIndex();
            int mfrId = (int)fMakeDropDown.SelectedMenuItemTag();
            List<ProfileInfo> models = ProfileDb2Manager.Instance.ModelsForOutputAndMfr(outputType, mfrId);
            fModelDropDown.Clear();
            foreach (ProfileInfo model in models)
            {
                fModelDropDown.AddMenuItem(model.ModelName, model);
            }
            fModelDropDown.SelectMenuItem(0);
        }

        void OnInstallProfile(object sender, EventArgs e)
        {
            ProfileInfo profile = (ProfileInfo)fModelDropDown.SelectedMenuItemTag();
            ProfileAddedEventArgs args = new ProfileAddedEventArgs();
            // Takes the enum tag, not the database number the queries use.
            args.OutputType = (int)fOutputTypeDropDown.SelectedMenuItemTag();
            args.ProfileAdded = profile;
            // Subscribers run before the info text is set.
            OnProfileAdded(args);

            string outputTypeStr = "";
            // An output type outside these cases leaves the text empty.
            switch ((Properties.Settings.OutputTypes)args.OutputType)
            {
                case Properties.Settings.OutputTypes.kOutputTypeHeadphones:
                    outputTypeStr = "headphone";
                    break;
                case Properties.Settings.OutputTypes.kOutputTypeBuiltin:
                    outputTypeStr = "built-in";
                    break;
                case Properties.Settings.OutputTypes.kOutputTypeExternal:
                    outputTypeStr = "external";
                    break;
            }

            fInfoText.Text = String.Format(Properties.Resources.ProfileAddedInfo, profile.ModelName, outputTypeStr);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesPage));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.fModelDropDown = new Custom_Controls.CustomDropDown();
            this.fMakeDropDown = new Custom_Controls.CustomDropDown();
            this.fOutputTypeDropDown = new Custom_Controls.CustomDropDown();
            this.fInstallProfileButton = new CustomButton();
            this.fInfoText = new Custom_Controls.CustomLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(8, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(341, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "For the ultimate DPS audio experience, please use";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(8, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(341, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "the menus below to locate your audio output device";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Location = new System.Drawing.Point(8, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(341, 18);
            this.label3.TabIndex = 7;
            this.label3.Text = "and download its custom profile from the installer at";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Location = new System.Drawing.Point(8, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(341, 18);
            this.label4.TabIndex = 8;
            this.label4.Text = "the bottom of this screen.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Location = new System.Drawing.Point(104, 177);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "OUTPUT TYPE";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Location = new System.Drawing.Point(131, 252);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 17);
            this.label6.TabIndex = 13;
            this.label6.Text = "MAKE";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Location = new System.Drawing.Point(126, 327);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "MODEL";
            // 
            // fModelDropDown
            // 
            this.fModelDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fModelDropDown.BackgroundImage")));
            this.fModelDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fModelDropDown.FlatAppearance.BorderSize = 0;
            this.fModelDropDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fModelDropDown.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fModelDropDown.ForeColor = System.Drawing.Color.White;
            this.fModelDropDown.HasRemoveButton = false;
            this.fModelDropDown.Image = ((System.Drawing.Image)(resources.GetObject("fModelDropDown.Image")));
            this.fModelDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fModelDropDown.Location = new System.Drawing.Point(49, 349);
            this.fModelDropDown.MouseHoverEnabled = false;
            this.fModelDropDown.Name = "fModelDropDown";
            this.fModelDropDown.Size = new System.Drawing.Size(210, 23);
            this.fModelDropDown.TabIndex = 11;
            this.fModelDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fModelDropDown.UseVisualStyleBackColor = true;
            // 
            // fMakeDropDown
            // 
            this.fMakeDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMakeDropDown.BackgroundImage")));
            this.fMakeDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMakeDropDown.FlatAppearance.BorderSize = 0;
            this.fMakeDropDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fMakeDropDown.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fMakeDropDown.ForeColor = System.Drawing.Color.White;
            this.fMakeDropDown.HasRemoveButton = false;
            this.fMakeDropDown.Image = ((System.Drawing.Image)(resources.GetObject("fMakeDropDown.Image")));
            this.fMakeDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fMakeDropDown.Location = new System.Drawing.Point(49, 274);
            this.fMakeDropDown.MouseHoverEnabled = false;
            this.fMakeDropDown.Name = "fMakeDropDown";
            this.fMakeDropDown.Size = new System.Drawing.Size(210, 23);
            this.fMakeDropDown.TabIndex = 10;
            this.fMakeDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fMakeDropDown.UseVisualStyleBackColor = true;
            // 
            // fOutputTypeDropDown
            // 
            this.fOutputTypeDropDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fOutputTypeDropDown.BackgroundImage")));
            this.fOutputTypeDropDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fOutputTypeDropDown.FlatAppearance.BorderSize = 0;
            this.fOutputTypeDropDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fOutputTypeDropDown.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fOutputTypeDropDown.ForeColor = System.Drawing.Color.White;
            this.fOutputTypeDropDown.HasRemoveButton = false;
            this.fOutputTypeDropDown.Image = ((System.Drawing.Image)(resources.GetObject("fOutputTypeDropDown.Image")));
            this.fOutputTypeDropDown.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fOutputTypeDropDown.Location = new System.Drawing.Point(49, 199);
            this.fOutputTypeDropDown.MouseHoverEnabled = false;
            this.fOutputTypeDropDown.Name = "fOutputTypeDropDown";
            this.fOutputTypeDropDown.Size = new System.Drawing.Size(210, 23);
            this.fOutputTypeDropDown.TabIndex = 9;
            this.fOutputTypeDropDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fOutputTypeDropDown.UseVisualStyleBackColor = true;
            // 
            // fInstallProfileButton
            // 
            this.fInstallProfileButton.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fInstallProfileButton.ForeColor = System.Drawing.Color.White;
            this.fInstallProfileButton.Location = new System.Drawing.Point(99, 398);
            this.fInstallProfileButton.Name = "fInstallProfileButton";
            this.fInstallProfileButton.Size = new System.Drawing.Size(111, 23);
            this.fInstallProfileButton.TabIndex = 15;
            this.fInstallProfileButton.Text = "INSTALL PROFILE";
            this.fInstallProfileButton.Click += new System.EventHandler(this.OnInstallProfile);
            // 
            // fInfoText
            // 
            this.fInfoText.BackColor = System.Drawing.Color.Transparent;
            this.fInfoText.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 8.25F);
            this.fInfoText.ForeColor = System.Drawing.Color.White;
            this.fInfoText.Location = new System.Drawing.Point(49, 438);
            this.fInfoText.Name = "fInfoText";
            this.fInfoText.Size = new System.Drawing.Size(210, 53);
            this.fInfoText.TabIndex = 16;
            // 
            // ProfilesPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.fInfoText);
            this.Controls.Add(this.fInstallProfileButton);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.fModelDropDown);
            this.Controls.Add(this.fMakeDropDown);
            this.Controls.Add(this.fOutputTypeDropDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Name = "ProfilesPage";
            this.Size = new System.Drawing.Size(374, 514);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		/// <summary>
		/// Child controls are disposed by the base class; here only the components container is
		/// released.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}

    /// <summary>
    /// OutputType holds the OutputTypes enum value from the output drop-down's tag.
    /// </summary>
    public class ProfileAddedEventArgs : EventArgs
    {
        public ProfileInfo ProfileAdded { get; set; }
        public int OutputType { get; set; }
	}
}
