/*
 * Starts MainForm and works the settings page through its private fields and handlers: profile and
 * device drop-downs, the tooltip, visualizer and volume checks, and the system sound button.
 * TestApp.ProfileLoads counts the profile loads an action causes, which tells the active output
 * type apart from the others. The visualizer tests reach its System.Threading.Timer and its poll
 * method directly. The last test puts a shell script where control.exe is looked for under a
 * scratch windir, and restores windir afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DPSApp2;
using DPSApp2.Custom_Controls;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class SettingsPageTests
    {
        [Fact]
        public void ProfileOfTheActiveTypeIsLoadedAndOfAnotherTypeOnlyStored()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                SettingsPage page = TestApp.Field<SettingsPage>(form, "fSettingsPage");
                // The headphone profile causes no load and the external profile causes one, so
                // external is expected to be the active output after ResetSettings.
                Assert.Equal(0, TestApp.ProfileLoads(() => TestApp.Choose(TestApp.Field<object>(page, "fHeadphoneProfileCombo"), "Sonora H100")));
                Assert.Equal("Sonora H100", Settings.Default.HeadphoneProfile);
                Assert.Equal(1, TestApp.ProfileLoads(() => TestApp.Choose(TestApp.Field<object>(page, "fExternalProfileCombo"), "Sonora S2")));
                Assert.Equal("Sonora S2", Settings.Default.ExternalProfile);

                TestApp.Choose(TestApp.Field<object>(page, "fExternalOutputCombo"), "Headphones (USB Audio)");
                Assert.Equal("Headphones (USB Audio)", Settings.Default.ExternalAudioOut);
            }
        }

        [Fact]
        public void DeviceListsOfSettingsAndTrayLeaveOutDigitalPowerDevices()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                SettingsPage page = TestApp.Field<SettingsPage>(form, "fSettingsPage");
                CustomDropDown outputs = TestApp.Field<CustomDropDown>(page, "fHeadphoneOutputCombo");
                // Only these two devices are expected to be listed, and the first is stored as the
                // headphone output by default.
                Assert.Equal(new[] { "Speakers (High Definition Audio)", "Headphones (USB Audio)" },
                    outputs.MenuItems.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal("Speakers (High Definition Audio)", Settings.Default.HeadphoneAudioOut);

                // The tray's output menu is filled when the notify menu opens, so the handler is
                // called directly before the menu is read.
                TestApp.Call(form, "fDpsNotifyMenu_Opening", null, new System.ComponentModel.CancelEventArgs());
                ContextMenuStrip tray = TestApp.Field<ContextMenuStrip>(form, "fTrayOutputsMenu");
                Assert.Equal(outputs.MenuItems.Cast<ToolStripItem>().Select(i => i.Text), tray.Items.Cast<ToolStripItem>().Select(i => i.Text));

                // Index 1 is "Headphones (USB Audio)". The choice lands in ExternalAudioOut, the
                // setting of the active output.
                tray.Items[1].PerformClick();
                Assert.Equal("Headphones (USB Audio)", Settings.Default.ExternalAudioOut);
            }
        }

        [Fact]
        public void TooltipAndVisualizerChecksReachEveryPageAndTheHomeBars()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                SettingsPage page = TestApp.Field<SettingsPage>(form, "fSettingsPage");
                HomePage home = TestApp.Field<HomePage>(form, "fHomePage");
                VisualizerControl visualizer = TestApp.Field<VisualizerControl>(home, "fVisualizer");
                Assert.True(visualizer.EnableVisualizer);
                // The timer is captured before the visualizer is turned off, so the dispose check
                // below still holds the old timer.
                System.Threading.Timer timer = TestApp.Field<System.Threading.Timer>(visualizer, "fMetersTimer");
                visualizer.EnableVisualizer = true;

                TestApp.Field<CheckBox>(page, "fToolTipCheck").Checked = false;
                Assert.False(Settings.Default.ToolTipsEnabled);
                Assert.False(form.ControlsPage.fControlsToolTip.Active || home.fHomeToolTip.Active || page.fSettingsToolTip.Active);

                TestApp.Field<CheckBox>(page, "fVisualizerCheck").Checked = false;
                Assert.False(visualizer.EnableVisualizer);
                Assert.Null(TestApp.Field<object>(visualizer, "fMetersTimer"));
                // A disposed System.Threading.Timer throws ObjectDisposedException from Change,
                // which shows it was disposed and not only dropped.
                Assert.Throws<ObjectDisposedException>(() => timer.Change(0, 50));
                TestApp.Field<CheckBox>(page, "fVisualizerCheck").Checked = true;
                Assert.NotNull(TestApp.Field<object>(visualizer, "fMetersTimer"));

                TestApp.Field<CheckBox>(page, "fAdjVolumeCheck").Checked = true;
                Assert.True(Settings.Default.AdjustVolumeOnStartup);
            }
        }

        [Fact]
        public void VisualizerPollThatOutlivesTheWindowDropsItsRepaint()
        {
            TestApp.ResetSettings();
            VisualizerControl visualizer;
            using (MainForm form = TestApp.Start())
            {
                visualizer = TestApp.Field<VisualizerControl>(TestApp.Field<HomePage>(form, "fHomePage"), "fVisualizer");
                Assert.True(visualizer.EnableVisualizer);
            }
            // A timer poll already under way when the window went; the analyser is still on.
            Exception thrown = null;
            // After the form is disposed, GetRtaVals is called with a null state on a fresh
            // thread, as a timer callback would be. Record.Exception keeps any exception for the
            // assert.
            Thread poll = new Thread(() => thrown = Record.Exception(() => TestApp.Call(visualizer, "GetRtaVals", (object)null)));
            poll.Start();
            poll.Join();
            Assert.Null(thrown);
        }

        [Fact]
        public void SystemAudioSettingsOpensTheSoundPanel()
        {
            string windir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string asked = Path.Combine(windir, "asked");
            string saved = Environment.GetEnvironmentVariable("windir");
            Directory.CreateDirectory(Path.Combine(windir, "system32"));
            string control = Path.Combine(windir, "system32", "control.exe");
            // The script writes its arguments to the "asked" file, so the test can read what
            // control.exe was started with.
            File.WriteAllText(control, "#!/bin/sh\necho \"$@\" > \"" + asked + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + control + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("windir", windir);
            try
            {
                TestApp.ResetSettings();
                using (MainForm form = TestApp.Start())
                {
                    TestApp.Call(TestApp.Field<SettingsPage>(form, "fSettingsPage"), "OnSysAudioSettings", null, EventArgs.Empty);
                    // The process starts asynchronously, so the test waits up to 100 × 50 ms = 5 s
                    // for the file.
                    for (int i = 0; i < 100 && !File.Exists(asked); i++)
                        Thread.Sleep(50);
                    Assert.Equal("/name Microsoft.Sound", File.ReadAllText(asked).Trim());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("windir", saved);
                Directory.Delete(windir, true);
            }
        }
    }
}
