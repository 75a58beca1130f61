/*
 * A settings panel for three output kinds (headphones, built-in speakers and external speakers),
 * each with a profile drop-down and an output-device drop-down, plus tooltip, visualizer,
 * startup-volume and skin options. Each drop-down is filled by a Click handler that rebuilds its
 * items from ProfileManager, the driver manager's device list or SkinManager, then reselects the
 * name stored in Properties.Settings.Default. Those settings are the state shared between this
 * page, the driver manager and the main form. Selection handlers write the user's choice back to
 * settings and push it to DPSDriverManager only when it belongs to the stored OutputType.
 * InitDpsSettings and PlaceSelectionBg both switch on that OutputType and run together through
 * OnOutputChanged, and the constructor must fill every drop-down before InitDpsSettings reads
 * their selected tags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;

namespace DPSApp2
{
    /// <summary>
    /// User control whose layout comes from InitializeComponent and whose behaviour is wired by
    /// hand in the constructor, with all persistent values read from and written to
    /// Properties.Settings.Default.
    /// </summary>
    public class SettingsPage : UserControl
    {
        /// <summary>
        /// True only while the constructor runs. Selection, removal and tooltip handlers return
        /// early while it is set, so filling the drop-downs and restoring check boxes does not
        /// write settings back or reload the driver.
        /// </summary>
        private bool fIsInConstructor;

        /// <summary>
        /// Designer container that Dispose releases. The controls below it are created in
        /// InitializeComponent and added to Controls.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ColorDialog fColorDialog;
        private CustomLabel customLabel2;
        private CustomLabel customLabel3;
        private Label fBuiltinLabel;
        private CustomLabel customLabel1;
        private CustomLabel customLabel4;
        private Label fExternalLabel;
        private CustomLabel customLabel5;
        private CustomLabel customLabel6;
        private CustomDropDown fBuiltinProfileCombo;
        private CustomDropDown fBuiltinOutputCombo;
        private CustomDropDown fExternalProfileCombo;
        private CustomDropDown fExternalOutputCombo;
        private Label fHeadphoneLabel;
        private CustomDropDown fHeadphoneProfileCombo;
        private CustomDropDown fHeadphoneOutputCombo;
        private SelectionBg fSelectionBg;
        private SelectionLine fSelectionLine;
        private CheckBox fToolTipCheck;
        private CustomDropDown fSkinCombo;
        private CustomButton fSetSkinButton;
        private CheckBox fVisualizerCheck;
        private CheckBox fAdjVolumeCheck;
        private CustomButton fSysAudioButton;

        /// <summary>
        /// Created by the field initializer rather than by the designer, so it is not in components
        /// and Dispose has to release it explicitly.
        /// </summary>
        public ToolTip fSettingsToolTip = new ToolTip();

        public SettingsPage()
        {
            // Must run first, because every statement below uses controls that InitializeComponent
            // creates.
            InitializeComponent();

            // Lets the panel show the parent form's background through it, together with the
            // Transparent BackColor set on the next line.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            // Set before any handler is hooked or called, so the forced loads below cannot trigger
            // OnProfileSelected, OnOutputSelected or OnProfileRemoved work.
            fIsInConstructor = true;

            // Removal is wired before the loads. Its handler checks fIsInConstructor, so a removal
            // raised during loading does nothing.
            fHeadphoneProfileCombo.SelectionRemoved += OnProfileRemoved;
            fBuiltinProfileCombo.SelectionRemoved += OnProfileRemoved;
            fExternalProfileCombo.SelectionRemoved += OnProfileRemoved;

            // dummy events to trigger load of data
            fHeadphoneProfileCombo_Click(this, EventArgs.Empty);
            // Each call fills one drop-down and selects either the saved name or the first item,
            // storing that first item's text in settings when no name was saved.
            fBuiltinProfileCombo_Click(this, EventArgs.Empty);
            fExternalProfileCombo_Click(this, EventArgs.Empty);
            fHeadphoneOutputCombo_Click(this, EventArgs.Empty);
            fBuiltinOutputCombo_Click(this, EventArgs.Empty);
            fExternalOutputCombo_Click(this, EventArgs.Empty);
            fSkinCombo_Click(this, EventArgs.Empty);

            // Selection handlers are attached only after the lists are filled. This keeps the
            // initial SelectMenuItem calls from reaching them as user choices.
            fHeadphoneProfileCombo.SelectionChanged += OnProfileSelected;
            fBuiltinProfileCombo.SelectionChanged += OnProfileSelected;
            fExternalProfileCombo.SelectionChanged += OnProfileSelected;

            fHeadphoneOutputCombo.SelectionChanged += OnOutputSelected;
            fBuiltinOutputCombo.SelectionChanged += OnOutputSelected;
            fExternalOutputCombo.SelectionChanged += OnOutputSelected;

            // hook click events after load event is forced
            fHeadphoneProfileCombo.Click += fHeadphoneProfileCombo_Click;
            // With these hooks in place, each later click rebuilds the list, so newly added
            // profiles, devices or skins appear the next time the drop-down is opened.
            fBuiltinProfileCombo.Click += fBuiltinProfileCombo_Click;
            fExternalProfileCombo.Click += fExternalProfileCombo_Click;
            fHeadphoneOutputCombo.Click += fHeadphoneOutputCombo_Click;
            fBuiltinOutputCombo.Click += fBuiltinOutputCombo_Click;
            fExternalOutputCombo.Click += fExternalOutputCombo_Click;
            fSkinCombo.Click += fSkinCombo_Click;


             // Check box fonts come from the active skin instead of the designer value. Assigning
             // Checked here can raise CheckedChanged, which the tooltip handler ignores while
             // fIsInConstructor is true.
             fToolTipCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
             fToolTipCheck.Checked = Properties.Settings.Default.ToolTipsEnabled;
             fVisualizerCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
             // fVisualizerCheck_CheckedChanged has no constructor check. If the saved value
             // differs from the designer default, this assignment stores it again and sends it to
             // the driver.
             fVisualizerCheck.Checked = Properties.Settings.Default.VisualizerEnabled;
             fAdjVolumeCheck.Font = SkinManager.Instance.SkinFonts.LabelFont;
             fAdjVolumeCheck.Checked = Properties.Settings.Default.AdjustVolumeOnStartup;

            // Tooltip texts come from DpsToolTips. Whether they are shown is decided elsewhere,
            // through MainForm.EnableToolTips.
            fSettingsToolTip.SetToolTip(fHeadphoneProfileCombo, DpsToolTips.TTipProfileHeadphone);
            fSettingsToolTip.SetToolTip(fBuiltinProfileCombo, DpsToolTips.TTipProfileBuiltIn);
            fSettingsToolTip.SetToolTip(fExternalProfileCombo, DpsToolTips.TTipProfileExternal);
            fSettingsToolTip.SetToolTip(fHeadphoneOutputCombo, DpsToolTips.TTipOutputHeadphone);
            fSettingsToolTip.SetToolTip(fBuiltinOutputCombo, DpsToolTips.TTipOutputBuiltIn);
            fSettingsToolTip.SetToolTip(fExternalOutputCombo, DpsToolTips.TTipOutputExternal);
            fSettingsToolTip.SetToolTip(fToolTipCheck, DpsToolTips.TTipToolTips);
            fSettingsToolTip.SetToolTip(fVisualizerCheck, DpsToolTips.TTipVisualizer);
            fSettingsToolTip.SetToolTip(fSkinCombo, DpsToolTips.TTipChangeSkin);
            fSettingsToolTip.SetToolTip(fSetSkinButton, DpsToolTips.TTipSetSkin);
            fSettingsToolTip.SetToolTip(fAdjVolumeCheck, DpsToolTips.TTipAdjustVolume);
            fSettingsToolTip.SetToolTip(fSysAudioButton, DpsToolTips.TTipSysAudioSettings);

            // Needs the profile and output drop-downs already filled above, because it reads their
            // selected tags and texts to load the preset and set the device.
            InitDpsSettings();

            // Moves the four lower option controls up by 10 pixels from their designer positions.
            // The skin row and the three output sections keep their places.
            fToolTipCheck.Top = fToolTipCheck.Top - 10;
            fVisualizerCheck.Top = fVisualizerCheck.Top - 10;
            fAdjVolumeCheck.Top = fAdjVolumeCheck.Top - 10;
            fSysAudioButton.Top = fSysAudioButton.Top - 10;
            // From here on the guarded handlers react normally to user input.
            fIsInConstructor = false;
        }

        /// <summary>
        /// Rebuilds the skin list from SkinManager and reselects the saved SkinName. When no skin
        /// name is saved, it picks the first skin and stores its text, but only if at least one
        /// skin exists. The choice takes effect only through OnSetSkin, which restarts the
        /// application.
        /// </summary>
        private void fSkinCombo_Click(object sender, EventArgs e)
        {
            fSkinCombo.Clear();
            foreach (string skinName in SkinManager.Instance.Skins())
            {
                fSkinCombo.AddMenuItem(skinName, null);
            }
            string selected = Properties.Settings.Default.SkinName;
            // A non-empty saved name is passed to SelectMenuItem as it is. Only an empty name
            // falls back to index 0 and writes the setting.
            if (selected.Length > 0)
            {
                fSkinCombo.SelectMenuItem(selected);
            }
            else if (fSkinCombo.ItemCount() > 0)
            {
                fSkinCombo.SelectMenuItem(0);
                Properties.Settings.Default.SkinName = fSkinCombo.Text;
            }
        }

        /// <summary>
        /// Enumerates output devices by asking the driver manager for names at index 0, 1, 2 and so
        /// on, and stops at the first null or empty name. For example, names "A", "Digital Power
        /// X", "B" and then "" give the items A and B. The same loop is repeated for the built-in
        /// and external lists.
        /// </summary>
        private void fHeadphoneOutputCombo_Click(object sender, EventArgs e)
        {
            int i = 0;
            fHeadphoneOutputCombo.Clear();
            string output = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            while (output != null && output.Length > 0)
            {
                // Devices whose name contains this text are left out of the list, but the index
                // still advances, so the names that follow are still read.
                if (!output.Contains("Digital Power "))
                {
                    fHeadphoneOutputCombo.AddMenuItem(output, null);
                }
                ++i;
                output = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            }
            // Restores the saved device for headphones. If none is saved, the first listed device
            // becomes the stored choice. If no devices are listed, nothing is selected and the
            // setting stays empty.
            string selected = Properties.Settings.Default.HeadphoneAudioOut;
            if (selected.Length > 0)
            {
                fHeadphoneOutputCombo.SelectMenuItem(selected);
            }
            else if (fHeadphoneOutputCombo.ItemCount() > 0)
            {
                fHeadphoneOutputCombo.SelectMenuItem(0);
                Properties.Settings.Default.HeadphoneAudioOut = fHeadphoneOutputCombo.Text;
            }
        }

        /// <summary>
        /// Same enumeration and filter as the headphone list. The selection is restored from and
        /// written to BuiltinAudioOut.
        /// </summary>
        private void fBuiltinOutputCombo_Click(object sender, EventArgs e)
        {
            int i = 0;
            fBuiltinOutputCombo.Clear();
            string output = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            while (output != null && output.Length > 0)
            {
                if (!output.Contains("Digital Power "))
                {
                    fBuiltinOutputCombo.AddMenuItem(output, null);
                }
                ++i;
                output = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            }
            string selected = Properties.Settings.Default.BuiltinAudioOut;
            if (selected.Length > 0)
            {
                fBuiltinOutputCombo.SelectMenuItem(selected);
            }
            else if (fBuiltinOutputCombo.ItemCount() > 0)
            {
                fBuiltinOutputCombo.SelectMenuItem(0);
                Properties.Settings.Default.BuiltinAudioOut = fBuiltinOutputCombo.Text;
            }
        }

        /// <summary>
        /// Same enumeration and filter as the headphone list. The selection is restored from and
        /// written to ExternalAudioOut.
        /// </summary>
        private void fExternalOutputCombo_Click(object sender, EventArgs e)
        {
            int i = 0;
            fExternalOutputCombo.Clear();
            string output = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            while (output != null && output.Length > 0)
            {
                if (!output.Contains("Digital Power "))
                {
                    fExternalOutputCombo.AddMenuItem(output, null);
                }
                ++i;
                output = DPSDriverManager.Instance.GetDeviceNameAtIndex(i);
            }
            string selected = Properties.Settings.Default.ExternalAudioOut;
            if (selected.Length > 0)
            {
                fExternalOutputCombo.SelectMenuItem(selected);
            }
            else if (fExternalOutputCombo.ItemCount() > 0)
            {
                fExternalOutputCombo.SelectMenuItem(0);
                Properties.Settings.Default.ExternalAudioOut = fExternalOutputCombo.Text;
            }
        }

        /// <summary>
        /// Fills the headphone profile list with each profile's ModelName as the text and the
        /// ProfileInfo as the tag. InitDpsSettings and OnProfileSelected later cast that tag back
        /// to reach ProfileId.
        /// </summary>
        private void fHeadphoneProfileCombo_Click(object sender, EventArgs e)
        {
            List<ProfileInfo> profileNames = ProfileManager.HeadphoneProfiles();
            fHeadphoneProfileCombo.Clear();
            foreach (ProfileInfo profile in profileNames)
            {
                fHeadphoneProfileCombo.AddMenuItem(profile.ModelName, profile);
            }
            // Profiles are reselected by model name, so OnProfileAdded and OnProfileRemoved change
            // the selection by editing HeadphoneProfile and then calling this handler.
            string selected = Properties.Settings.Default.HeadphoneProfile;
            if (selected.Length > 0)
            {
                fHeadphoneProfileCombo.SelectMenuItem(selected);
            }
            else if (fHeadphoneProfileCombo.ItemCount() > 0)
            {
                fHeadphoneProfileCombo.SelectMenuItem(0);
                Properties.Settings.Default.HeadphoneProfile = fHeadphoneProfileCombo.Text;
            }

        }

        /// <summary>
        /// Built-in speaker counterpart of the headphone profile loader, driven by
        /// ProfileManager.BuiltInProfiles and the BuiltinProfile setting.
        /// </summary>
        private void fBuiltinProfileCombo_Click(object sender, EventArgs e)
        {
            List<ProfileInfo> profileNames = ProfileManager.BuiltInProfiles();
            fBuiltinProfileCombo.Clear();
            foreach (ProfileInfo profile in profileNames)
            {
                fBuiltinProfileCombo.AddMenuItem(profile.ModelName, profile);
            }
            string selected = Properties.Settings.Default.BuiltinProfile;
            if (selected.Length > 0)
            {
                fBuiltinProfileCombo.SelectMenuItem(selected);
            }
            else if (fBuiltinProfileCombo.ItemCount() > 0)
            {
                fBuiltinProfileCombo.SelectMenuItem(0);
                Properties.Settings.Default.BuiltinProfile = fBuiltinProfileCombo.Text;
            }
        }

        /// <summary>
        /// External speaker counterpart of the headphone profile loader, driven by
        /// ProfileManager.ExternalProfiles and the ExternalProfile setting.
        /// </summary>
        private void fExternalProfileCombo_Click(object sender, EventArgs e)
        {
            List<ProfileInfo> profileNames = ProfileManager.ExternalProfiles();
            fExternalProfileCombo.Clear();
            foreach (ProfileInfo profile in profileNames)
            {
                fExternalProfileCombo.AddMenuItem(profile.ModelName, profile);
            }
            string selected = Properties.Settings.Default.ExternalProfile;
            if (selected.Length > 0)
            {
                fExternalProfileCombo.SelectMenuItem(selected);
            }
            else if (fExternalProfileCombo.ItemCount() > 0)
            {
                fExternalProfileCombo.SelectMenuItem(0);
                Properties.Settings.Default.ExternalProfile = fExternalProfileCombo.Text;
            }
        }

        /// <summary>
        /// Removes one trailing "_MUSIC" or "_MOVIES" suffix, ignoring case. For example,
        /// "Studio_movies" returns "Studio", "Studio" is returned unchanged, and only the first
        /// matching suffix is cut.
        /// </summary>
        protected string StripMoviesMusicString(string inStr)
        {
            string retVal = inStr;
            if (inStr.EndsWith("_MUSIC", StringComparison.CurrentCultureIgnoreCase))
            {
                retVal = inStr.Substring(0, inStr.Length - "_MUSIC".Length);
            }
            else if (inStr.EndsWith("_MOVIES", StringComparison.CurrentCultureIgnoreCase))
            {
                retVal = inStr.Substring(0, inStr.Length - "_MOVIES".Length);
            }
            return retVal;
        }

        /// <summary>
        /// The selection decorations are placed at load time because PlaceSelectionBg needs
        /// FindForm to reach the MainForm and its ControlsPage button positions.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PlaceSelectionBg();
        }

        /// <summary>
        /// Applies the stored OutputType to the driver. It takes the selected profile's tag from
        /// the matching drop-down, fetches that profile's data for ContentType plus one, loads it
        /// as the preset buffer and sets the output device to that section's selected device name.
        /// An OutputType outside the three cases changes nothing.
        /// </summary>
        public void InitDpsSettings()
        {
            var s = Properties.Settings.Default;
            DPSDriverManager DPSMgr = DPSDriverManager.Instance;
            int outputType = Properties.Settings.Default.OutputType;

            switch ((Properties.Settings.OutputTypes)outputType)
            {
                case Properties.Settings.OutputTypes.kHeadphones:
                    // The tag is null when nothing is selected. In that case the first item is
                    // selected and its name saved. If the list is empty the tag stays null, and
                    // the ProfileId access that follows depends on a list being present.
                    ProfileInfo headphoneProfile = (ProfileInfo)fHeadphoneProfileCombo.SelectedMenuItemTag();
                    if (headphoneProfile == null)
                    {
                        fHeadphoneProfileCombo.SelectMenuItem(0);
                        headphoneProfile = (ProfileInfo)fHeadphoneProfileCombo.SelectedMenuItemTag();
                        s.HeadphoneProfile = fHeadphoneProfileCombo.Text;
                    }
                    string headphoneProfileData = ProfileDb2Manager.Instance.ProfileDataForIdContentType(headphoneProfile.ProfileId, s.ContentType+1);
                    DPSMgr.DPSLoadPresetBuffer(headphoneProfileData);
                    DPSMgr.SetOutputDevice(fHeadphoneOutputCombo.Text);
                    break;
                // Same steps as the headphone case, using the built-in speaker drop-downs and the
                // BuiltinProfile setting.
                case Properties.Settings.OutputTypes.kBuiltinSpeakers:
                    ProfileInfo builtInProfile = (ProfileInfo)fBuiltinProfileCombo.SelectedMenuItemTag();
                    if (builtInProfile == null)
                    {
                        fBuiltinProfileCombo.SelectMenuItem(0);
                        builtInProfile = (ProfileInfo)fBuiltinProfileCombo.SelectedMenuItemTag();
                        s.BuiltinProfile = fBuiltinProfileCombo.Text;
                    }
                    string builtInProfileData = ProfileDb2Manager.Instance.ProfileDataForIdContentType(builtInProfile.ProfileId, s.ContentType+1);
                    DPSMgr.DPSLoadPresetBuffer(builtInProfileData);
                    DPSMgr.SetOutputDevice(fBuiltinOutputCombo.Text);
                    break;
                // Same steps as the headphone case, using the external speaker drop-downs and the
                // ExternalProfile setting.
                case Properties.Settings.OutputTypes.kExternalSpeakers:
                    ProfileInfo externalProfile = (ProfileInfo)fExternalProfileCombo.SelectedMenuItemTag();
                    if (externalProfile == null)
                    {
                        fExternalProfileCombo.SelectMenuItem(0);
                        externalProfile = (ProfileInfo)fExternalProfileCombo.SelectedMenuItemTag();
                        s.ExternalProfile = fExternalProfileCombo.Text;
                    }
                    string externalProfileData = ProfileDb2Manager.Instance.ProfileDataForIdContentType(externalProfile.ProfileId, s.ContentType+1);
                    DPSMgr.DPSLoadPresetBuffer(externalProfileData);
                    DPSMgr.SetOutputDevice(fExternalOutputCombo.Text);
                    break;
            }
        }

        /// <summary>
        /// Moves the highlight box behind the section of the active output type and sizes the
        /// connector line down to the matching radio button on ControlsPage. With the headphone
        /// label at top 19, the box top is 19 - 14 = 5. With a box height of 100, the line top is 5
        /// + 50 = 55, and its height is the button's Y + 12 - 55.
        /// </summary>
        private void PlaceSelectionBg()
        {
            // Null when the page is not yet on a MainForm. In that case the positions are still
            // set, but the line height and the form refresh are skipped.
            var parent = FindForm() as MainForm;

            // hide the selection decorations first
            fSelectionBg.Hide();
            fSelectionLine.Hide();

            switch ((Properties.Settings.OutputTypes)Properties.Settings.Default.OutputType)
            {
                case Properties.Settings.OutputTypes.kHeadphones:
                    fSelectionBg.Top = fHeadphoneLabel.Top - 14;
                    fSelectionLine.Top = fSelectionBg.Top + (fSelectionBg.Height / 2);
                    if (parent != null)
                    {
                        // The line height is measured in this page's coordinates against a point
                        // taken from ControlsPage. A button above the line top would give a
                        // negative height.
                        fSelectionLine.Height = parent.ControlsPage.HeadphoneButtonLoc.Y + 12 - fSelectionLine.Top;
                    }
                    break;
                case Properties.Settings.OutputTypes.kBuiltinSpeakers:
                    fSelectionBg.Top = fBuiltinLabel.Top - 14;
                    fSelectionLine.Top = fSelectionBg.Top + (fSelectionBg.Height / 2);
                    if (parent != null)
                    {
                        fSelectionLine.Height = parent.ControlsPage.BuiltinButtonLoc.Y + 12 - fSelectionLine.Top;
                    }
                    break;
                case Properties.Settings.OutputTypes.kExternalSpeakers:
                    fSelectionBg.Top = fExternalLabel.Top - 14;
                    fSelectionLine.Top = fSelectionBg.Top + (fSelectionBg.Height / 2);
                    if (parent != null)
                    {
                        fSelectionLine.Height = parent.ControlsPage.ExternalButtonLoc.Y + 12 - fSelectionLine.Top;
                    }
                    break;
            }
            // reshow these after setting the coordinates
            fSelectionBg.Show();
            fSelectionLine.Show();

            // since these moved the form would leave garbage where they used to be since 
            // they are placed on an ancestor
            if (parent != null)
                parent.Refresh();
        }

        /// <summary>
        /// Handler for an output-type change made elsewhere. The decorations move first, then the
        /// stored profile and device for the new type are sent to the driver.
        /// </summary>
        public void OnOutputChanged(object sender, EventArgs e)
        {
            PlaceSelectionBg();
            InitDpsSettings();
        }

        /// <summary>
        /// Adds a new profile's id to the id list of the output kind named in the event, if it is
        /// not already there, so repeated adds keep one copy. It then makes the profile that kind's
        /// saved choice, reloads the drop-down so the name is selected, and saves settings.
        /// </summary>
        public void OnProfileAdded(object sender, ProfileAddedEventArgs e)
        {
            var parent = FindForm() as MainForm;

            int profileID = e.ProfileAdded.ProfileId;
            int outputType = e.OutputType;
            switch ((Properties.Settings.OutputTypes)outputType)
            {
                case Properties.Settings.OutputTypes.kHeadphones:
                    int[] headphoneIDs = Properties.Settings.Default.HeadphoneProfileIds;
                    // The id arrays in settings are replaced, not changed in place, by copying to
                    // a list, appending the id and converting back.
                    if (!headphoneIDs.Contains(profileID))
                    {
                        List<int> profileIDs = headphoneIDs.ToList();
                        profileIDs.Add(profileID);
                        Properties.Settings.Default.HeadphoneProfileIds = profileIDs.ToArray();

                    }
                    Properties.Settings.Default.HeadphoneProfile = e.ProfileAdded.ModelName;
                    // Reloading selects the new model name, but the selection handlers do not
                    // apply it. The branch below does that explicitly.
                    fHeadphoneProfileCombo_Click(this, EventArgs.Empty);

                    // When the event's kind is already active, the preset is loaded directly.
                    // Otherwise clicking the ControlsPage radio switches the active output, which
                    // also leads to initialisation, as the existing comment notes.
                    if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kHeadphones)
                    {
                        OnProfileSelected(fHeadphoneProfileCombo, EventArgs.Empty);
                    }
                    else
                    {
                        // force update and initSettings
                        parent.ControlsPage.fHeadphoneRadio.PerformClick();
                    }
                    break;
                // Same steps for built-in speakers, using BuiltinProfileIds and the built-in
                // radio.
                case Properties.Settings.OutputTypes.kBuiltinSpeakers:
                    int[] builtinIDs = Properties.Settings.Default.BuiltinProfileIds;
                    if (!builtinIDs.Contains(profileID))
                    {
                        List<int> profileIDs = builtinIDs.ToList();
                        profileIDs.Add(profileID);
                        Properties.Settings.Default.BuiltinProfileIds = profileIDs.ToArray();

                    }
                    Properties.Settings.Default.BuiltinProfile = e.ProfileAdded.ModelName;
                    fBuiltinProfileCombo_Click(this, EventArgs.Empty);

                    if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kBuiltinSpeakers)
                    {
                        OnProfileSelected(fBuiltinProfileCombo, EventArgs.Empty);
                    }
                    else
                    {
                        // force update and initSettings
                        parent.ControlsPage.fBuiltinRadio.PerformClick();
                    }
                    break;
                // Same steps for external speakers, using ExternalProfileIds and the external
                // radio.
                case Properties.Settings.OutputTypes.kExternalSpeakers:
                    int[] externalIDs = Properties.Settings.Default.ExternalProfileIds;
                    if (!externalIDs.Contains(profileID))
                    {
                        List<int> profileIDs = externalIDs.ToList();
                        profileIDs.Add(profileID);
                        Properties.Settings.Default.ExternalProfileIds = profileIDs.ToArray();

                    }
                    Properties.Settings.Default.ExternalProfile = e.ProfileAdded.ModelName;
                    fExternalProfileCombo_Click(this, EventArgs.Empty);

                    if (Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kExternalSpeakers)
                    {
                        OnProfileSelected(fExternalProfileCombo, EventArgs.Empty);
                    }
                    else
                    {
                        // force update and initSettings
                        parent.ControlsPage.fExternalRadio.PerformClick();
                    }
                    break;
            }
            // Stores the updated id arrays and profile names in every case.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Sets the form's background from the colour dialog and keeps it in MainBgColor.
        /// Cancelling the dialog leaves both unchanged.
        /// </summary>
        private void OnSetBgColor(object sender, EventArgs e)
        {
            DialogResult result = fColorDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                FindForm().BackColor = fColorDialog.Color;
                Properties.Settings.Default.MainBgColor = fColorDialog.Color;
            }
        }

        /// <summary>
        /// Stores the newly selected profile name for the drop-down that raised the event and sets
        /// the stereo gain of both the music and the movies settings to -1. The profile data is
        /// loaded into the driver only when that drop-down's kind is the active OutputType, so
        /// picking a profile for an inactive kind only updates settings.
        /// </summary>
        private void OnProfileSelected(object sender, EventArgs e)
        {
            // do not process if in constructor
            if (fIsInConstructor)
            {
                return;
            }

            CustomDropDown control = (CustomDropDown)sender;
            DPSDriverManager DPSMgr = DPSDriverManager.Instance;
            Properties.Settings settings = Properties.Settings.Default;

            string selected = control.Text;
            if (control == fHeadphoneProfileCombo)
            {
                settings.HeadphoneProfile = selected;
                // The -1 gain values are written whether or not this kind is the active one.
                settings.HeadphoneMusic.SpeakerStereoGain = -1;
                settings.HeadphoneMovies.SpeakerStereoGain = -1;
                if (settings.OutputType == (int)Properties.Settings.OutputTypes.kHeadphones)
                {
                    ProfileInfo headphoneProfile = (ProfileInfo)control.SelectedMenuItemTag();
                    // Fetches the profile data for the selected tag's ProfileId and the stored
                    // ContentType plus one, the same lookup InitDpsSettings uses.
                    string headphoneProfileData = ProfileDb2Manager.Instance.ProfileDataForIdContentType(headphoneProfile.ProfileId, settings.ContentType+1);
                    DPSMgr.DPSLoadPresetBuffer(headphoneProfileData);
                }
            }
            else if (control == fBuiltinProfileCombo)
            {
                settings.BuiltinProfile = selected;
                settings.BuiltInMusic.SpeakerStereoGain = -1;
                settings.BuiltInMovies.SpeakerStereoGain = -1;
                if (settings.OutputType == (int)Properties.Settings.OutputTypes.kBuiltinSpeakers)
                {
                    ProfileInfo builtInProfile = (ProfileInfo)control.SelectedMenuItemTag();
                    string builtInProfileData = ProfileDb2Manager.Instance.ProfileDataForIdContentType(builtInProfile.ProfileId, settings.ContentType+1);
                    DPSMgr.DPSLoadPresetBuffer(builtInProfileData);
                }
            }
            else if (control == fExternalProfileCombo)
            {
                settings.ExternalProfile = selected;
                settings.ExternalMusic.SpeakerStereoGain = -1;
                settings.ExternalMovies.SpeakerStereoGain = -1;
                if (settings.OutputType == (int)Properties.Settings.OutputTypes.kExternalSpeakers)
                {
                    ProfileInfo externalProfile = (ProfileInfo)control.SelectedMenuItemTag();
                    string externalProfileData = ProfileDb2Manager.Instance.ProfileDataForIdContentType(externalProfile.ProfileId, settings.ContentType+1);
                    DPSMgr.DPSLoadPresetBuffer(externalProfileData);
                }
            }
        }

        /// <summary>
        /// Handles a remove request from a profile drop-down. It may first confirm with
        /// RemoveProfileAlert, then drops the profile's id from that kind's id list, and saves
        /// settings on every path, including a cancelled dialog.
        /// </summary>
        private void OnProfileRemoved(object sender, RemoveEventArgs e)
        {
            // do not process if in constructor
            if (fIsInConstructor)
            {
                return;
            }

            CustomDropDown control = (CustomDropDown)sender;
            Properties.Settings settings = Properties.Settings.Default;

            bool doRemoval = true;
            if (settings.ShowRemoveProfileAlert)
            {
                RemoveProfileAlert alert = new RemoveProfileAlert();
                if (alert.ShowDialog() != DialogResult.OK)
                {
                    doRemoval = false;
                }
                else
                {
                    // Ticking the dialog's "don't show again" option turns the alert off for later
                    // removals, but only when the user confirms with OK.
                    settings.ShowRemoveProfileAlert = !alert.DontShowAgain;
                }
                alert.Dispose();
            }

            if (doRemoval)
            {
                // remove the ProfileId from the profile ID array
                // and change the selected to the first profile if we have more than 1
                int removeId = ((ProfileInfo)e.RemovedMenuItem.Tag).ProfileId;
                string removedModelName = ((ProfileInfo)e.RemovedMenuItem.Tag).ModelName;

                if (control == fHeadphoneProfileCombo)
                {
                    int[] profileIDs = settings.HeadphoneProfileIds;
                    // A profile counts as active when its kind is the current OutputType and its
                    // name is the saved choice. Active profiles are never removed.
                    bool activeProfile = ((settings.OutputType == (int)Properties.Settings.OutputTypes.kHeadphones) && (settings.HeadphoneProfile == removedModelName));
                    // Requires at least two ids, so a kind never loses its last profile. For
                    // example, removing id 7 from [3, 7] while it is inactive leaves [3], but a
                    // list holding only [7] is left unchanged.
                    if ((profileIDs.Length > 1) && !activeProfile)
                    {
                        profileIDs = profileIDs.Where(val => val != removeId).ToArray();
                        settings.HeadphoneProfileIds = profileIDs;

                        // if the current profile was selected make the 1st profile in the list current
                        if (settings.HeadphoneProfile == removedModelName)
                        {
                            settings.HeadphoneProfile = "";
                            fHeadphoneProfileCombo_Click(this, EventArgs.Empty);
                        }
                    }
                }
                else if (control == fBuiltinProfileCombo)
                {
                    // Same removal rules for built-in speakers, using BuiltinProfileIds and
                    // BuiltinProfile.
                    int[] profileIDs = settings.BuiltinProfileIds;
                    bool activeProfile = ((settings.OutputType == (int)Properties.Settings.OutputTypes.kBuiltinSpeakers) && (settings.BuiltinProfile == removedModelName));
                    if ((profileIDs.Length > 1) && !activeProfile)
                    {
                        profileIDs = profileIDs.Where(val => val != removeId).ToArray();
                        settings.BuiltinProfileIds = profileIDs;
                        // if the current profile was selected make the 1st profile in the list current
                        if (settings.BuiltinProfile == removedModelName)
                        {
                            settings.BuiltinProfile = "";
                            fBuiltinProfileCombo_Click(this, EventArgs.Empty);
                        }
                    }

                }
                else if (control == fExternalProfileCombo)
                {
                    // Same removal rules for external speakers, using ExternalProfileIds and
                    // ExternalProfile.
                    int[] profileIDs = settings.ExternalProfileIds;
                    bool activeProfile = ((settings.OutputType == (int)Properties.Settings.OutputTypes.kExternalSpeakers) && (settings.ExternalProfile == removedModelName));
                    if ((profileIDs.Length > 1) && !activeProfile)
                    {
                        profileIDs = profileIDs.Where(val => val != removeId).ToArray();
                        settings.ExternalProfileIds = profileIDs;

                        // if the current profile was selected make the 1st profile in the list current
                        if (settings.ExternalProfile == removedModelName)
                        {
                            settings.ExternalProfile = "";
                            fExternalProfileCombo_Click(this, EventArgs.Empty);
                        }
                    }
                }
            }
            settings.Save();
        }

        /// <summary>
        /// Stores the device chosen in an output drop-down under that kind's setting.
        /// SetOutputDevice is called only when that kind is the active OutputType, so other kinds
        /// take effect when InitDpsSettings runs for them.
        /// </summary>
        private void OnOutputSelected(object sender, EventArgs e)
        {
            // do not process if in constructor
            if (fIsInConstructor)
            {
                return;
            }

            CustomDropDown control = (CustomDropDown)sender;
            DPSDriverManager DPSMgr = DPSDriverManager.Instance;
            Properties.Settings settings = Properties.Settings.Default;

            string selected = control.Text;
            if (control == fHeadphoneOutputCombo)
            {
                settings.HeadphoneAudioOut = selected;
                if (settings.OutputType == (int)Properties.Settings.OutputTypes.kHeadphones)
                {
                    DPSMgr.SetOutputDevice(selected);
                }
            }
            else if (control == fBuiltinOutputCombo)
            {
                settings.BuiltinAudioOut = selected;
                if (settings.OutputType == (int)Properties.Settings.OutputTypes.kBuiltinSpeakers)
                {
                    DPSMgr.SetOutputDevice(selected);
                }
            }
            else if (control == fExternalOutputCombo)
            {
                settings.ExternalAudioOut = selected;
                if (settings.OutputType == (int)Properties.Settings.OutputTypes.kExternalSpeakers)
                {
                    DPSMgr.SetOutputDevice(selected);
                }
            }
        }

        /// <summary>
        /// Clicking a section's title does the same as clicking the matching radio on ControlsPage,
        /// so the output type changes through one path.
        /// </summary>
        private void fHeadphoneLabel_Click(object sender, EventArgs e)
        {
            var parent = FindForm() as MainForm;
            parent.ControlsPage.fHeadphoneRadio.PerformClick();
        }

        private void fBuiltinLabel_Click(object sender, EventArgs e)
        {
            var parent = FindForm() as MainForm;
            parent.ControlsPage.fBuiltinRadio.PerformClick();
        }

        private void fExternalLabel_Click(object sender, EventArgs e)
        {
            var parent = FindForm() as MainForm;
            parent.ControlsPage.fExternalRadio.PerformClick();
        }

        /// <summary>
        /// Stores the tooltip choice and asks the main form to apply it. It returns early during
        /// construction, when the form may not yet be reachable.
        /// </summary>
        private void fToolTipCheck_CheckedChanged(object sender, EventArgs e)
        {
			// do not process this if we are in the constructor
            if (fIsInConstructor) return;

            Properties.Settings.Default.ToolTipsEnabled = fToolTipCheck.Checked;
            var parent = FindForm() as MainForm;
            parent.EnableToolTips();
        }

        /// <summary>
        /// A skin change is applied only by restarting. SkinName and IsRestarting are saved before
        /// Application.Restart, so the new process can read them, and nothing happens if the
        /// warning is not accepted.
        /// </summary>
        private void OnSetSkin(object sender, EventArgs e)
        {
            if (DialogResult.OK == DpsMessages.ShowWarningPrompt(Properties.Resources.SetSkinWarn))
            {
                Properties.Settings.Default.SkinName = fSkinCombo.Text;
                Properties.Settings.Default.IsRestarting = true;
                Properties.Settings.Default.Save();
                Application.Restart();
            }
        }

        /// <summary>
        /// Stores the visualizer choice and passes it straight to the driver library's RTA switch,
        /// with no constructor check.
        /// </summary>
        private void fVisualizerCheck_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.VisualizerEnabled = fVisualizerCheck.Checked;
            DPSDriverManager.DPSDriverLib_SetRtaEnabled(fVisualizerCheck.Checked);
        }

        /// <summary>
        /// Only stores the choice. It is read elsewhere when the application starts.
        /// </summary>
        private void fAdjVolumeCheck_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AdjustVolumeOnStartup = fAdjVolumeCheck.Checked;
        }

        /// <summary>
        /// Opens the Windows Sound control panel by running control.exe from the windir system32
        /// folder with the /name Microsoft.Sound argument. Disposing the Process object after Start
        /// releases this app's handle but leaves the started panel running.
        /// </summary>
        private void OnSysAudioSettings(object sender, EventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = Environment.GetEnvironmentVariable("windir") + @"\system32\control.exe";
            process.StartInfo.Arguments = "/name Microsoft.Sound";
            process.Start();
            process.Dispose();
        }

				/// <summary>
				/// Releases the designer components and, when disposing, the hand-made tooltip,
				/// before base disposal of the child controls.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
					if (disposing && (components != null))
					{
						components.Dispose();
					}
					// The tooltip is not in components.
					if (disposing)
						fSettingsToolTip.Dispose();
					base.Dispose(disposing);
				}

				/// <summary>
				/// Designer layout for the page: it creates the controls, sets their fonts,
				/// colours, positions and resource images, and wires the handlers for the label
				/// clicks, check boxes and buttons. Controls.Add order sets z-order, with the first
				/// added in front, so fSelectionBg and fSelectionLine, added last, are drawn behind
				/// the labels and drop-downs. Constructor code later moves four of these controls,
				/// and PlaceSelectionBg moves the selection controls.
				/// </summary>
				private void InitializeComponent()
				{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPage));
            this.fColorDialog = new System.Windows.Forms.ColorDialog();
            this.fBuiltinLabel = new System.Windows.Forms.Label();
            this.fExternalLabel = new System.Windows.Forms.Label();
            this.fHeadphoneLabel = new System.Windows.Forms.Label();
            this.fSelectionLine = new DPSApp2.Custom_Controls.SelectionLine();
            this.fExternalOutputCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fExternalProfileCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fBuiltinOutputCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fBuiltinProfileCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.customLabel5 = new DPSApp2.Custom_Controls.CustomLabel();
            this.customLabel6 = new DPSApp2.Custom_Controls.CustomLabel();
            this.customLabel1 = new DPSApp2.Custom_Controls.CustomLabel();
            this.customLabel4 = new DPSApp2.Custom_Controls.CustomLabel();
            this.customLabel3 = new DPSApp2.Custom_Controls.CustomLabel();
            this.fHeadphoneOutputCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.customLabel2 = new DPSApp2.Custom_Controls.CustomLabel();
            this.fHeadphoneProfileCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fSelectionBg = new DPSApp2.Custom_Controls.SelectionBg();
            this.fToolTipCheck = new System.Windows.Forms.CheckBox();
            this.fSkinCombo = new DPSApp2.Custom_Controls.CustomDropDown();
            this.fSetSkinButton = new CustomButton();
            this.fVisualizerCheck = new System.Windows.Forms.CheckBox();
            this.fAdjVolumeCheck = new System.Windows.Forms.CheckBox();
            this.fSysAudioButton = new CustomButton();
            this.SuspendLayout();
            // 
            // fBuiltinLabel
            // 
            this.fBuiltinLabel.AutoSize = true;
            this.fBuiltinLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fBuiltinLabel.ForeColor = System.Drawing.Color.White;
            this.fBuiltinLabel.Location = new System.Drawing.Point(46, 127);
            this.fBuiltinLabel.Name = "fBuiltinLabel";
            this.fBuiltinLabel.Size = new System.Drawing.Size(142, 17);
            this.fBuiltinLabel.TabIndex = 16;
            this.fBuiltinLabel.Text = "BUILT-IN SPEAKERS";
            this.fBuiltinLabel.Click += new System.EventHandler(this.fBuiltinLabel_Click);
            // 
            // fExternalLabel
            // 
            this.fExternalLabel.AutoSize = true;
            this.fExternalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fExternalLabel.ForeColor = System.Drawing.Color.White;
            this.fExternalLabel.Location = new System.Drawing.Point(46, 241);
            this.fExternalLabel.Name = "fExternalLabel";
            this.fExternalLabel.Size = new System.Drawing.Size(158, 17);
            this.fExternalLabel.TabIndex = 21;
            this.fExternalLabel.Text = "EXTERNAL SPEAKERS";
            this.fExternalLabel.Click += new System.EventHandler(this.fExternalLabel_Click);
            // 
            // fHeadphoneLabel
            // 
            this.fHeadphoneLabel.AutoSize = true;
            this.fHeadphoneLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fHeadphoneLabel.ForeColor = System.Drawing.Color.White;
            this.fHeadphoneLabel.Location = new System.Drawing.Point(46, 19);
            this.fHeadphoneLabel.Name = "fHeadphoneLabel";
            this.fHeadphoneLabel.Size = new System.Drawing.Size(104, 17);
            this.fHeadphoneLabel.TabIndex = 11;
            this.fHeadphoneLabel.Text = "HEADPHONES";
            this.fHeadphoneLabel.Click += new System.EventHandler(this.fHeadphoneLabel_Click);
            // 
            // fSelectionLine
            // 
            this.fSelectionLine.BackColor = System.Drawing.Color.Transparent;
            this.fSelectionLine.ForeColor = System.Drawing.Color.LightGray;
            this.fSelectionLine.Location = new System.Drawing.Point(0, 69);
            this.fSelectionLine.Name = "fSelectionLine";
            this.fSelectionLine.Size = new System.Drawing.Size(40, 150);
            this.fSelectionLine.TabIndex = 35;
            // 
            // fExternalOutputCombo
            // 
            this.fExternalOutputCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fExternalOutputCombo.BackgroundImage")));
            this.fExternalOutputCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fExternalOutputCombo.FlatAppearance.BorderSize = 0;
            this.fExternalOutputCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fExternalOutputCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fExternalOutputCombo.ForeColor = System.Drawing.Color.White;
            this.fExternalOutputCombo.HasRemoveButton = false;
            this.fExternalOutputCombo.Image = ((System.Drawing.Image)(resources.GetObject("fExternalOutputCombo.Image")));
            this.fExternalOutputCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fExternalOutputCombo.Location = new System.Drawing.Point(50, 291);
            this.fExternalOutputCombo.MouseHoverEnabled = false;
            this.fExternalOutputCombo.Name = "fExternalOutputCombo";
            this.fExternalOutputCombo.Size = new System.Drawing.Size(226, 23);
            this.fExternalOutputCombo.TabIndex = 32;
            this.fExternalOutputCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fExternalOutputCombo.UseVisualStyleBackColor = true;
            // 
            // fExternalProfileCombo
            // 
            this.fExternalProfileCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fExternalProfileCombo.BackgroundImage")));
            this.fExternalProfileCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fExternalProfileCombo.FlatAppearance.BorderSize = 0;
            this.fExternalProfileCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fExternalProfileCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fExternalProfileCombo.ForeColor = System.Drawing.Color.White;
            this.fExternalProfileCombo.HasRemoveButton = false;
            this.fExternalProfileCombo.Image = ((System.Drawing.Image)(resources.GetObject("fExternalProfileCombo.Image")));
            this.fExternalProfileCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fExternalProfileCombo.Location = new System.Drawing.Point(50, 261);
            this.fExternalProfileCombo.MouseHoverEnabled = false;
            this.fExternalProfileCombo.Name = "fExternalProfileCombo";
            this.fExternalProfileCombo.Size = new System.Drawing.Size(225, 23);
            this.fExternalProfileCombo.TabIndex = 31;
            this.fExternalProfileCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fExternalProfileCombo.UseVisualStyleBackColor = true;
            // 
            // fBuiltinOutputCombo
            // 
            this.fBuiltinOutputCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fBuiltinOutputCombo.BackgroundImage")));
            this.fBuiltinOutputCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fBuiltinOutputCombo.FlatAppearance.BorderSize = 0;
            this.fBuiltinOutputCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fBuiltinOutputCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fBuiltinOutputCombo.ForeColor = System.Drawing.Color.White;
            this.fBuiltinOutputCombo.HasRemoveButton = false;
            this.fBuiltinOutputCombo.Image = ((System.Drawing.Image)(resources.GetObject("fBuiltinOutputCombo.Image")));
            this.fBuiltinOutputCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fBuiltinOutputCombo.Location = new System.Drawing.Point(49, 177);
            this.fBuiltinOutputCombo.MouseHoverEnabled = false;
            this.fBuiltinOutputCombo.Name = "fBuiltinOutputCombo";
            this.fBuiltinOutputCombo.Size = new System.Drawing.Size(226, 23);
            this.fBuiltinOutputCombo.TabIndex = 30;
            this.fBuiltinOutputCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fBuiltinOutputCombo.UseVisualStyleBackColor = true;
            // 
            // fBuiltinProfileCombo
            // 
            this.fBuiltinProfileCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fBuiltinProfileCombo.BackgroundImage")));
            this.fBuiltinProfileCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fBuiltinProfileCombo.FlatAppearance.BorderSize = 0;
            this.fBuiltinProfileCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fBuiltinProfileCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fBuiltinProfileCombo.ForeColor = System.Drawing.Color.White;
            this.fBuiltinProfileCombo.HasRemoveButton = false;
            this.fBuiltinProfileCombo.Image = ((System.Drawing.Image)(resources.GetObject("fBuiltinProfileCombo.Image")));
            this.fBuiltinProfileCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fBuiltinProfileCombo.Location = new System.Drawing.Point(49, 147);
            this.fBuiltinProfileCombo.MouseHoverEnabled = false;
            this.fBuiltinProfileCombo.Name = "fBuiltinProfileCombo";
            this.fBuiltinProfileCombo.Size = new System.Drawing.Size(226, 23);
            this.fBuiltinProfileCombo.TabIndex = 29;
            this.fBuiltinProfileCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fBuiltinProfileCombo.UseVisualStyleBackColor = true;
            // 
            // customLabel5
            // 
            this.customLabel5.AutoSize = true;
            this.customLabel5.BackColor = System.Drawing.Color.Transparent;
            this.customLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel5.ForeColor = System.Drawing.Color.White;
            this.customLabel5.Location = new System.Drawing.Point(282, 265);
            this.customLabel5.Name = "customLabel5";
            this.customLabel5.Size = new System.Drawing.Size(58, 15);
            this.customLabel5.TabIndex = 20;
            this.customLabel5.Text = "PROFILE";
            // 
            // customLabel6
            // 
            this.customLabel6.AutoSize = true;
            this.customLabel6.BackColor = System.Drawing.Color.Transparent;
            this.customLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel6.ForeColor = System.Drawing.Color.White;
            this.customLabel6.Location = new System.Drawing.Point(282, 295);
            this.customLabel6.Name = "customLabel6";
            this.customLabel6.Size = new System.Drawing.Size(56, 15);
            this.customLabel6.TabIndex = 19;
            this.customLabel6.Text = "OUTPUT";
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(282, 151);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(58, 15);
            this.customLabel1.TabIndex = 15;
            this.customLabel1.Text = "PROFILE";
            // 
            // customLabel4
            // 
            this.customLabel4.AutoSize = true;
            this.customLabel4.BackColor = System.Drawing.Color.Transparent;
            this.customLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel4.ForeColor = System.Drawing.Color.White;
            this.customLabel4.Location = new System.Drawing.Point(282, 181);
            this.customLabel4.Name = "customLabel4";
            this.customLabel4.Size = new System.Drawing.Size(56, 15);
            this.customLabel4.TabIndex = 14;
            this.customLabel4.Text = "OUTPUT";
            // 
            // customLabel3
            // 
            this.customLabel3.AutoSize = true;
            this.customLabel3.BackColor = System.Drawing.Color.Transparent;
            this.customLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel3.ForeColor = System.Drawing.Color.White;
            this.customLabel3.Location = new System.Drawing.Point(282, 43);
            this.customLabel3.Name = "customLabel3";
            this.customLabel3.Size = new System.Drawing.Size(58, 15);
            this.customLabel3.TabIndex = 10;
            this.customLabel3.Text = "PROFILE";
            // 
            // fHeadphoneOutputCombo
            // 
            this.fHeadphoneOutputCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fHeadphoneOutputCombo.BackgroundImage")));
            this.fHeadphoneOutputCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fHeadphoneOutputCombo.FlatAppearance.BorderSize = 0;
            this.fHeadphoneOutputCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fHeadphoneOutputCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fHeadphoneOutputCombo.ForeColor = System.Drawing.Color.White;
            this.fHeadphoneOutputCombo.HasRemoveButton = false;
            this.fHeadphoneOutputCombo.Image = ((System.Drawing.Image)(resources.GetObject("fHeadphoneOutputCombo.Image")));
            this.fHeadphoneOutputCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fHeadphoneOutputCombo.Location = new System.Drawing.Point(50, 69);
            this.fHeadphoneOutputCombo.MouseHoverEnabled = false;
            this.fHeadphoneOutputCombo.Name = "fHeadphoneOutputCombo";
            this.fHeadphoneOutputCombo.Size = new System.Drawing.Size(226, 23);
            this.fHeadphoneOutputCombo.TabIndex = 26;
            this.fHeadphoneOutputCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fHeadphoneOutputCombo.UseVisualStyleBackColor = true;
            // 
            // customLabel2
            // 
            this.customLabel2.AutoSize = true;
            this.customLabel2.BackColor = System.Drawing.Color.Transparent;
            this.customLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel2.ForeColor = System.Drawing.Color.White;
            this.customLabel2.Location = new System.Drawing.Point(282, 73);
            this.customLabel2.Name = "customLabel2";
            this.customLabel2.Size = new System.Drawing.Size(56, 15);
            this.customLabel2.TabIndex = 9;
            this.customLabel2.Text = "OUTPUT";
            // 
            // fHeadphoneProfileCombo
            // 
            this.fHeadphoneProfileCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fHeadphoneProfileCombo.BackgroundImage")));
            this.fHeadphoneProfileCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fHeadphoneProfileCombo.FlatAppearance.BorderSize = 0;
            this.fHeadphoneProfileCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fHeadphoneProfileCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fHeadphoneProfileCombo.ForeColor = System.Drawing.Color.White;
            this.fHeadphoneProfileCombo.HasRemoveButton = false;
            this.fHeadphoneProfileCombo.Image = ((System.Drawing.Image)(resources.GetObject("fHeadphoneProfileCombo.Image")));
            this.fHeadphoneProfileCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fHeadphoneProfileCombo.Location = new System.Drawing.Point(49, 39);
            this.fHeadphoneProfileCombo.MouseHoverEnabled = false;
            this.fHeadphoneProfileCombo.Name = "fHeadphoneProfileCombo";
            this.fHeadphoneProfileCombo.Size = new System.Drawing.Size(226, 23);
            this.fHeadphoneProfileCombo.TabIndex = 25;
            this.fHeadphoneProfileCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fHeadphoneProfileCombo.UseVisualStyleBackColor = true;
            // 
            // fSelectionBg
            // 
            this.fSelectionBg.BackColor = System.Drawing.Color.Transparent;
            this.fSelectionBg.ForeColor = System.Drawing.Color.LightGray;
            this.fSelectionBg.Location = new System.Drawing.Point(36, 15);
            this.fSelectionBg.Name = "fSelectionBg";
            this.fSelectionBg.Size = new System.Drawing.Size(310, 100);
            this.fSelectionBg.TabIndex = 34;
            // 
            // fToolTipCheck
            // 
            this.fToolTipCheck.AutoSize = true;
            this.fToolTipCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fToolTipCheck.ForeColor = System.Drawing.Color.White;
            this.fToolTipCheck.Location = new System.Drawing.Point(58, 387);
            this.fToolTipCheck.Name = "fToolTipCheck";
            this.fToolTipCheck.Size = new System.Drawing.Size(134, 19);
            this.fToolTipCheck.TabIndex = 36;
            this.fToolTipCheck.Text = "ENABLE TOOLTIPS";
            this.fToolTipCheck.UseVisualStyleBackColor = true;
            this.fToolTipCheck.CheckedChanged += new System.EventHandler(this.fToolTipCheck_CheckedChanged);
            // 
            // fSkinCombo
            // 
            this.fSkinCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fSkinCombo.BackgroundImage")));
            this.fSkinCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSkinCombo.FlatAppearance.BorderSize = 0;
            this.fSkinCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fSkinCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fSkinCombo.ForeColor = System.Drawing.Color.White;
            this.fSkinCombo.HasRemoveButton = false;
            this.fSkinCombo.Image = ((System.Drawing.Image)(resources.GetObject("fSkinCombo.Image")));
            this.fSkinCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fSkinCombo.Location = new System.Drawing.Point(49, 344);
            this.fSkinCombo.MouseHoverEnabled = false;
            this.fSkinCombo.Name = "fSkinCombo";
            this.fSkinCombo.Size = new System.Drawing.Size(188, 23);
            this.fSkinCombo.TabIndex = 38;
            this.fSkinCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fSkinCombo.UseVisualStyleBackColor = true;
            // 
            // fSetSkinButton
            // 
            this.fSetSkinButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fSetSkinButton.ForeColor = System.Drawing.Color.White;
            this.fSetSkinButton.Location = new System.Drawing.Point(243, 344);
            this.fSetSkinButton.Name = "fSetSkinButton";
            this.fSetSkinButton.Size = new System.Drawing.Size(68, 23);
            this.fSetSkinButton.TabIndex = 39;
            this.fSetSkinButton.Text = "SET SKIN";
            this.fSetSkinButton.Click += new System.EventHandler(this.OnSetSkin);
            // 
            // fVisualizerCheck
            // 
            this.fVisualizerCheck.AutoSize = true;
            this.fVisualizerCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fVisualizerCheck.ForeColor = System.Drawing.Color.White;
            this.fVisualizerCheck.Location = new System.Drawing.Point(58, 412);
            this.fVisualizerCheck.Name = "fVisualizerCheck";
            this.fVisualizerCheck.Size = new System.Drawing.Size(144, 19);
            this.fVisualizerCheck.TabIndex = 40;
            this.fVisualizerCheck.Text = "ENABLE VISUALIZER";
            this.fVisualizerCheck.UseVisualStyleBackColor = true;
            this.fVisualizerCheck.CheckedChanged += new System.EventHandler(this.fVisualizerCheck_CheckedChanged);
            // 
            // fAdjVolumeCheck
            // 
            this.fAdjVolumeCheck.AutoSize = true;
            this.fAdjVolumeCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAdjVolumeCheck.ForeColor = System.Drawing.Color.White;
            this.fAdjVolumeCheck.Location = new System.Drawing.Point(58, 437);
            this.fAdjVolumeCheck.Name = "fAdjVolumeCheck";
            this.fAdjVolumeCheck.Size = new System.Drawing.Size(162, 19);
            this.fAdjVolumeCheck.TabIndex = 41;
            this.fAdjVolumeCheck.Text = "AUTO-ADJUST VOLUME";
            this.fAdjVolumeCheck.UseVisualStyleBackColor = true;
            this.fAdjVolumeCheck.CheckedChanged += new System.EventHandler(this.fAdjVolumeCheck_CheckedChanged);
            // 
            // fSysAudioButton
            // 
            this.fSysAudioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fSysAudioButton.ForeColor = System.Drawing.Color.White;
            this.fSysAudioButton.Location = new System.Drawing.Point(49, 461);
            this.fSysAudioButton.Name = "fSysAudioButton";
            this.fSysAudioButton.Size = new System.Drawing.Size(170, 23);
            this.fSysAudioButton.TabIndex = 42;
            this.fSysAudioButton.Text = "SYSTEM AUDIO SETTINGS";
            this.fSysAudioButton.Click += new System.EventHandler(this.OnSysAudioSettings);
            // 
            // SettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.fSysAudioButton);
            this.Controls.Add(this.fAdjVolumeCheck);
            this.Controls.Add(this.fVisualizerCheck);
            this.Controls.Add(this.fSetSkinButton);
            this.Controls.Add(this.fSkinCombo);
            this.Controls.Add(this.fToolTipCheck);
            this.Controls.Add(this.fExternalOutputCombo);
            this.Controls.Add(this.fExternalProfileCombo);
            this.Controls.Add(this.fBuiltinOutputCombo);
            this.Controls.Add(this.fBuiltinProfileCombo);
            this.Controls.Add(this.fExternalLabel);
            this.Controls.Add(this.customLabel5);
            this.Controls.Add(this.customLabel6);
            this.Controls.Add(this.fBuiltinLabel);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.customLabel4);
            this.Controls.Add(this.customLabel3);
            this.Controls.Add(this.fHeadphoneOutputCombo);
            this.Controls.Add(this.customLabel2);
            this.Controls.Add(this.fHeadphoneProfileCombo);
            this.Controls.Add(this.fHeadphoneLabel);
            this.Controls.Add(this.fSelectionBg);
            this.Controls.Add(this.fSelectionLine);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SettingsPage";
            this.Size = new System.Drawing.Size(374, 514);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		}
}
