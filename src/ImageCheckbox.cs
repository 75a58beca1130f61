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

        // Set through CheckState, which raises CheckStateChanged on Mono too (its Checked setter
        // raises only CheckedChanged); the page listens to CheckStateChanged.
        public new bool Checked
        {
            get { return base.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonRenderer.DrawParentBackground(e.Graphics, ClientRectangle, this);
            Image image = Checked ? CheckedImage : UncheckedImage;
            if (image != null)
                e.Graphics.DrawImage(image, ClientRectangle);
        }
    }
}
