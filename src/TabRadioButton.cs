using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    /// <summary>
    /// A tab of the main window: the skin's tab background with the label; the selected tab is
    /// underlined in the skin's selection colour.
    /// </summary>
    public class TabRadioButton : RadioButton
    {
        public TabRadioButton()
        {
            Appearance = Appearance.Button;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SkinFonts fonts = SkinManager.Instance.SkinFonts;
            e.Graphics.DrawImage(SkinManager.Instance.TabDefaultBackground, ClientRectangle);
            if (Checked)
            {
                using (SolidBrush selected = new SolidBrush(fonts.OutputSelectColor))
                    e.Graphics.FillRectangle(selected, 0, Height - 3, Width, 3);
            }
            TextRenderer.DrawText(e.Graphics, Text, fonts.ButtonFont, ClientRectangle,
                Checked ? fonts.ButtonFontPressedColor : fonts.ButtonFontColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
