/*
 * Picks a maker and a model on the profiles page and installs the model twice through the private
 * OnInstallProfile handler. It then checks the stored headphone ids, the chosen profile, the
 * active output type and the info text. A second install must not add the model again.
 */
using System;
using System.Linq;
using DPSApp2;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class ProfilesPageTests
    {
        [Fact]
        public void InstallProfileAddsTheModelOnceAndMakesItThatTypesProfile()
        {
            TestApp.ResetSettings();
            using (MainForm form = TestApp.Start())
            {
                ProfilesPage page = TestApp.Field<ProfilesPage>(form, "fProfilesPage");
                TestApp.Choose(TestApp.Field<object>(page, "fMakeDropDown"), "Veltro");
                TestApp.Choose(TestApp.Field<object>(page, "fModelDropDown"), "Veltro Buds");

                TestApp.Call(page, "OnInstallProfile", null, EventArgs.Empty);
                TestApp.Call(page, "OnInstallProfile", null, EventArgs.Empty);

                // The id 7 is Veltro Buds, as ProfilesTests shows. It appears once after 3 and 4,
                // so the second install added nothing.
                Assert.Equal(new[] { 3, 4, 7 }, Settings.Default.HeadphoneProfileIds);
                Assert.Equal("Veltro Buds", Settings.Default.HeadphoneProfile);
                Assert.Equal((int)Settings.OutputTypes.kHeadphones, Settings.Default.OutputType);
                Assert.Contains("Veltro Buds", ProfileManager.HeadphoneProfiles().Select(p => p.ModelName));
                Assert.Equal(string.Format(DPSApp2.Properties.Resources.ProfileAddedInfo, "Veltro Buds", "headphone"),
                    TestApp.Field<System.Windows.Forms.Control>(page, "fInfoText").Text);
            }
        }
    }
}
