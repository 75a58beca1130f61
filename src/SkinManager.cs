/*
 * Loads one skin on first use into a lazily created singleton. The skin folder comes from the
 * SkinName setting. Each Image-typed property is filled by reflection from a PNG of the same name,
 * and fonts, colours and labels come from a text file parsed into SkinFonts. The process exits
 * when no skin folders exist. Skins lists the folder names in sorted order, and the first becomes
 * the default. The skin is never reloaded, so a new choice applies only after a restart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DPSApp2
{
    /// <summary>
    /// The skin named by the SkinName setting, read from Skins/&lt;name&gt;/ beside the exe: one PNG
    /// file per image below and SkinFonts.txt for the fonts, colours and labels.
    /// </summary>
    class SkinManager
    {
        /// <summary>
        /// Created on the first read of Instance, not when the type loads.
        /// </summary>
        private static SkinManager instance;
        private static readonly string kSkinsDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins");

        public Image MainBackground { get; set; }
        public Image TabSpacer { get; set; }
        public Image CloseBtn { get; set; }
        public Image MinimizeBtn { get; set; }
        public Image TabDefaultBackground { get; set; }
        public Image BButtonOn { get; set; }
        public Image BButtonOff { get; set; }
        public Image PushBtnBg { get; set; }
        public Image PushBtnPressedBg { get; set; }
        public Image RadioBtnOn { get; set; }
        public Image RadioBtnOff { get; set; }
        public Image VisualizerBackground { get; set; }
        public Image DropDownBg { get; set; }
        public Image DropDownIcon { get; set; }

        public SkinFonts SkinFonts { get; private set; }

        public static SkinManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new SkinManager();
                return instance;
            }
        }

        // An empty SkinName takes the first skin found and stores its name.
        internal SkinManager()
        {
            List<string> skins = Skins();
            if (skins.Count == 0)
            {
                DpsMessages.ShowErrorMsg(Properties.Resources.NoSkinsError);
                // Exit ends the process, so the code below never runs with an empty list.
                Environment.Exit(1);
            }
            if (Properties.Settings.Default.SkinName.Length == 0)
                Properties.Settings.Default.SkinName = skins[0];

            string skinDir = Path.Combine(kSkinsDir, Properties.Settings.Default.SkinName);
            // Every public Image property needs a matching file, so CloseBtn needs CloseBtn.png; a
            // missing file throws and aborts the load. A new Image property therefore needs its
            // file in every skin.
            foreach (PropertyInfo image in GetType().GetProperties().Where(p => p.PropertyType == typeof(Image)))
                image.SetValue(this, Image.FromFile(Path.Combine(skinDir, image.Name + ".png")));
            SkinFonts = SkinFonts.Load(Path.Combine(skinDir, "SkinFonts.txt"));
        }

        public List<string> Skins()
        {
            if (!Directory.Exists(kSkinsDir))
                return new List<string>();
            // Sorting by name keeps skins[0], and so the default skin, the same from run to run.
            return Directory.GetDirectories(kSkinsDir).Select(Path.GetFileName).OrderBy(name => name).ToList();
        }
    }

    /// <summary>
    /// Fonts, colours and labels of a skin, read from lines "Name=value": a font as
    /// "family, size", a colour as "#RRGGBB" or a colour name, a label as its text.
    /// </summary>
    class SkinFonts
    {
        public Font ButtonFont { get; set; }
        public Color ButtonFontColor { get; set; }
        public Color ButtonFontPressedColor { get; set; }
        public string Content1Label { get; set; }
        public string Content2Label { get; set; }
        public string ContentMainLabel { get; set; }
        public string ContentTrayLabel { get; set; }
        public string ContentTray1Label { get; set; }
        public string ContentTray2Label { get; set; }
        public string DpsLabel { get; set; }
        public Font DropDownFont { get; set; }
        public Color DropDownFgColor { get; set; }
        public Color DropDownBgColor { get; set; }
        public Color DropDownSelectedFgColor { get; set; }
        public Color DropDownSelectedBgColor { get; set; }
        public Color DropDownHiliteColor { get; set; }
        public Font LabelFont { get; set; }
        public Color LabelFontColor { get; set; }
        public Color MainBgColor { get; set; }
        public Color OutputSelectColor { get; set; }
        public Font RadioFont { get; set; }
        public Color RadioBgColor { get; set; }
        public Color RadioFgColor { get; set; }
        public Font TextBoxFont { get; set; }
        public Color TextBoxBgColor { get; set; }
        public Color TextBoxFgColor { get; set; }
        public Color VisualizerColor { get; set; }

        public static SkinFonts Load(string path)
        {
            // Properties absent from the file keep their defaults: null for fonts and labels, and
            // Color.Empty for colours.
            SkinFonts fonts = new SkinFonts();
            foreach (string line in File.ReadAllLines(path).Where(l => l.Contains("=")))
            {
                int equals = line.IndexOf('=');
                // Each line is split at its first equals sign, so a value may itself contain one.
                // A name that matches no property gives null and then throws on PropertyType, so
                // every key must name a property.
                PropertyInfo property = typeof(SkinFonts).GetProperty(line.Substring(0, equals).Trim());
                string value = line.Substring(equals + 1).Trim();
                if (property.PropertyType == typeof(Font))
                {
                    // The size follows the last comma, so a family name may contain commas: "Sans,
                    // 9.5" gives family Sans at size 9.5. The size is parsed with the invariant
                    // culture, so the dot works in any locale. A value without a comma throws.
                    int comma = value.LastIndexOf(',');
                    property.SetValue(fonts, new Font(value.Substring(0, comma).Trim(),
                        float.Parse(value.Substring(comma + 1), CultureInfo.InvariantCulture)));
                }
                else if (property.PropertyType == typeof(Color))
                    property.SetValue(fonts, ColorTranslator.FromHtml(value));
                else
                    property.SetValue(fonts, value);
            }
            return fonts;
        }
    }
}
