using System.Linq;
using System.Windows.Forms;
using DPSApp2;
using Xunit;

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
                Assert.Equal((int)DPSDriverManager.DeviceOutputTypes.kOutputExternal, DPSApp2.Properties.Settings.Default.OutputType);
                Assert.True(TestApp.Field<HomePage>(form, "fHomePage").Visible);
                Assert.False(TestApp.Field<RadioButton>(form, "fProfilesRadio").Visible);
                Assert.True(form.DpsNotifyIcon.Visible);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is HelpForm);
            }
        }
    }
}
