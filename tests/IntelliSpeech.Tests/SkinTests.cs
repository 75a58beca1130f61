/*
 * Checks how SkinManager chooses its skin. A copy of the Default skin folder named Aurora, with
 * one background colour changed, is made under the app's Skins folder. A manager built with an
 * empty SkinName is expected to take Aurora and store that name, and one built with "Default" to
 * read the original colour. The finally block deletes the copy and restores the saved skin name.
 */
using System;
using System.Drawing;
using System.IO;
using DPSApp2;
using Xunit;
using Settings = DPSApp2.Properties.Settings;

namespace IntelliSpeech.Tests
{
    public class SkinTests
    {
        [Fact]
        public void SkinIsChosenByNameOrFirstFolder()
        {
            string skins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins");
            string extra = Path.Combine(skins, "Aurora");
            string oldName = Settings.Default.SkinName;
            try
            {
                Directory.CreateDirectory(extra);
                foreach (string file in Directory.GetFiles(Path.Combine(skins, "Default")))
                    File.Copy(file, Path.Combine(extra, Path.GetFileName(file)), true);
                string fonts = Path.Combine(extra, "SkinFonts.txt");
                // The colour check below can only tell the two skins apart if Default's
                // SkinFonts.txt holds this exact line.
                File.WriteAllText(fonts, File.ReadAllText(fonts).Replace("MainBgColor=#2B323B", "MainBgColor=#102030"));

                Settings.Default.SkinName = "";
                SkinManager first = new SkinManager();
                Assert.Equal("Aurora", Settings.Default.SkinName);
                Assert.Equal(ColorTranslator.FromHtml("#102030"), first.SkinFonts.MainBgColor);
                // Aurora sorts before Default, so with no name set it is the first folder and the
                // one chosen.
                Assert.Equal(new[] { "Aurora", "Default" }, first.Skins());

                Settings.Default.SkinName = "Default";
                Assert.Equal(ColorTranslator.FromHtml("#2B323B"), new SkinManager().SkinFonts.MainBgColor);
            }
            finally
            {
                Directory.Delete(extra, true);
                Settings.Default.SkinName = oldName;
            }
        }
    }
}
