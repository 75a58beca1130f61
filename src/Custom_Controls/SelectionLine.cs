/*
 * Provides a transparent, double-buffered control that draws a stepped 3-pixel line in the skin's
 * selection color. The line runs along the bottom from the left edge to the middle, rises to the
 * top, and then runs to the right edge.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DPSApp2.Custom_Controls
{
  public class SelectionLine : UserControl
  {
    private System.ComponentModel.IContainer components;

    private Pen fDrawPen = new Pen(SkinManager.Instance.SkinFonts.OutputSelectColor, 3.0f);

    public SelectionLine()
    {
      InitializeComponent();

      this.BackColor = Color.Transparent;
      this.DoubleBuffered = true;
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);

      // For a 100 by 20 control, the points are (0, 18), (50, 18), (50, 1) and (100, 1).
      Point[] points = new Point[]{
        new Point() { X = ClientRectangle.Left, Y = ClientRectangle.Bottom - 2},
        new Point() { X = ClientRectangle.Width / 2     , Y = ClientRectangle.Bottom - 2},
        new Point() { X = ClientRectangle.Width / 2     , Y = ClientRectangle.Top + 1},
        new Point() { X = ClientRectangle.Right, Y = ClientRectangle.Top + 1},
      };

      pe.Graphics.DrawLines(fDrawPen, points);
    }

    protected override void Dispose(bool disposing)
    {
      // The pen is released even when only the finalizer path runs, and setting it to null guards
      // against a repeat dispose.
      if (fDrawPen != null)
      {
        fDrawPen.Dispose();
        fDrawPen = null;
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }

  }
}
