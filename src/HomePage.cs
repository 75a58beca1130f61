/*
 * A transparent tab page showing a three- or four-line summary of the current settings above the
 * visualizer. Three public handlers, meant for events signalling a new profile, output or stereo
 * change, all rebuild the summary from Properties.Settings. The constructor does not fill the
 * label, so it stays empty until one of them first runs. The tooltip component is public and is
 * disposed together with this control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;

namespace DPSApp2
{
    /// <summary>
    /// The Home tab: the current output, profile and content, and the visualizer.
    /// </summary>
    public class HomePage : UserControl
    {
        private readonly CustomLabel fProfileLabel = new CustomLabel();
        private readonly VisualizerControl fVisualizer = new VisualizerControl();

        public ToolTip fHomeToolTip = new ToolTip();

        public HomePage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(374, 514);

            fProfileLabel.SetBounds(17, 20, 340, 80);
            fProfileLabel.Font = new Font(fProfileLabel.Font.FontFamily, 11F);
            fVisualizer.SetBounds(17, 120, 340, 160);
            Controls.Add(fProfileLabel);
            Controls.Add(fVisualizer);

            fHomeToolTip.SetToolTip(fVisualizer, DpsToolTips.TTipVisualizer);
        }

        /// <summary>
        /// The ToolTip is a component, not a child in Controls, so base.Dispose does not release
        /// it; it is freed here, on the disposing path only.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                fHomeToolTip.Dispose();
            base.Dispose(disposing);
        }

        public void OnNewProfileLoaded(object sender, EventArgs e)
        {
            ShowCurrentProfile();
        }

        public void OnOutputChanged(object sender, EventArgs e)
        {
            ShowCurrentProfile();
        }

        public void OnStereoChanged(object sender, EventArgs e)
        {
            ShowCurrentProfile();
        }

        private void ShowCurrentProfile()
        {
            Properties.Settings settings = Properties.Settings.Default;
            string output;
            string profile;
            // OutputType is stored as an int. Any value other than headphones or built-in,
            // including out-of-range numbers, falls through to external speakers.
            switch ((Properties.Settings.OutputTypes)settings.OutputType)
            {
                case Properties.Settings.OutputTypes.kHeadphones:
                    output = "HEADPHONES";
                    profile = settings.HeadphoneProfile;
                    break;
                case Properties.Settings.OutputTypes.kBuiltinSpeakers:
                    output = "BUILT-IN SPEAKERS";
                    profile = settings.BuiltinProfile;
                    break;
                default:
                    output = "EXTERNAL SPEAKERS";
                    profile = settings.ExternalProfile;
                    break;
            }
            // Only kMusic shows MUSIC; every other content value shows MOVIES.
            string content = (Properties.Settings.ContentTypes)settings.ContentType == Properties.Settings.ContentTypes.kMusic ? "MUSIC" : "MOVIES";
            // Example: headphones, profile Foo and music with widening on give four lines:
            // HEADPHONES, Foo, MUSIC, STEREO WIDENING ON. The widening flag is read from the
            // setting for the current output and content pair.
            fProfileLabel.Text = output + "\n" + profile + "\n" + content +
                (settings.GetCurrentStereoWideOn() ? "\nSTEREO WIDENING ON" : "");
        }
    }
}
