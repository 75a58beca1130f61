/*
 * Starts MainForm, often with a URL command, and checks that tray items, radio buttons and URL
 * commands reach the driver manager, Settings.Default and the visible pages. The driver manager,
 * the credential database, BetaTrialMgr's static fields and the registry all outlive a test, so
 * tests that change them restore them in finally. The trial test fakes an old install date and
 * shortens the static trial timer, then waits for its tick to turn DPS off.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DPSApp2;
using Microsoft.Win32;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void OffCommandAndTrayItemSwitchTheDriver()
        {
            TestApp.ResetSettings();
            // Starting with kUrlCmdOff makes the driver and the saved DpsIsOn setting both begin
            // off, and the tray click then flips them.
            using (MainForm form = TestApp.Start(UrlCommands.CustomUrlCommand.kUrlCmdOff))
            {
                Assert.False(DPSDriverManager.Instance.DPSGetDPSEnabled());
                Assert.False(Settings.Default.DpsIsOn);

                // One tray click is expected to switch on the driver, store DpsIsOn and check the
                // controls page's on radio, all together.
                TestApp.Field<ToolStripMenuItem>(form, "fTrayOnOff").PerformClick();
                Assert.True(DPSDriverManager.Instance.DPSGetDPSEnabled());
                Assert.True(Settings.Default.DpsIsOn);
                Assert.True(form.ControlsPage.fDpsOnRadio.Checked);
            }
        }

        [Fact]
        public void StoredCredentialsTheServerRefusesKeepDpsOffWithNotActivatedMessage()
        {
            TestApp.ResetSettings();
            // These credentials are stored but refused: LicenceServer below is expected to turn
            // this key down at startup.
            DpsSqlDb.Instance.SaveCredentials("user@example.com", "KEY-1");
            try
            {
                using (new LicenceServer())
                using (MainForm form = TestApp.Start(UrlCommands.CustomUrlCommand.kUrlCmdOff))
                {
                    Assert.False(ActivationPage.AppIsActivated);
                    // Turning the switch on must bring up the NotActivated dialog alone and leave
                    // both the driver and the setting off.
                    var shown = TestApp.AnswerDialogs(() => form.ControlsPage.fBButton.Checked = true);
                    Assert.Equal(new[] { DPSApp2.Properties.Resources.NotActivated }, shown);
                    Assert.False(DPSDriverManager.Instance.DPSGetDPSEnabled());
                    Assert.False(Settings.Default.DpsIsOn);
                }
            }
            finally
            {
                // Clearing the shared database keeps this key from reaching later tests.
                DpsSqlDb.Instance.SaveCredentials("", "");
            }
        }

        [Fact]
        public void AfterTheTrialOneTimedSessionEndsWithDpsOffAndExpiredBalloon()
        {
            TestApp.ResetSettings();
            long installDate = BetaTrialMgr.GetInstallDate();
            // The date is set forty days back, which the test expects to lie past the trial.
            SetInstallDate(DateTime.Now.AddDays(-40).Ticks);
            DPSDriverManager.Instance.DPSSetDPSEnabled(false);
            // Only this test's page listens: the pages of earlier tests are gone.
            BetaTrialMgr.fTrialTimer = new System.Timers.Timer();
            try
            {
                using (MainForm form = TestApp.Start(UrlCommands.CustomUrlCommand.kUrlCmdOff))
                {
                    form.ControlsPage.fBButton.Checked = true;
                    Assert.True(BetaTrialMgr.TrialMode);
                    Assert.True(DPSDriverManager.Instance.DPSGetDPSEnabled());
                    Assert.Equal(BetaTrialMgr.TrialTimerSubsequent, BetaTrialMgr.fTrialTimer.Interval);

                    // A 50 ms interval lets the expiry tick arrive within the loop below. The loop
                    // runs up to 300 pumps and stops as soon as the driver is off.
                    BetaTrialMgr.fTrialTimer.Interval = 50;
                    for (int i = 0; i < 300 && DPSDriverManager.Instance.DPSGetDPSEnabled(); i++)
                        TestApp.Pump(1);

                    Assert.False(DPSDriverManager.Instance.DPSGetDPSEnabled());
                    Assert.False(form.ControlsPage.fBButton.Enabled);
                    Assert.Equal(MainForm.NotifyBalloonTags.kTrialExpiredBalloonTag, form.DpsNotifyIcon.Tag);
                    // TrialExpired is waited for on its own, for up to 100 × 10 ms = 1 s, because
                    // a System.Timers.Timer ticks on a pool thread.
                    for (int i = 0; i < 100 && !BetaTrialMgr.TrialExpired; i++)
                        Thread.Sleep(10);
                    Assert.True(BetaTrialMgr.TrialExpired);
                }
            }
            finally
            {
                // Trial state is static and outlives the form, so the timer is stopped and both
                // flags are cleared for later tests.
                BetaTrialMgr.fTrialTimer.Stop();
                BetaTrialMgr.TrialExpired = false;
                BetaTrialMgr.TrialMode = false;
                SetInstallDate(installDate);
            }
        }

        [Fact]
        public void OutputTypeFromTrayLoadsItsProfileAndMovesTheHighlight()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                // Exactly one profile load is expected for the tray click.
                Assert.Equal(1, TestApp.ProfileLoads(() => TestApp.Field<ToolStripMenuItem>(form, "fTrayHeadphones").PerformClick()));
                Assert.Equal((int)Settings.OutputTypes.kHeadphones, Settings.Default.OutputType);

                SettingsPage settingsPage = TestApp.Field<SettingsPage>(form, "fSettingsPage");
                // The selection background is expected 14 pixels above the headphone label,
                // marking headphones as the chosen output.
                Assert.Equal(TestApp.Field<Label>(settingsPage, "fHeadphoneLabel").Top - 14,
                    TestApp.Field<Control>(settingsPage, "fSelectionBg").Top);
                string home = TestApp.Field<Control>(TestApp.Field<HomePage>(form, "fHomePage"), "fProfileLabel").Text;
                Assert.StartsWith("HEADPHONES\n" + Settings.Default.HeadphoneProfile + "\n", home);
            }
        }

        [Fact]
        public void MoviesFromUrlCommandLoadsTheMoviesPreset()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                Assert.Equal(1, TestApp.ProfileLoads(() => TestApp.Call(form, "ProcessUrlCmd", UrlCommands.CustomUrlCommand.kUrlCmdMovies)));
                Assert.Equal((int)Settings.ContentTypes.kMovies, Settings.Default.ContentType);
                Assert.True(form.ControlsPage.fMoviesRadio.Checked);
                Assert.EndsWith("MOVIES", TestApp.Field<Control>(TestApp.Field<HomePage>(form, "fHomePage"), "fProfileLabel").Text);
            }
        }

        [Fact]
        public void UrlCommandsShowHideAndOpenSettings()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start(UrlCommands.CustomUrlCommand.kUrlCmdPrefs))
            {
                Assert.True(TestApp.Field<SettingsPage>(form, "fSettingsPage").Visible);
                TestApp.Call(form, "ProcessUrlCmd", UrlCommands.CustomUrlCommand.kUrlCmdHideIcon);
                Assert.False(form.Visible);
                TestApp.Call(form, "ProcessUrlCmd", UrlCommands.CustomUrlCommand.kUrlCmdShowIcon);
                Assert.True(form.Visible);
            }
        }

        /// <summary>
        /// Reads the registry key name and value name from BetaTrialMgr's private static fields, so
        /// the test writes where the app reads. The ticks are stored as a QWord, and
        /// Registry.SetValue creates the key if it is missing.
        /// </summary>
        private static void SetInstallDate(long ticks)
        {
            Func<string, string> key = name => (string)typeof(BetaTrialMgr).GetField(name,
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Registry.SetValue(key("kTrialDateKeyName"), key("kTrialDateValueName"), ticks, RegistryValueKind.QWord);
        }
    }
}
