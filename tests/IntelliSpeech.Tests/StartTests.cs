/*
 * Drives MainForm through start, close, tray and session-end paths. Each test begins from default
 * settings via TestApp.ResetSettings and a form shown and pumped by TestApp.Start. Private
 * controls are found by field name through reflection, so renaming those fields breaks these tests
 * at run time rather than at compile time. The second test saves state by closing, reloads
 * settings from storage and starts a fresh form to see what returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DPSApp2;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsMainWindowWithHomeTabAndHelp()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                Assert.True(form.Visible);
                Assert.Equal((int)DPSDriverManager.DeviceOutputTypes.kOutputExternal, Settings.Default.OutputType);
                Assert.True(TestApp.Field<HomePage>(form, "fHomePage").Visible);
                Assert.False(TestApp.Field<RadioButton>(form, "fProfilesRadio").Visible);
                Assert.True(form.DpsNotifyIcon.Visible);
                Assert.Equal(SkinManager.Instance.SkinFonts.MainBgColor, form.BackColor);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is HelpForm);
            }
        }

        [Fact]
        public void WindowStateTabAndColourSavedAtExitComeBackAtNextStart()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                TestApp.Field<RadioButton>(form, "fSettingsRadio").PerformClick();
                Assert.True(TestApp.Field<SettingsPage>(form, "fSettingsPage").Visible);
                Assert.False(TestApp.Field<HomePage>(form, "fHomePage").Visible);
                form.BackColor = Settings.Default.MainBgColor = Color.Teal;
                TestApp.Field<Button>(form, "fCloseButton").PerformClick();
            }
            // Reload drops the in-memory values and reads back what was stored, so the second form
            // sees only what the close persisted.
            Settings.Default.Reload();

            using (MainForm form = TestApp.Start())
            {
                // The close above left the window hidden, and that state comes back: the new form
                // starts invisible until the tray Open item is clicked.
                Assert.False(form.Visible);
                TestApp.Field<ToolStripMenuItem>(form, "fTrayOpen").PerformClick();
                Assert.True(TestApp.Field<SettingsPage>(form, "fSettingsPage").Visible);
                // Comparing ToArgb avoids Color equality, which also compares names, so the named
                // Teal and an equal ARGB colour read back from settings would not match.
                Assert.Equal(Color.Teal.ToArgb(), form.BackColor.ToArgb());
                Assert.False(TestApp.Field<bool>(form, "fFirstRun"));
            }
        }

        [Fact]
        public void EndOfSessionSavesTheWindowStateOnlyWhenTheSessionEnds()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                TestApp.Field<Button>(form, "fCloseButton").PerformClick();
                // Logoff cancelled by another program: WM_ENDSESSION with WParam false.
                TestApp.Call(form, "WndProc", Message.Create(form.Handle, 0x0016, IntPtr.Zero, IntPtr.Zero));
                // With WParam zero the session goes on, so the saved state stays open even though
                // the window was just closed to the tray.
                Assert.Equal((int)MainForm.AppStates.kAppStateOpen, Settings.Default.SavedWinState);

                TestApp.Call(form, "WndProc", Message.Create(form.Handle, 0x0016, (IntPtr)1, IntPtr.Zero));
                // A nonzero WParam means the session really ends, and only then is the hidden
                // state written.
                Assert.Equal((int)MainForm.AppStates.kAppStateHidden, Settings.Default.SavedWinState);
            }
            // The session that ended destroyed the driver; the tests after this one need it.
            DPSDriverManager.Instance.Create();
        }

        [Fact]
        public void CloseHidesAndBalloonClickOpensActivationWhenNotActivated()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                TestApp.Field<Button>(form, "fCloseButton").PerformClick();
                Assert.False(form.Visible);

                // The balloon handler is invoked by reflection with the notify icon as sender, as
                // a real balloon click would raise it. After ResetSettings the app counts as not
                // activated, so it opens the activation page.
                TestApp.Call(form, "fDpsNotifyIcon_BalloonTipClicked", form.DpsNotifyIcon, System.EventArgs.Empty);
                Assert.True(form.Visible);
                Assert.True(TestApp.Field<ActivationPage>(form, "fActivationPage").Visible);
            }
        }
    }
}
