/*
 * Drives the activation page of a started MainForm through its private handlers and checks what
 * the user is shown and what gets stored. TestApp.AnswerDialogs returns the dialog texts as a
 * list, so a test can assert both their count and their wording. Each test starts from
 * ResetSettings. The second test swaps the licence server URL and puts it back in finally, because
 * Settings.Default is shared by every test in the process.
 */
using System;
using System.Windows.Forms;
using DPSApp2;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class ActivationTests
    {
        [Fact]
        public void ActivateShowsTheServersRefusalAndStoresNothing()
        {
            TestApp.ResetSettings();
            // Credentials are blanked first, so the empty result checked at the end can only mean
            // the refused key was not saved.
            DpsSqlDb.Instance.SaveCredentials("", "");
            using (new LicenceServer())
            using (MainForm form = TestApp.Start())
            {
                ActivationPage page = TestApp.Field<ActivationPage>(form, "fActivationPage");
                // The space inside the address is deliberate: the message asserted below names the
                // address without it.
                TestApp.Field<TextBox>(page, "fEmailText").Text = "ann @example.com";
                TestApp.Field<TextBox>(page, "fLicenseKeyText").Text = "KEY-1";

                // Pressing Enter ('\r') in the key box is expected to start activation just as the
                // button does.
                var shown = TestApp.AnswerDialogs(() =>
                    TestApp.Call(page, "OnActivateKeyPressed", null, new KeyPressEventArgs('\r')));

                Assert.Single(shown);
                Assert.StartsWith(DPSApp2.Properties.Resources.ActivateFail, shown[0]);
                Assert.Contains("'ann@example.com' is not valid for this product", shown[0]);
                Assert.False(ActivationPage.AppIsActivated);
                string email, key;
                DpsSqlDb.Instance.GetCredentials(out email, out key);
                Assert.Equal("", email + key);
            }
        }

        [Fact]
        public void ActivateWithoutServerAsksForInternet()
        {
            TestApp.ResetSettings();
            object url = Settings.Default["LicenseServerUrl"];
            // Nothing is started on this port, so the request cannot reach a server. The single
            // expected dialog is therefore InternetReqd rather than ActivateFail.
            Settings.Default["LicenseServerUrl"] = "http://127.0.0.1:" + TestApp.FreePort() + "/";
            try
            {
                using (MainForm form = TestApp.Start())
                {
                    var shown = TestApp.AnswerDialogs(() =>
                        TestApp.Call(TestApp.Field<ActivationPage>(form, "fActivationPage"), "OnActivateClicked", null, EventArgs.Empty));
                    Assert.Equal(new[] { DPSApp2.Properties.Resources.InternetReqd }, shown);
                }
            }
            finally
            {
                Settings.Default["LicenseServerUrl"] = url;
            }
        }

        [Fact]
        public void ShowingActivationChecksForUpdatesAndTheTrialDays()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                // PerformClick goes through the radio's click path, as a user's click would, to
                // bring the page up.
                TestApp.Field<RadioButton>(form, "fActivationRadio").PerformClick();
                ActivationPage page = TestApp.Field<ActivationPage>(form, "fActivationPage");
                Assert.True(page.Visible);
                Assert.Equal(DPSApp2.Properties.Resources.NoUpdateAvailable, TestApp.Field<Control>(page, "fUpdateStatusLabel").Text);
                Assert.False(TestApp.Field<Control>(page, "fUpdateButton").Visible);
                Assert.Equal(string.Format(DPSApp2.Properties.Resources.BuyDps, BetaTrialMgr.TrialDaysLeft(), "IntelliSpeech"),
                    TestApp.Field<Control>(page, "fBuyDpsButton").Text);
            }
        }
    }
}
