/*
 * A radio button that draws its on or off image from SkinManager at the top-left corner and its
 * text right-aligned and vertically centred. Font, colours and the text brush are set once when
 * the control is created, and each layout pass fixes the height to the image height plus two
 * pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace DPSApp2
{
    public class CustomRadioButton : RadioButton
    {
        /// <summary>
        /// Built once from ForeColor in OnCreateControl, so later ForeColor changes do not change
        /// the text colour.
        /// </summary>
        private SolidBrush	fTextBrush = null;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            try
            {
                // If the skin can't be read, the default font and colours stay, and the text is
                // drawn in the ForeColor the button has then.
                this.Font = SkinManager.Instance.SkinFonts.RadioFont;
                this.BackColor = SkinManager.Instance.SkinFonts.RadioBgColor;
                this.ForeColor = SkinManager.Instance.SkinFonts.RadioFgColor;
                fTextBrush = new SolidBrush( this.ForeColor );
            }
            catch (Exception)
            {
                fTextBrush = new SolidBrush( this.ForeColor );
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Runs on every layout pass, so any height set elsewhere is replaced by the skin image
            // height plus 2.
            this.Height = SkinManager.Instance.RadioBtnOn.Height + 2;
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            RadioButtonRenderer.DrawParentBackground(e.Graphics, this.DisplayRectangle, this);

            PointF imgLoc = new Point( 0, 0 );
            if ( Checked )
            {
                // The image is drawn unscaled at its own size.
                e.Graphics.DrawImage( SkinManager.Instance.RadioBtnOn, imgLoc );
            }
            else
            {
                e.Graphics.DrawImage( SkinManager.Instance.RadioBtnOff, imgLoc );
            }

            Rectangle textRect = this.DisplayRectangle;

            StringFormat strFormat = new StringFormat();
            // Far alignment puts the text against the right edge of the display rectangle, which
            // also holds the image at the left.
            strFormat.Alignment = StringAlignment.Far;
            strFormat.LineAlignment = StringAlignment.Center;

            e.Graphics.DrawString( this.Text, this.Font, fTextBrush, textRect, strFormat );
            strFormat.Dispose();
        }
    }
}
