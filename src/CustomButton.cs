/*
 * A skinned push button that draws a normal or pressed background image from SkinManager and
 * centres its text on top. The mouse-down and mouse-up overrides flip the pressed flag and
 * invalidate, so OnPaint swaps the image and text colour. While painting, the control resizes
 * itself to fit its text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    class CustomButton : Control
    {
        /// <summary>
        /// Both images stay null if the skin lookup throws, and then only the text is drawn.
        /// </summary>
        private Image fBackgroundImg	= null;
        private Image fPressedImg		= null;
        private bool fPressed			= false;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.Font = SkinManager.Instance.SkinFonts.ButtonFont;
            this.ForeColor = SkinManager.Instance.SkinFonts.ButtonFontColor;

            try
            {
                fBackgroundImg = SkinManager.Instance.PushBtnBg;
                fPressedImg = SkinManager.Instance.PushBtnPressedBg;
            }
            catch (Exception)
            {

            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            fPressed = true;
            this.Invalidate();
            
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            fPressed = false;
            this.Invalidate();

            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting the parent background first makes areas the image leaves uncovered look
            // transparent.
            ButtonRenderer.DrawParentBackground(e.Graphics, this.DisplayRectangle, this);

            // When the pressed image is missing, a pressed button still draws the normal image.
            if (fPressed == true && fPressedImg != null)
            {
                e.Graphics.DrawImage(fPressedImg, this.ClientRectangle);
                
            }
            else if ( fBackgroundImg != null )
            {
                e.Graphics.DrawImage(fBackgroundImg, this.ClientRectangle);
            }

            if ( this.Text.Length > 0 )
            {
                SolidBrush textBrush = ( fPressed == true ) ? 
                    new SolidBrush( SkinManager.Instance.SkinFonts.ButtonFontPressedColor ) : 
                    new SolidBrush( SkinManager.Instance.SkinFonts.ButtonFontColor );

                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;

                // Text is measured with a 500-pixel width limit, so longer text wraps.
                SizeF stringSize = e.Graphics.MeasureString( this.Text, this.Font, 500, strFormat);

                // Adds 8 pixels of padding in each direction; text measuring 60 by 15 gives a 68
                // by 23 button.
                this.Size = new Size((int)(stringSize.Width + 8), (int)(stringSize.Height + 8));

                // Centres the text using the size just set, so the result is a 4-pixel margin on
                // every side.
                e.Graphics.DrawString(this.Text, this.Font, textBrush, (this.ClientSize.Width - stringSize.Width) / 2, (this.ClientSize.Height - stringSize.Height) / 2);
                textBrush.Dispose();
                strFormat.Dispose();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            
            this.Cursor = Cursors.Hand;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.Cursor = Cursors.Default;
        }
    }
}
