using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    /// <summary>
    /// Check box drawn as CheckedImage or UncheckedImage, stretched over the control.
    /// </summary>
    public class ImageCheckbox : CheckBox
    {
        public Image CheckedImage { get; set; }
        public Image UncheckedImage { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonRenderer.DrawParentBackground(e.Graphics, ClientRectangle, this);
            Image image = Checked ? CheckedImage : UncheckedImage;
            if (image != null)
                e.Graphics.DrawImage(image, ClientRectangle);
        }
    }
}
