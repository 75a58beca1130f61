/*
 * Builds a fixed-size transparent tab page with two labels: the application's product name in a
 * 14-point font, and a version line taken from the assembly that holds this control.
 */
using System.Drawing;
using System.Windows.Forms;
using DPSApp2.Custom_Controls;

namespace DPSApp2
{
    /// <summary>
    /// The About tab: product name and version.
    /// </summary>
    public class AboutPage : UserControl
    {
        public AboutPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Size = new Size(374, 514);

            CustomLabel productLabel = new CustomLabel { Text = Application.ProductName };
            productLabel.SetBounds(17, 20, 340, 30);
            productLabel.Font = new Font(productLabel.Font.FontFamily, 14F);
            // The full version object is printed, so the text reads like Version 1.2.0.0.
            CustomLabel versionLabel = new CustomLabel { Text = "Version " + GetType().Assembly.GetName().Version };
            versionLabel.SetBounds(17, 55, 340, 20);
            Controls.Add(productLabel);
            Controls.Add(versionLabel);
        }
    }
}
