/*
 * Draws a bar meter from values the driver library fills in, polled on a timer while
 * EnableVisualizer is true. The property is first set from the saved VisualizerEnabled setting and
 * then bound to it, so later changes to the setting start or stop polling. The timer callback runs
 * off the UI thread. It writes rtaVals, fNumBars and fBarWidth, which OnPaint reads on the UI
 * thread after a marshalled Refresh.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;

namespace DPSApp2.Custom_Controls
{
  public partial class VisualizerControl : UserControl
  {
    /// <summary>
    /// The polling period in milliseconds, which gives about 20 updates a second.
    /// </summary>
    private static int fMetersPeriod = 50;

    private System.Threading.Timer fMetersTimer;
    /// <summary>
    /// Holds up to 40 values, and the driver reports how many of them it filled.
    /// </summary>
    private float[] rtaVals = new float[40];
    private int fNumBars;
    private int fBarSpace = 1;
    private float fBarWidth;
    private float fDbsMax;
    private float fDbsMin = -100;

    #region User Interface elements
    private HatchBrush fFillBrush = new HatchBrush(HatchStyle.DarkHorizontal, SkinManager.Instance.SkinFonts.VisualizerColor, System.Drawing.Color.Transparent);
    #endregion

    public VisualizerControl()
    {
      InitializeComponent();

      this.BackgroundImageLayout = ImageLayout.Stretch;
      this.DoubleBuffered = true;
      this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      this.BackColor = System.Drawing.Color.Transparent;
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      try
      {
        this.BackgroundImage = SkinManager.Instance.VisualizerBackground;

        EnableVisualizer = DPSApp2.Properties.Settings.Default.VisualizerEnabled;
        // An exception from the skin or the binding is written to the console and skipped.
        this.DataBindings.Add("EnableVisualizer", DPSApp2.Properties.Settings.Default, "VisualizerEnabled");
      }
      catch (Exception e)
      {
        Console.WriteLine(e.Message);
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      for (int i = 0; i < fNumBars; i++)
      {
        // The first bar starts two gaps in from the left. Bar i then steps by one bar width plus
        // one gap.
        float x = (fBarWidth + fBarSpace) * i + fBarSpace * 2;
        // Values are treated as power. For 0.01: 10 * log10 = -20 dB, and (-20 + 100) / 100 gives
        // a bar of 0.8 * Height. Zero (silence, or switched off) is -infinity dB: no bar.
        float y = Math.Max(0, ((10 * (float)Math.Log10(rtaVals[i])) - fDbsMin) / (fDbsMax - fDbsMin) * Height);
        e.Graphics.FillRectangle(fFillBrush, x, Height - y, fBarWidth, y);
      }
    }

    // properties
    private bool fEnableVisualizer = true;
    public bool EnableVisualizer
    {
      get { return fEnableVisualizer; }
      set
      {
        fEnableVisualizer = value;
        if (value)
        {
          DPSDriverManager.DPSDriverLib_SetRtaEnabled(true);
          // Set true again (the setting's binding pushes its value too), the running timer goes on.
          if (fMetersTimer == null)
            fMetersTimer = new System.Threading.Timer(GetRtaVals, null, 0, fMetersPeriod);
        }
        else
        {
          DPSDriverManager.DPSDriverLib_SetRtaEnabled(false);
          if (fMetersTimer != null)
          {
            fMetersTimer.Dispose();
            fMetersTimer = null;
          }
          this.BackgroundImage = SkinManager.Instance.VisualizerBackground;
          // Zeroing the values makes OnPaint draw no bars once polling has stopped.
          for (int i = 0; i < rtaVals.Length; i++)
            rtaVals[i] = 0;
          this.Refresh();
        }
      }
    }

    private void GetRtaVals(Object arg)
    {
      // Returns at design time without polling.
      if (DesignUtils.IsInDesignMode(this))
        return;

      fNumBars = DPSDriverManager.DPSDriverLib_GetRtaValues(rtaVals);

      if (fNumBars > 0)
      {
        // Leaves n + 3 gaps: two on the left, n - 1 between bars and two on the right. With Width
        // 200 and 40 bars this gives (200 - 43) / 40 = 3.925, so the last bar ends at 198.
        fBarWidth = (Width - (fBarSpace * (fNumBars + 3f))) / fNumBars;

        if (InvokeRequired)
        {
          // The control may be disposed on the UI thread while this runs: BeginInvoke then throws,
          // and with no window left the repaint is dropped.
          try
          {
            this.BeginInvoke(new MethodInvoker(() => { this.Refresh(); }));
          }
          catch (InvalidOperationException)
          {
          }
        }
        else
          this.Refresh();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (fFillBrush != null)
      {
        fFillBrush.Dispose();
        fFillBrush = null;
      }

      if (fMetersTimer != null)
      {
        fMetersTimer.Dispose();
        fMetersTimer = null;
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


  }

  class VisualizerUtils
  {
    public static double MagSquared(double re, double im)
    {
      return ((re * re) + (im * im));
    }

    /// <summary>
    /// Returns 0 for a zero input rather than negative infinity. Otherwise it returns 10 * log10 of
    /// the squared magnitude: for re = 3 and im = 4, 10 * log10(25) is about 13.98.
    /// </summary>
    public static double Decibels(double re, double im)
    {
      if ((re == 0) && (im == 0))
        return 0;

      return 10 * Math.Log10(MagSquared(re, im));
    }
  }
}
