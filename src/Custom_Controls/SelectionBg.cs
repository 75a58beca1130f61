/*
 * Provides a transparent, double-buffered panel that draws a 3-pixel frame in the skin's
 * output-selection color, inset from the edges.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2.Custom_Controls
{
  public class SelectionBg : Panel
  {
    private System.ComponentModel.IContainer components;

    private Pen fDrawPen = new Pen(SkinManager.Instance.SkinFonts.OutputSelectColor, 3.0f);

    public SelectionBg()
    {
      InitializeComponent();

      this.BackColor = Color.Transparent;
      this.DoubleBuffered = true;
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);

      // For a 100 by 40 panel, the frame runs from (1, 1) to (98, 38).
      pe.Graphics.DrawRectangle(fDrawPen, 1, 1, 
        ClientRectangle.Width-3, ClientRectangle.Height-3);
    }

    protected override void Dispose(bool disposing)
    {
      // The pen is disposed whatever the value of disposing. Setting it to null makes a second
      // Dispose skip it.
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
    }

  }
}
