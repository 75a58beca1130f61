/*
 * Checks that the stereo-wide and headphone-hear choices are stored separately for each output and
 * content pair, and that they survive Save and Reload. Check restores the user's output and
 * content in finally.
 */
using System;
using DPSApp2.Properties;
using Xunit;

namespace IntelliSpeech.Tests
{
    public class SettingsRulesTests
    {
        [Fact]
        public void StereoAndHearChoicesAreKeptPerOutputAndContent()
        {
            Settings s = Settings.Default;
            Check(s.SetCurrentStereoWideOn, s.GetCurrentStereoWideOn, o => o.StereoWideOn);
            Check(s.SetCurrentHeadphoneHearOn, s.GetCurrentHeadphoneHearOn, o => o.HeadphoneHearOn);
        }

        // On for headphones + movies only, also after a save and reload.
        static void Check(Action<bool> set, Func<bool> get, Func<OutputContentSettings, bool> field)
        {
            Settings s = Settings.Default;
            int output = s.OutputType, content = s.ContentType;
            try
            {
                // Going by the fields asserted, (0,1) is headphone movies and (1,1) is built-in
                // movies. The other pairs are set off first, so only (0,1) stays on.
                Select(0, 0); set(false);
                Select(1, 1); set(false);
                Select(0, 1); set(true);
                s.Save();
                s.Reload();
                Assert.True(get());
                Assert.True(field(s.HeadphoneMovies));
                Assert.False(field(s.HeadphoneMusic) || field(s.BuiltInMovies));
                Select(1, 1);
                Assert.False(get());
            }
            finally
            {
                Select(0, 1); set(false);
                Select(output, content);
                s.Save();
            }
        }

        static void Select(int output, int content)
        {
            Settings.Default.OutputType = output;
            Settings.Default.ContentType = content;
        }
    }
}
