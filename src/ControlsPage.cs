/*
 * Builds the DPS controls page: the constructor restores saved choices from Properties.Settings
 * and the skin, pushes them to DPSDriverManager, and then the CheckedChanged handlers keep the
 * driver, the saved settings and DPSStatsD in step with the radios. Many handlers fire from code
 * as well as clicks, because setting a Checked property raises the same events that
 * InitializeComponent wired. The two flags below mark those programmatic passes so that they skip
 * saving or messaging. A trial timer that may fire off the UI thread is marshalled back before it
 * forces DPS off.
 */
using System;
using System.Timers;
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    public partial class ControlsPage : UserControl
    {
        /// <summary>
        /// Set while OnOutputSwitched runs, and while OnLoad turns Hear off, so that forcing Hear
        /// off does not overwrite the saved Hear choice through OnHearSwitched.
        /// </summary>
        private bool fIsSettingOutput = false;
        /// <summary>
        /// True only for the constructor body after InitializeComponent, so OnDpsSwitched can skip
        /// the not-activated message that the startup assignment of fBButton.Checked would
        /// otherwise show.
        /// </summary>
        private bool fIsInConstructor = false;

        public ControlsPage()
        {
            // Must run first, because it creates the controls and wires the handlers that every
            // Checked assignment below relies on.
            InitializeComponent();

            fIsInConstructor = true;

            fBButton.CheckedImage = SkinManager.Instance.BButtonOn;
            fBButton.UncheckedImage = SkinManager.Instance.BButtonOff;

            // The designer stores a literal backslash-n here, so the real line break is set in
            // code.
            fStereoLabel.Text = "STEREO\nCONTROLS";

            string lDpsLabel = SkinManager.Instance.SkinFonts.DpsLabel;

            // A skin label that is null or empty falls back to the default text.
            if (null != lDpsLabel &&
                lDpsLabel.Length >  0)
            {
                fDpsLabel.Text = lDpsLabel;
            }
            else
            {
                fDpsLabel.Text = "DPS";
            }

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;

            // Tooltips
            fControlsToolTip.SetToolTip(fDpsOnRadio, DpsToolTips.TTipDpsOnOff);
            fControlsToolTip.SetToolTip(fDpsOffRadio, DpsToolTips.TTipDpsOnOff);
            fControlsToolTip.SetToolTip(fBButton, DpsToolTips.TTipDpsOnOff);

            fControlsToolTip.SetToolTip(fHeadphoneRadio, DpsToolTips.TTipHeadphones);
            fControlsToolTip.SetToolTip(fBuiltinRadio, DpsToolTips.TTipBuiltIn);
            fControlsToolTip.SetToolTip(fExternalRadio, DpsToolTips.TTipExternal);

            fControlsToolTip.SetToolTip(fMusicRadio, "Normal mode");
            fControlsToolTip.SetToolTip(fMoviesRadio, "Strong mode");

            fControlsToolTip.SetToolTip(fHearOnRadio, DpsToolTips.TTipHear);
            fControlsToolTip.SetToolTip(fHearOffRadio, DpsToolTips.TTipHear);

            fControlsToolTip.SetToolTip(fStereoOnRadio, DpsToolTips.TTipStereoWidenOnOff);
            fControlsToolTip.SetToolTip(fStereoOffRadio, DpsToolTips.TTipStereoWidenOnOff);

            bool DpsIsOn;

            // When the beta has expired, the saved DpsIsOn is ignored and the DPS controls are
            // disabled; OnDpsSwitched returns early in this state, so the saved value is left
            // unchanged.
            if (BetaTrialMgr.BetaExpired)
            {
                DpsIsOn = false;

                fBButton.Enabled = false;
                fDpsOnRadio.Enabled = false;
            }
            else
                DpsIsOn = Properties.Settings.Default.DpsIsOn;

            // If this changes the check state, OnDpsSwitched runs with the button as sender; with
            // credentials present it falls through to sync the radios, driver and setting, and the
            // fIsInConstructor flag only suppresses the message.
            fBButton.Checked = DpsIsOn;

            // The radios are set directly as well, because OnDpsSwitched does not run when the
            // value is unchanged and returns early when the beta has expired.
            fDpsOnRadio.Checked = DpsIsOn;
            fDpsOffRadio.Checked = !DpsIsOn;

            DPSDriverManager.Instance.DPSSetDPSEnabled(DpsIsOn);
            // Stereo widening always starts off in the driver, and its controls are hidden
            // regardless of the saved per-profile value.
            DPSDriverManager.Instance.DPSSetStereoWidenEnabled(false);

            fStereoOnRadio.Checked = false;

            fStereoGroup.Hide();
            fStereoLabel.Hide();

            int OutputType = Properties.Settings.Default.OutputType;
           
            // An unknown stored value matches no case and leaves the designer default, Built-in,
            // checked; each case that changes a radio triggers OnOutputSwitched, which writes
            // OutputType back and raises OutputChanged.
            switch ((Properties.Settings.OutputTypes)OutputType)
            {
                case Properties.Settings.OutputTypes.kBuiltinSpeakers:
                    fBuiltinRadio.Checked = true;
                break;

                case Properties.Settings.OutputTypes.kExternalSpeakers:
                    fExternalRadio.Checked = true;
                break;

                case Properties.Settings.OutputTypes.kHeadphones:
                {
                    fHeadphoneRadio.Checked = true;

                    // Setting fHearOnRadio below also runs OnHearSwitched, which saves this same
                    // value back because fIsSettingOutput is false at this point; OnLoad later
                    // forces Hear off.
                    bool HeadphoneHearOn = Properties.Settings.Default.GetCurrentHeadphoneHearOn();

                    DPSDriverManager.Instance.DPSSetHeadphoneHearEnabled(HeadphoneHearOn);

                    fHearOnRadio.Checked = HeadphoneHearOn;
                }
                break;
            }

            int ContentType = Properties.Settings.Default.ContentType;

            // Any stored value other than kMusic selects Movies; unchecking Music fires
            // OnContentSwitched, which is wired only to the Music radio.
            if ((Properties.Settings.ContentTypes)ContentType == Properties.Settings.ContentTypes.kMusic)
            {
                fMusicRadio.Checked = true;
            }
            else
            {
                fMoviesRadio.Checked = true;
            }

            //  Skinned
            string lMainContentLabel = SkinManager.Instance.SkinFonts.ContentMainLabel;

            if (null != lMainContentLabel &&
                lMainContentLabel.Length > 0)
            {
                fContentLabel.Text = lMainContentLabel;
            }

            string lChoice1Label = SkinManager.Instance.SkinFonts.Content1Label;

            if (null != lChoice1Label &&
                lChoice1Label.Length > 0)
            {
                fMusicRadio.Text = lChoice1Label;
            }

            string lChoice2Label = SkinManager.Instance.SkinFonts.Content2Label;

            if (null != lChoice2Label &&
                lChoice2Label.Length > 0)
            {
                fMoviesRadio.Text = lChoice2Label;
            }

            // Trial period
            BetaTrialMgr.fTrialTimer.Elapsed += new ElapsedEventHandler(OnTrialTimerElapsed);

            // From here on, a button press by a non-activated user with existing credentials shows
            // the message and bails.
            fIsInConstructor = false;
        }

        /// <summary>
        /// Runs after construction and always turns headphone Hear off in both the driver and the
        /// UI; the flag keeps OnHearSwitched from saving this forced value over the user's stored
        /// choice.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            DPSDriverManager.Instance.DPSSetHeadphoneHearEnabled(false);

            fIsSettingOutput = true;
            fHearOnRadio.Checked = false;
            fIsSettingOutput = false;
            fHearGroup.Hide();
            fHearLabel.Hide();
        }

        /// <summary>
        /// Forces DPS off and locks the controls, then sets the tray icon's Tag to the
        /// trial-expired value before showing a 5000 ms balloon; this must run on the UI thread
        /// because it touches controls.
        /// </summary>
        void TrialTimerElapsed()
        {
            fBButton.Enabled = false;
            fDpsOnRadio.Enabled = false;

            fBButton.Checked = false;
            fDpsOnRadio.Checked = false;
            fDpsOffRadio.Checked = true;

            DPSDriverManager.Instance.DPSSetDPSEnabled(false);

            MainForm lMainForm = this.FindForm() as MainForm;
            lMainForm.DpsNotifyIcon.Tag = MainForm.NotifyBalloonTags.kTrialExpiredBalloonTag;
            lMainForm.DpsNotifyIcon.ShowBalloonTip(5000, "IntelliSpeech", Properties.Resources.TrialExpired, System.Windows.Forms.ToolTipIcon.Info);
        }

        delegate void TrialTimerCallback(); // In case this gets called from another thread
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a worker thread, so the work is marshalled with
        /// Invoke, which blocks the timer thread until TrialTimerElapsed returns.
        /// </summary>
        void OnTrialTimerElapsed(Object source, ElapsedEventArgs args)
        {
            if (fBButton.InvokeRequired)
            {
                TrialTimerCallback d = new TrialTimerCallback(TrialTimerElapsed);
                Invoke(d);
            }
        }

        #region Event handlers
        /// <summary>
        /// Undoes only the disabling done on expiry; it does not turn DPS back on.
        /// </summary>
        public void OnDpsWasActivated(object sender, System.EventArgs e)
        {
            fBButton.Enabled = true;
            fDpsOnRadio.Enabled = true;
        }

        /// <summary>
        /// Senders are told apart by type, so any CustomRadioButton takes the radio branch.
        /// Clicking ON sets fBButton, which re-enters this method with the button as sender; that
        /// inner call does the activation check, driver update and save before the outer call
        /// finishes.
        /// </summary>
        public void OnDpsSwitched(object sender, System.EventArgs e)
        {
            if (BetaTrialMgr.BetaExpired ||
                BetaTrialMgr.TrialExpired)
            {
                // No need!
                return;
            }

            if (sender.GetType() == fDpsOnRadio.GetType())
            {
                // Radio
                fBButton.Checked = fDpsOnRadio.Checked;
            }
            else if (sender.GetType() == fBButton.GetType())
            {
                // Button
                if (!DPSDriverManager.Instance.DPSGetDPSEnabled() &&
                    !ActivationPage.AppIsActivated &&
                    !BetaTrialMgr.TrialMode)
                {
                    // First time activation attempt, initialize the trial and tell the user if we are too late...
                    string lEmail;
                    string lSerial;
                    DpsSqlDb.Instance.GetCredentials(out lEmail, out lSerial);

                    if (String.IsNullOrEmpty(lEmail) &&
                        String.IsNullOrEmpty(lSerial))
                    {
                        // First time! Initialize the trial!
                        BetaTrialMgr.StartTrialTimer();
                    }
                    else if (!fIsInConstructor) // Prevent message on startup
                    {
                        DpsMessages.ShowInfoMsg(Properties.Resources.NotActivated);
                        return; // bail
                    }
                }

                // Setting fDpsOnRadio re-enters the radio branch, which assigns fBButton the value
                // it already has, so the recursion stops there.
                fDpsOnRadio.Checked = fBButton.Checked;
                fDpsOffRadio.Checked = !fBButton.Checked;

                DPSDriverManager.Instance.DPSSetDPSEnabled(fBButton.Checked);

                Properties.Settings.Default.DpsIsOn = fBButton.Checked;
            }
            
            DPSStatsD.DpsEnabled(fBButton.Checked);
        }

        /// <summary>
        /// Wired only to the ON radio; it saves to the current profile unless an output switch is
        /// in progress, and raises StereoChanged either way.
        /// </summary>
        private void OnStereoSwitched(object sender, System.EventArgs e)
        {
            DPSDriverManager.Instance.DPSSetStereoWidenEnabled(fStereoOnRadio.Checked);
            
            if (false == fIsSettingOutput)
            {
                Properties.Settings.Default.SetCurrentStereoWideOn(fStereoOnRadio.Checked);
            }

            OnStereoChanged(EventArgs.Empty);
            DPSStatsD.StereoEnabled(fStereoOnRadio.Checked);
        }

        /// <summary>
        /// A content change raises OutputChanged too, so subscribers to OutputChanged are notified
        /// of both kinds of change.
        /// </summary>
        private void OnContentSwitched(object sender, System.EventArgs e)
        {
            if (fMusicRadio.Checked)
            {
                Properties.Settings.Default.ContentType = (int)Properties.Settings.ContentTypes.kMusic;
            }
            else
            {
                Properties.Settings.Default.ContentType = (int)Properties.Settings.ContentTypes.kMovies;
            }

            OnOutputChanged(EventArgs.Empty);

            DPSStatsD.ContentSwitched((Properties.Settings.ContentTypes)Properties.Settings.Default.ContentType);
        }

        /// <summary>
        /// Wired to both Hear radios; it reads fHearOnRadio rather than the sender, so running it
        /// for either radio of the pair makes the same driver call.
        /// </summary>
        private void OnHearSwitched(object sender, System.EventArgs e)
        {
            DPSDriverManager.Instance.DPSSetHeadphoneHearEnabled(fHearOnRadio.Checked);

            if (false == fIsSettingOutput)
            {
                Properties.Settings.Default.SetCurrentHeadphoneHearOn(fHearOnRadio.Checked);
            }

            DPSStatsD.HearEnabled(fHearOnRadio.Checked);
        }

        /// <summary>
        /// Wired to all three output radios, so one switch calls it for the radio losing its check
        /// and for the one gaining it; for example, moving from Built-in to Headphones saves
        /// kHeadphones twice but raises OutputChanged only for the Headphones call.
        /// </summary>
        private void OnOutputSwitched(object sender, System.EventArgs e)
        {
            CustomRadioButton SenderRadioButton = (CustomRadioButton)sender;

            // Keeps the forced Hear-off below from overwriting the saved headphone Hear choice.
            fIsSettingOutput = true;

            if (fBuiltinRadio.Checked)
            {
                Properties.Settings.Default.OutputType = (int)Properties.Settings.OutputTypes.kBuiltinSpeakers;
                fHearGroup.Visible = false;
                fHearLabel.Visible = false;

                fHearOnRadio.Checked = false;
                fHearOffRadio.Checked = true;
            }
            else if (fHeadphoneRadio.Checked)
            {
                // The Headphones branch leaves the Hear controls as they are, so they stay hidden
                // after OnLoad.
                Properties.Settings.Default.OutputType = (int)Properties.Settings.OutputTypes.kHeadphones;
            }
            else if (fExternalRadio.Checked)
            {
                Properties.Settings.Default.OutputType = (int)Properties.Settings.OutputTypes.kExternalSpeakers;
                fHearGroup.Visible = false;
                fHearLabel.Visible = false;

                fHearOnRadio.Checked = false;
                fHearOffRadio.Checked = true;
            }

            DPSStatsD.OutputSwitched((Properties.Settings.OutputTypes)Properties.Settings.Default.OutputType);

            if (SenderRadioButton.Checked)
            {
                OnOutputChanged(EventArgs.Empty);
            }

            fIsSettingOutput = false;
        }
        #endregion

        /// <summary>
        /// Applies the new profile's stereo value; changing the ON radio runs OnStereoSwitched,
        /// which updates the driver, saves the same value back and raises StereoChanged even though
        /// the controls are hidden.
        /// </summary>
        public void OnNewProfileLoaded(object sender, System.EventArgs e)
        {
            bool CurStereoWideOn = Properties.Settings.Default.GetCurrentStereoWideOn();

            fStereoOnRadio.Checked = CurStereoWideOn;
            fStereoOffRadio.Checked = !CurStereoWideOn;
        }
    }
}
