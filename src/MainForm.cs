/*
 * Builds and runs the app's main window and its tray presence. The constructor fills first-run
 * defaults, lays out a custom tab bar, and builds and caches the child pages, wiring their events
 * to each other and to the driver manager. It also registers the window for session-change
 * notices. The form's drag handlers are attached to the form and to each page, and a click on a
 * tab shows the matching cached page. Window messages, URL-style commands and tray menu items all
 * act through the same widgets a user would click, mostly on the controls page, so that page holds
 * the on/off, mode and output choices. Showing the window is held back in SetVisibleCore until
 * OnLoad sets fAllowShow, and the window state read at startup is written back by CleanupAppOnExit
 * when the session ends or the form is disposed.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.ComponentModel;
using System.Media;

namespace DPSApp2
{
  /// <summary>
  /// Borderless form: it has no title bar, so it is moved by dragging its own surface, the tab
  /// spacer or any child page.
  /// </summary>
  public class MainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Flag values for WTSRegisterSessionNotification; the constructor passes 0, which limits
    /// notices to the session the app runs in.
    /// </summary>
    private const int NOTIFY_FOR_THIS_SESSION = 0;
    private const int NOTIFY_FOR_ALL_SESSIONS = 1;
    /// <summary>
    /// Message sent after session registration; its WParam holds a reason code, and only the two
    /// console codes below are acted on.
    /// </summary>
    private const int WM_WTSSESSION_CHANGE = 0x02B1;
    private const int WTS_CONSOLE_CONNECT = 0x1;
    private const int WTS_CONSOLE_DISCONNECT = 0x2;
    /// <summary>
    /// WM_ENDSESSION's WParam is nonzero only when the session is really ending.
    /// </summary>
    private const int WM_ENDSESSION = 0x0016;

    /// <summary>
    /// Registers this window's handle for WM_WTSSESSION_CHANGE; CleanupAppOnExit undoes it with the
    /// call below.
    /// </summary>
    [DllImport("WtsApi32.dll")]
    [return : MarshalAs(UnmanagedType.Bool)]
    private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int dwFlags); 

    [DllImport("WtsApi32.dll")]
    [return : MarshalAs(UnmanagedType.Bool)]
    private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

    public bool IsStaging { get; set; }

    // Child pages 
    private Point fDragOffset;
    /// <summary>
    /// True between a left button press and its release; OnMouseMove only moves the window while
    /// this is set.
    /// </summary>
    private bool fIsMouseDown = false;
    /// <summary>
    /// Until this is true, SetVisibleCore ignores show requests and follows the saved window state;
    /// OnLoad and ShowMainWin set it.
    /// </summary>
    private bool fAllowShow = false;
    /// <summary>
    /// Set when the OutputType setting holds the -1 first-run value; OnShown then opens the setup
    /// wizard.
    /// </summary>
    private bool fFirstRun = false;

    /// <summary>
    /// Left-hand page that is always visible; tray items and URL commands change app state by
    /// setting its buttons.
    /// </summary>
    private ControlsPage fControlsPage = null;
    private HomePage     fHomePage     = null;
    private SettingsPage fSettingsPage = null;
    private ActivationPage fActivationPage = null;
    private ProfilesPage fProfilesPage = null;
    private AboutPage    fAboutPage    = null;
    
    // Command for custom url scheme using dps2:// format 
    public UrlCommands.CustomUrlCommand fUrlCmd;

    // Authentication token for com. handoff from website.
    public String fAuthToken = "";

    // Main form tool tips
    private static System.Windows.Forms.ToolTip fMainToolTip = new System.Windows.Forms.ToolTip();

    // Application states for tracking where the app was quit from
    public enum AppStates
    {
      /// <summary>
      /// Stored as an int in the SavedWinState setting (open 0, minimized 1, hidden 2).
      /// </summary>
      kAppStateOpen,
      kAppStateMinimized,
      kAppStateHidden
    };

    // Main form tab tags
    public enum TabTags
    { 
      /// <summary>
      /// Values 0 to 4 are kept in each tab radio's and page's Tag and, as an int, in
      /// SavedSelectedTab, which OnLoad switches on.
      /// </summary>
      kHomeTag,
      kSettingsTag,
      kActivationTag,
      kProfilesTag,
      kAboutTag
    };

    // Tags to discern notification balloon types on MouseClick
    public enum NotifyBalloonTags
    {
      /// <summary>
      /// Put in the notify icon's Tag just before a balloon is shown, so the balloon click handler
      /// can tell which balloon was clicked.
      /// </summary>
      kStartupBalloonTag = 1,
      kTrialExpiredBalloonTag = 2      
    }
    /// <summary>
    /// Read-only access to the tray icon, which the designer creates inside components.
    /// </summary>
    public System.Windows.Forms.NotifyIcon DpsNotifyIcon
    {
      get { return fDpsNotifyIcon; }
    }

    // Constructors ...
    public MainForm()
    {
      // Must run first: every following step uses designer-created controls.
      InitializeComponent();

      // Generate app startup stats event
      DPSStatsD.AppStartup();

      // Set to show in taskbar
      this.ShowInTaskbar = true;

      // Setup for first run
      if ( Properties.Settings.Default.OutputType == -1 )
      {
        // First-run defaults are only set in memory here; they reach disk when CleanupAppOnExit
        // calls Save.
        Properties.Settings.Default.OutputType = (int)DPSDriverManager.DeviceOutputTypes.kOutputExternal;
        Properties.Settings.Default.DpsIsOn = true;
        Properties.Settings.Default.SavedWinState = ((int)AppStates.kAppStateOpen);
        fFirstRun = true;
      }

      // Position Tab bar and content-background
      LayoutMainTabBar();

      // Disable TabStops on main window ...    
      fMinimizeButton.TabStop = false;
      // The colour has alpha 0, so the flat borders of both buttons draw invisibly.
      fCloseButton.TabStop    = false;

      fMinimizeButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
      fCloseButton.FlatAppearance.BorderColor    = Color.FromArgb(0, 255, 255, 255);

      // Add ToolTips ...
      fMainToolTip.SetToolTip(this.fCloseButton, DpsToolTips.TTipClose);
      // Both tips go on the shared static ToolTip, whose Active flag EnableToolTips sets.
      fMainToolTip.SetToolTip(this.fMinimizeButton, DpsToolTips.TTipMinimize);

      // Create tab content pages and cache them for nav
      SetupMainTabPages();

      // Any custom nav items for system tray if applicable
      string trayContent = SkinManager.Instance.SkinFonts.ContentTrayLabel;
      // Skin labels override the designer text only when they are non-null and non-empty;
      // otherwise the designer text stays.
      if ((null != trayContent) && (trayContent.Length > 0))
      {
        fTrayContent.Text = trayContent;
      }
      trayContent = SkinManager.Instance.SkinFonts.ContentTray1Label;
      if ((null != trayContent) && (trayContent.Length > 0))
      {
        // Labels without a leading space get three, so "X" becomes "   X" and the item reads as
        // indented under the content heading.
        if (!trayContent.StartsWith(" ")) trayContent = trayContent.Insert(0, "   ");
        fTrayMusic.Text = trayContent;
      }
      trayContent = SkinManager.Instance.SkinFonts.ContentTray2Label;
      if ((null != trayContent) && (trayContent.Length > 0))
      {
        if (!trayContent.StartsWith(" ")) trayContent = trayContent.Insert(0, "   ");
        fTrayMovies.Text = trayContent;
      }      
            
      IsStaging = false;

      // Reading Handle forces the native window to be created now, so registration has a handle to
      // target before the form is shown.
      if (!WTSRegisterSessionNotification(this.Handle, NOTIFY_FOR_THIS_SESSION))
      {
        int errorCode = Marshal.GetLastWin32Error();
        Marshal.ThrowExceptionForHR(errorCode);
      }
    }

    // Process windows messages sent to the app from elsewhere ...
    protected override void WndProc(ref Message m)
    {
      // Messages not matched below still reach base.WndProc at the end.
      int iMsg = m.Msg;
      // WParam carries a CustomUrlCommand value as an int; it runs through ProcessUrlCmd.
      if (iMsg == NativeMethods.WM_SHOWDPS2APP)
      {
        ProcessUrlCmd((UrlCommands.CustomUrlCommand)((int)m.WParam));
      }
      else if (iMsg == NativeMethods.WM_COPYDATA)
      {
        // Authentication token passed in the message to be used by the UI
        NativeMethods.COPYDATASTRUCT authData = new NativeMethods.COPYDATASTRUCT();
        // LParam points to a COPYDATASTRUCT; it is marshalled into the managed struct, its lpData
        // string becomes the token, and WParam is then treated as a command, as for the show
        // message.
        authData = (NativeMethods.COPYDATASTRUCT)m.GetLParam(authData.GetType());
        fAuthToken = authData.lpData;
        ProcessUrlCmd((UrlCommands.CustomUrlCommand)((int)m.WParam));
      }
      else if (iMsg == WM_WTSSESSION_CHANGE)
      {
        // The reason code is in WParam.
        int sessionNotification = m.WParam.ToInt32();
        if (sessionNotification == WTS_CONSOLE_CONNECT)
        {
          //
          // handle console connected notification
          // http://msdn.microsoft.com/en-us/library/aa383838%28VS.85%29.aspx
          //
          bool outputIsNotHeadphones = (Properties.Settings.Default.OutputType != (int)Properties.Settings.OutputTypes.kOutputTypeHeadphones);
          // Volume is adjusted on reconnect only when the output is not headphones and
          // AdjustVolumeOnStartup is on: with headphones selected the flag passed is false
          // whatever the setting says. The settings page is then reloaded so it reflects the
          // reconfigured drivers.
          DPSDriverManager.Instance.ConfigureDrivers(outputIsNotHeadphones && Properties.Settings.Default.AdjustVolumeOnStartup);
          fSettingsPage.InitDpsSettings();
        }
        else if (sessionNotification == WTS_CONSOLE_DISCONNECT)
        {
          //
          // handle console disconnected notification
          // http://msdn.microsoft.com/en-us/library/aa383828%28VS.85%29.aspx
          //
          DPSDriverManager.Instance.RestoreDrivers();
        }
      }
      else if (iMsg == WM_ENDSESSION && m.WParam != IntPtr.Zero)
      {
        // On logoff or shutdown, drivers are restored before the manager is destroyed. The window
        // state is then saved while the form still reflects its current state. A WParam of zero
        // means the end of the session was cancelled: the app goes on as it is.
        DPSDriverManager.Instance.RestoreDrivers();
        DPSDriverManager.Instance.Destroy();
        this.CleanupAppOnExit();       
      }
      // Called for every message, handled ones included, so default processing still runs.
      base.WndProc(ref m);
    }

    // Process a URL command (dps2://<command>) that has been sent ...
    protected void ProcessUrlCmd(UrlCommands.CustomUrlCommand cmd)
    {
      // kUrlCmdEmpty returns at once.
      if (cmd == UrlCommands.CustomUrlCommand.kUrlCmdEmpty)
        return; // nothing to do

      // Each command works by clicking or checking the same widget a user would, so the handlers
      // of that widget do the work and state stays in one place.
      switch (cmd)
      {
        case UrlCommands.CustomUrlCommand.kUrlCmdShowIcon:
          ShowMe();       
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdHideIcon:
          // Hiding goes through the close button, which hides the window and leaves the app
          // running in the tray.
          fCloseButton.PerformClick();
          break;

        case UrlCommands.CustomUrlCommand.kUrlCmdQuit:
          // Quitting goes through the tray Quit item, whose handler closes the form.
          fTrayQuit.PerformClick();
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdOn:
          // Checking the controls page's widgets here has the same effect as clicking them on that
          // page.
          fControlsPage.fBButton.Checked = true;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdOff:
          fControlsPage.fBButton.Checked = false;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdHeadphones:
          fControlsPage.fHeadphoneRadio.Checked = true;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdBuiltin:
          fControlsPage.fBuiltinRadio.Checked = true;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdDesktop:
          fControlsPage.fExternalRadio.Checked = true;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdMusic:
          fControlsPage.fMusicRadio.Checked = true;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdMovies:
          fControlsPage.fMoviesRadio.Checked = true;
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdPrefs:
          ShowMe();
          // The window is shown first so that the settings tab opens on screen.
          fSettingsRadio.PerformClick();        
          break;
        
        case UrlCommands.CustomUrlCommand.kUrlCmdAuth:
          Console.WriteLine("Auth token received: {0}", fAuthToken);
          break;

        case UrlCommands.CustomUrlCommand.kUrlCmdSysSettings:
          // Starts control.exe from the system32 folder under %windir% with the Microsoft.Sound
          // canvas name, which opens the Windows Sound panel.
          Process.Start(Environment.GetEnvironmentVariable("windir") + "\\system32\\control.exe", "/name Microsoft.Sound");
          break;

        // kUrlCmdLaunch and any unlisted value do nothing here.
        case UrlCommands.CustomUrlCommand.kUrlCmdLaunch:
        default:
          break;
      }
    }

    // Show myself ...
    private void ShowMe()
    {
      // Shows the window, restores it if minimized, then sets TopMost to true and back to its old
      // value so the window comes to the front without staying topmost.
      Show();
      if (this.WindowState == FormWindowState.Minimized)
        this.WindowState = FormWindowState.Normal;
      bool topMost = this.TopMost;
      this.TopMost = true;
      this.TopMost = topMost;           
    }

    // Access to the controls page (e.g., for skinning updates)
    public ControlsPage ControlsPage
    {
      get { return fControlsPage; }
    }

    // Layout the tab buttons ...
    private void LayoutMainTabBar()
    {
      // Position the tab buttons for the ui ...    
      this.fHomeRadio.Location       = new Point(0, 0);
      // Tabs are placed left to right, each starting at the previous one's Right edge.
      this.fSettingsRadio.Location   = new Point(fHomeRadio.Right, 0);      
      this.fActivationRadio.Location = new Point(this.fSettingsRadio.Right, 0);
      this.fProfilesRadio.Location   = new Point(this.fActivationRadio.Right, 0);
      this.fAboutRadio.Location      = new Point(this.fProfilesRadio.Right, 0); 

      // The spacer starts 4 px inside the About tab and is sized to span up to the close button's
      // right edge: with About's Right at 300 and the close button's Right at 420, it sits at x
      // 296 and is 120 wide.
      this.fTabSpacer.Location       = new Point(this.fAboutRadio.Right - 4, 0);       
      this.fTabSpacer.Width = (this.fCloseButton.Right - this.fAboutRadio.Right);

      // The content background starts right below the tab row.
      this.fBackgroundImg.Location   = new Point(0, this.fHomeRadio.Bottom);
    }

    // Setup the main tab pages ...
    private void SetupMainTabPages()
    {
      Image bgImage = SkinManager.Instance.MainBackground;
      fBackgroundImg.Image = bgImage;

      // Assign default tags of tabs (tags are used to know which child page to show)
      fHomeRadio.Tag        = TabTags.kHomeTag;
      // OnTabSelected uses these tags to pick which page to show or hide.
      fSettingsRadio.Tag    = TabTags.kSettingsTag;
      fActivationRadio.Tag  = TabTags.kActivationTag;
      fProfilesRadio.Tag    = TabTags.kProfilesTag;
      fAboutRadio.Tag       = TabTags.kAboutTag;

      // Main controls content page (always in back)
      fControlsPage = new ControlsPage();
      // Controls page sits at (4,4) in the background; every tab page is placed to its right at
      // the same y, so the visible tab page shares that spot.
      fControlsPage.Location = new Point(4, 4);      
      // Each page forwards its mouse events to the form's drag handlers, so the window can be
      // dragged by a page's background.
      fControlsPage.MouseDown += new MouseEventHandler(this.OnMouseDown);
      fControlsPage.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fControlsPage.MouseUp   += new MouseEventHandler(this.OnMouseUp);
      fBackgroundImg.Controls.Add(fControlsPage);

      // Ribbon (home) page 
      fHomePage = new HomePage();
      fHomePage.Location = new Point(fControlsPage.Right, 4);
      fHomePage.Tag = TabTags.kHomeTag;

      fHomePage.MouseDown += new MouseEventHandler(this.OnMouseDown);
      fHomePage.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fHomePage.MouseUp   += new MouseEventHandler(this.OnMouseUp);
      fBackgroundImg.Controls.Add(fHomePage);

      // Register for controls callbacks 
      DPSDriverManager.Instance.NewProfileLoaded += fHomePage.OnNewProfileLoaded;
      // Both pages are told when the driver manager loads a new profile.
      DPSDriverManager.Instance.NewProfileLoaded += fControlsPage.OnNewProfileLoaded;

      // Settings page 
      fSettingsPage = new SettingsPage();
      fSettingsPage.Location = new Point(fControlsPage.Right, 4);
      fSettingsPage.Tag = TabTags.kSettingsTag;
      // Hidden until its tab is checked; OnTabSelected toggles Visible.
      fSettingsPage.Visible = false;

      fSettingsPage.MouseDown += new MouseEventHandler(this.OnMouseDown);
      fSettingsPage.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fSettingsPage.MouseUp   += new MouseEventHandler(this.OnMouseUp);
      // OutputChanged on the controls page fans out to the settings page here and to the home page
      // below.
      fControlsPage.OutputChanged += new ChangedEventHandler(fSettingsPage.OnOutputChanged);
      fBackgroundImg.Controls.Add(fSettingsPage);

      // Some ribbon items react based on what page the user is on ...
      fControlsPage.OutputChanged += new ChangedEventHandler(fHomePage.OnOutputChanged);
      fControlsPage.StereoChanged += new ChangedEventHandler(fHomePage.OnStereoChanged);

      // Profiles page
      fProfilesPage = new ProfilesPage();
      fProfilesPage.Location = new Point(fControlsPage.Right, 4);
      fProfilesPage.Tag = TabTags.kProfilesTag;
      fProfilesPage.Visible = false;
      fProfilesPage.MouseDown += new MouseEventHandler(this.OnMouseDown);
      fProfilesPage.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fProfilesPage.MouseUp   += new MouseEventHandler(this.OnMouseUp);
      // New profiles are passed to the settings page.
      fProfilesPage.ProfileAdded += new ProfilesPage.ProfileAddedEventHandler(fSettingsPage.OnProfileAdded);
      fBackgroundImg.Controls.Add(fProfilesPage);

      // And one for the About Page too ...       
      fAboutPage = new AboutPage();
      fAboutPage.Location = new Point(fControlsPage.Right, 4);
      fAboutPage.Tag = TabTags.kAboutTag;
      fAboutPage.Visible = false;

      fAboutPage.MouseDown += new MouseEventHandler(this.OnMouseDown);
      fAboutPage.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fAboutPage.MouseUp   += new MouseEventHandler(this.OnMouseUp);
      fBackgroundImg.Controls.Add(fAboutPage);

      // Set tabbar spacer (background image)
      this.fTabSpacer.Image = SkinManager.Instance.TabSpacer;
      // The spacer image is stretched to the width set in LayoutMainTabBar and OnLoad.
      this.fTabSpacer.SizeMode = PictureBoxSizeMode.StretchImage;

			// Close (app dismissed button)
			fCloseButton.Image = SkinManager.Instance.CloseBtn;
      // Close and minimize buttons draw skin icons over the default tab background.
      fCloseButton.BackgroundImage = SkinManager.Instance.TabDefaultBackground;

      fMinimizeButton.Image = SkinManager.Instance.MinimizeBtn;            
      fMinimizeButton.BackgroundImage = SkinManager.Instance.TabDefaultBackground;

      // Override behaviors
      fTabSpacer.MouseDown += new MouseEventHandler(this.OnMouseDown);
      // The tab spacer is a drag handle too.
      fTabSpacer.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fTabSpacer.MouseUp   += new MouseEventHandler(this.OnMouseUp);
    }

    // On Load ... 
    private void OnLoad(object sender, System.EventArgs e)
    {
      // Finish off activation ... 
      fActivationPage = new ActivationPage();
      // The activation page is built here, after the constructor, so fActivationPage stays null
      // until Load runs.
      fActivationPage.Location = new Point(fControlsPage.Right, 4);
      fActivationPage.Tag = TabTags.kActivationTag;
      fActivationPage.Visible = false;

      fActivationPage.MouseDown += new MouseEventHandler(this.OnMouseDown);
      fActivationPage.MouseMove += new MouseEventHandler(this.OnMouseMove);
      fActivationPage.MouseUp   += new MouseEventHandler(this.OnMouseUp);
      // Activation is reported to the controls page.
      fActivationPage.DpsWasActivated += new ChangedEventHandler(fControlsPage.OnDpsWasActivated);
      fBackgroundImg.Controls.Add(fActivationPage);

      // Hide profiles tab for now
      fAboutRadio.Location = fProfilesRadio.Location;
      
      // Adjust tab controls ...
      fTabPanel.Width -= fProfilesRadio.Width;
      // The About tab takes over the Profiles slot; the panel shrinks by the Profiles tab width
      // and the spacer grows by the same amount and moves to start 4 px inside About's new right
      // edge. With an 80 px Profiles tab, the panel loses 80 and the spacer gains 80.
      fTabSpacer.Width += fProfilesRadio.Width;
      fTabSpacer.Left = fAboutRadio.Right - 4;
      // Both the Profiles tab and its page are hidden, though the page stays built and wired.
      fProfilesRadio.Hide();
      fProfilesPage.Hide();

      // Defend the case where the Mac version was uninstalled (thus saving transparent instead
      // of a valid Mac color name) or where this is first run 
      Color bgColor = Properties.Settings.Default.MainBgColor;
      // A transparent saved colour or a set restart flag replaces the saved colour with the
      // skin's, and the flag is cleared.
      if (bgColor == Color.Transparent || Properties.Settings.Default.IsRestarting)
      {
        Properties.Settings.Default.MainBgColor = SkinManager.Instance.SkinFonts.MainBgColor;
        Properties.Settings.Default.IsRestarting = false;
      }
      this.BackColor = Properties.Settings.Default.MainBgColor;

      // Top-level tab focus restore ...
      // *Account for Beta expiration*      
      if (BetaTrialMgr.BetaExpired)
      {
        // An expired beta opens the activation tab regardless of the saved tab.
        this.fActivationRadio.PerformClick();
      }
      else
      {
        // The saved tab is restored by clicking its radio, which runs OnTabSelected; a value
        // outside 0 to 4 leaves the designer default, Home, selected.
        switch (Properties.Settings.Default.SavedSelectedTab)
        {
          case ((int)TabTags.kHomeTag):
            this.fHomeRadio.PerformClick();
            break;
          case ((int)TabTags.kSettingsTag):
            this.fSettingsRadio.PerformClick();
            break;
          case ((int)TabTags.kActivationTag):
            this.fActivationRadio.PerformClick();
            break;
          case ((int)TabTags.kProfilesTag):
            this.fProfilesRadio.PerformClick();
            break;
          case ((int)TabTags.kAboutTag):
            this.fAboutRadio.PerformClick();
            break;
        };
      }
      // Notify that app can now be shown on request ...
      fAllowShow = true;

      // App startup state or state just before app was closed
      // *This is the current state of app not what the next
      // state should be and what is saved in config file!*
      int savedWindowState = Properties.Settings.Default.SavedWinState;
      // A minimized saved state restores as minimized; the hidden case is handled by
      // SetVisibleCore.
      if (((int)AppStates.kAppStateMinimized) == savedWindowState)
      {
        this.WindowState = FormWindowState.Minimized;
      }

      // Tray balloon tooltip message ...
      string outputTypeLabel = "Unknown";
      // Maps the output type to a label for the balloon; any other value stays "Unknown".
      switch (Properties.Settings.Default.OutputType)
      {        
        case ((int)DPSDriverManager.DeviceOutputTypes.kOutputInternal):
          outputTypeLabel = "Built-In";
          break;
        case ((int)DPSDriverManager.DeviceOutputTypes.kOutputExternal):
          outputTypeLabel = "External";
          break;
        case ((int)DPSDriverManager.DeviceOutputTypes.kOutputHeadphones):
          outputTypeLabel = "Headphones";
          break;
      }
      // The resource format string is filled with the product name and the output label.
      string balloonTMsg = string.Format(DPSApp2.Properties.Resources.StartupBalloon, 
        "IntelliSpeech", outputTypeLabel);
      // The tag is set before the balloon is shown so a click on it opens the settings or
      // activation tab.
      fDpsNotifyIcon.Tag = NotifyBalloonTags.kStartupBalloonTag;
      // The balloon is shown with a 5000 ms timeout.
      fDpsNotifyIcon.ShowBalloonTip(5000, "IntelliSpeech", balloonTMsg, ToolTipIcon.Info);

      // this has to be called here now
      EnableToolTips();
      // Process the command used to show the DPS2 UI ...
      ProcessUrlCmd(fUrlCmd);
    }

    /// <summary>
    /// Applies the ToolTipsEnabled setting to the shared form tooltip and to the home, controls and
    /// settings page tooltips; those pages must exist, so it is only called after the constructor
    /// has built them.
    /// </summary>
    public void EnableToolTips()
    {
      bool toolTips = Properties.Settings.Default.ToolTipsEnabled;
      fMainToolTip.Active = toolTips;
      fControlsPage.fControlsToolTip.Active = toolTips;
      fHomePage.fHomeToolTip.Active = toolTips;
      fSettingsPage.fSettingsToolTip.Active = toolTips;
    }

    protected override void OnShown(EventArgs e)
    {
      // Beta status is checked after the form is first shown, and the wizard is opened after that
      // check.
      base.OnShown(e);

      // Check beta status on startup
      BetaTrialMgr.CheckBetaStatus();

      // If this is our first run,  open up the setup wizard
      // AFTER checking beta status
      if (fFirstRun)
      {
        HelpForm helpForm = new HelpForm();
        helpForm.SetHelpFile("setupwizard.html");
        // The wizard opens against the main form's right edge, at the same top.
        helpForm.Location = new Point(this.Location.X + this.Width, this.Location.Y);
        helpForm.Show();
      }
    }

    // Set visible core ... 
    // Notification window is subsequently shown by notify icon in systray ...
    protected override void SetVisibleCore(bool value)
    {
      // Before fAllowShow is set, visibility follows the saved state: hidden keeps the window
      // invisible whatever is requested, while open or minimized shows it. Afterwards the
      // requested value passes through.
      bool savedStateShown = !(((int)AppStates.kAppStateHidden) == Properties.Settings.Default.SavedWinState);
      base.SetVisibleCore(fAllowShow ? value : savedStateShown);
    }

    // Mouse Down ...
    private void OnMouseDown(object sender, MouseEventArgs e)
    {
      // The offset is stored so that the point grabbed stays under the cursor while dragging. On
      // the form itself it is the negated click point: a click at (30,10) stores (-30,-10).
      if ( e.Button == MouseButtons.Left )
      {
        if (sender == this)
        {          
          fDragOffset = new System.Drawing.Point(0-e.X, 0-e.Y);
        }
        else
        {
          // For a child sender the offset is the screen point less the form's location, and
          // OnMouseMove subtracts it from the new screen point.
          fDragOffset = PointToScreen( e.Location );
          fDragOffset.X -= (FindForm().Location).X;          
          fDragOffset.Y -= (FindForm().Location).Y;          
        }
        fIsMouseDown = true;
      }
    }

    // Mouse Move
    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      if (fIsMouseDown)
      {
        if (sender == this)
        {
          // Cursor position plus the stored offset: with the offset (-30,-10) and the cursor at
          // (530,310), the form moves to (500,300).
          Point loc = Control.MousePosition;
          loc.Offset(fDragOffset.X, fDragOffset.Y);
          this.Location = loc;        
        }
        else
        {
          Point newLoc = PointToScreen(e.Location);
          newLoc.Offset(0-fDragOffset.X, 0-fDragOffset.Y);          
          (this.FindForm()).Location = newLoc;          
        }
      }
    }

    // Mouse up 
    private void OnMouseUp(object sender, MouseEventArgs e)
    {
      if ( e.Button == MouseButtons.Left )
      {         
        // Dragging stops only on a left-button release, matching the left-button press that
        // started it.
        fIsMouseDown = false;
      }
    }

    // Tab Clicked(or selected programmatically) 
    private void OnTabSelected(object sender, EventArgs e)
    {
      // CheckedChanged fires both for the tab being checked and for the one being unchecked, so
      // one call shows the new page and another hides the old one.
      RadioButton radioButton = (RadioButton)sender;

      // Track the current saved tab ...
      if (radioButton.Checked)
      {        
        // Only the newly checked tab is saved, so the unchecking call does not overwrite it.
        Properties.Settings.Default.SavedSelectedTab = ((int)radioButton.Tag);
      }

      // Show the appropriate child ...
      if (radioButton.Tag.Equals(TabTags.kHomeTag))        
      {
        // Page visibility follows the radio's Checked state.
        fHomePage.Visible = radioButton.Checked;
      }
      else if (radioButton.Tag.Equals(TabTags.kSettingsTag))
      {
        fSettingsPage.Visible = radioButton.Checked;
      }
      else if (radioButton.Tag.Equals(TabTags.kActivationTag))
      {
        fActivationPage.Visible = radioButton.Checked;
      }
      else if (radioButton.Tag.Equals(TabTags.kProfilesTag))
      {
        fProfilesPage.Visible = radioButton.Checked;
      }
      else if (radioButton.Tag.Equals(TabTags.kAboutTag))
      {
        fAboutPage.Visible = radioButton.Checked;
      }      
    }

		private void fMinimizeButton_Click(object sender, System.EventArgs e)
		{
      // Minimizing keeps the form in the taskbar; it does not hide it.
      WindowState = FormWindowState.Minimized;  
		}

		private void fCloseButton_Click(object sender, System.EventArgs e)
		{
      // Hides the window; the app keeps running in the tray.
      this.Hide();
		}

    // Determine effective app state state when closed
    // *This is the app state we save and restore on next open*
    private void CleanupAppOnExit()
    {
      // Undoes the registration made in the constructor, then saves the state. Minimized takes
      // priority over hidden, and open is the fallback.
      WTSUnRegisterSessionNotification(this.Handle);

      if (this.WindowState == FormWindowState.Minimized)
      {
        Properties.Settings.Default.SavedWinState = ((int)AppStates.kAppStateMinimized);
      }
      else if (this.Visible == false)
      {
        Properties.Settings.Default.SavedWinState = ((int)AppStates.kAppStateHidden);        
      }
      else
      {        
        Properties.Settings.Default.SavedWinState = ((int)AppStates.kAppStateOpen);
      }
      // Persists every setting, including the first-run defaults from the constructor and the
      // saved tab.
      Properties.Settings.Default.Save();
      DPSStatsD.AppShutdown();      
    }

    // Systray menu opening ...
    private void fDpsNotifyMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The tray menu is re-synced from the controls page each time it opens, so it always shows
      // the current state.
      if (fControlsPage.fBButton.Checked)
      {
        fTrayOnOff.Text = "Turn IntelliSpeech Off";
      }
      else
      {
        fTrayOnOff.Text = "Turn IntelliSpeech On";
      }

      // Music is shown as checked whenever Movies is not.
      if (fControlsPage.fMoviesRadio.Checked)
      {
        fTrayMovies.Checked = true;
        fTrayMusic.Checked = false;
      }
      else
      {
        fTrayMovies.Checked = false;
        fTrayMusic.Checked = true;
      }

      string curTrayOutput;
      // Checks the tray item that matches the selected output and picks that output's saved device
      // name, so the device list below can mark it.
      if (fControlsPage.fHeadphoneRadio.Checked)
      {
        fTrayHeadphones.Checked = true;
        fTrayBuiltIn.Checked = false;
        fTrayExternal.Checked = false;
        curTrayOutput = Properties.Settings.Default.HeadphoneAudioOut;
      }
      else if (fControlsPage.fBuiltinRadio.Checked)
      {
        fTrayHeadphones.Checked = false;
        fTrayBuiltIn.Checked = true;
        fTrayExternal.Checked = false;
        curTrayOutput = Properties.Settings.Default.BuiltinAudioOut;
      }
      else
      {
        fTrayHeadphones.Checked = false;
        fTrayBuiltIn.Checked = false;
        fTrayExternal.Checked = true;
        curTrayOutput = Properties.Settings.Default.ExternalAudioOut;
      }

      // The device submenu is rebuilt on each open, reading names from index 0 upward until a null
      // or empty name. Names containing the filter text are skipped, and the one equal to the
      // current device is checked.
      int outputIndex = 0;
      fTrayOutputsMenu.Items.Clear();
      string driverName = DPSDriverManager.Instance.GetDeviceNameAtIndex(outputIndex);
      while ((null != driverName) && (driverName.Length > 0))
      {
        // Driver filter list ...
        if (!driverName.Contains("Digital Power "))
        {
          // Each device item uses OnTrayOutputSelected as its click handler.
          ToolStripMenuItem btn = new ToolStripMenuItem(driverName, null, new EventHandler(OnTrayOutputSelected));

          if (driverName.Equals(curTrayOutput))
            btn.Checked = true;

          fTrayOutputsMenu.Items.Add(btn);
        }
        outputIndex += 1;
        driverName = DPSDriverManager.Instance.GetDeviceNameAtIndex(outputIndex);
      }
    }

    // Encapsulate handling of output selection by tray click ...
    private void OnTrayOutputSelected(object sender, EventArgs eArgs)
    {
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			DPSApp2.Properties.Settings settings = DPSApp2.Properties.Settings.Default;

      // The chosen name is stored under the output type checked in the tray when the menu opened,
      // then passed to the driver manager as the output device.
      if (fTrayHeadphones.Checked)
      {
        settings.HeadphoneAudioOut = menuItem.Text;
      }
      else if (fTrayBuiltIn.Checked)
      {
        settings.BuiltinAudioOut = menuItem.Text;
      }
      else
      {
        settings.ExternalAudioOut = menuItem.Text;
      }
      
      // "Commit" the changes ...
      DPSDriverManager.Instance.SetOutputDevice(menuItem.Text);      
    }

    // Tray item pressed 
    private void fTrayOnOff_Click(object sender, System.EventArgs e)
    {
      // Flips the controls page's on/off button, as a click on it would.
      fControlsPage.fBButton.Checked = !fControlsPage.fBButton.Checked;
    }

    private void fTrayMusic_Click(object sender, System.EventArgs e)
    {
      fControlsPage.fMusicRadio.Checked = true;
    }

    private void fTrayMovies_Click(object sender, System.EventArgs e)
    {
      fControlsPage.fMoviesRadio.Checked = true;
    }

    private void fTrayHeadphones_Click(object sender, System.EventArgs e)
    {
      fControlsPage.fHeadphoneRadio.Checked = true;
    }

    private void fTrayBuiltIn_Click(object sender, System.EventArgs e)
    {
      fControlsPage.fBuiltinRadio.Checked = true;
    }

    private void fTrayExternal_Click(object sender, System.EventArgs e)
    {
      fControlsPage.fExternalRadio.Checked = true;
    }

    private void fTrayOpen_Click(object sender, System.EventArgs e)
    {
      ShowMainWin();
    }

    private void fTrayQuit_Click(object sender, System.EventArgs e)
    {
      // Closing the main form ends the app; Dispose then runs CleanupAppOnExit.
      Close();
    }

    private void fDpsNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
    {
    }

    private void fDpsNotifyIcon_MouseClick(object sender, MouseEventArgs e)
    {
      // Only a left click opens the window; a right click opens the context menu set in the
      // designer.
      if ( e.Button == MouseButtons.Left )
      {
        ShowMainWin();
      }
    }

    // bits 
    private void ShowMainWin()
    {     
      // fAllowShow must be set before Show, or SetVisibleCore would still follow the saved state;
      // Normal restores a minimized window, and Activate gives it focus.
      fAllowShow = true;
      WindowState = FormWindowState.Normal;
      this.Show();
      Activate();      
    }

    private void fDpsNotifyIcon_BalloonTipClicked(object sender, System.EventArgs e)
    {
      NotifyIcon sendIcon = sender as NotifyIcon;
      ShowMainWin();
      // The startup balloon opens settings when the app is activated and activation otherwise; the
      // trial-expired balloon always opens activation.
      if ((NotifyBalloonTags)sendIcon.Tag == NotifyBalloonTags.kStartupBalloonTag)
      {        
        if (ActivationPage.AppIsActivated)
        {
          fSettingsRadio.PerformClick();
        }
        else
        {
          fActivationRadio.PerformClick();
        }
      }
      else if ((NotifyBalloonTags)sendIcon.Tag == NotifyBalloonTags.kTrialExpiredBalloonTag)
      {
        fActivationRadio.PerformClick();
      }
    }    

    // Clean up any resources being used (saves the app state first)
    protected override void Dispose(bool disposing)
    {
      // Window state is saved before the components are disposed, while the form's properties can
      // still be read. Mono's Application.Exit disposes a closed form a second time: nothing is left to save then.
      if (!IsDisposed)
        CleanupAppOnExit();
      // components owns the tray icon and both context menus, so disposing it releases them.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    // Designer fields
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button fCloseButton;
    private System.Windows.Forms.Panel fTabPanel;
    /// <summary>
    /// Tab radios share fTabPanel, so checking one unchecks the others; each carries a TabTags
    /// value in Tag.
    /// </summary>
    private TabRadioButton fHomeRadio;
    private TabRadioButton fSettingsRadio;
    private TabRadioButton fAboutRadio;
    private TabRadioButton fProfilesRadio;
    private TabRadioButton fActivationRadio;
    private System.Windows.Forms.PictureBox fBackgroundImg;
    private System.Windows.Forms.PictureBox fTabSpacer;
    /// <summary>
    /// Tray icon, with fDpsNotifyMenu as its right-click menu.
    /// </summary>
    private System.Windows.Forms.NotifyIcon fDpsNotifyIcon;
    private System.Windows.Forms.ContextMenuStrip fDpsNotifyMenu;
    private System.Windows.Forms.ToolStripMenuItem fTrayOnOff;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem fTrayOutputDevice;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem fTrayMusic;
    private System.Windows.Forms.ToolStripMenuItem fTrayMovies;
    private System.Windows.Forms.ToolStripMenuItem fTrayHeadphones;
    private System.Windows.Forms.ToolStripMenuItem fTrayBuiltIn;
    private System.Windows.Forms.ToolStripMenuItem fTrayExternal;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem fTrayOpen;
    private System.Windows.Forms.ToolStripMenuItem fTrayQuit;
    /// <summary>
    /// Device submenu under fTrayOutputDevice, cleared and refilled each time the tray menu opens.
    /// </summary>
    private System.Windows.Forms.ContextMenuStrip fTrayOutputsMenu;
    private System.Windows.Forms.Button fMinimizeButton;
    private System.Windows.Forms.ToolStripMenuItem fTrayContent;

    // Designer layout
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.ToolStripMenuItem fTrayListening;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.fTrayContent = new System.Windows.Forms.ToolStripMenuItem();
      this.fCloseButton = new System.Windows.Forms.Button();
      this.fTabPanel = new System.Windows.Forms.Panel();
      this.fAboutRadio = new TabRadioButton();
      this.fProfilesRadio = new TabRadioButton();
      this.fActivationRadio = new TabRadioButton();
      this.fSettingsRadio = new TabRadioButton();
      this.fHomeRadio = new TabRadioButton();
      this.fBackgroundImg = new System.Windows.Forms.PictureBox();
      this.fTabSpacer = new System.Windows.Forms.PictureBox();
      this.fDpsNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
      this.fDpsNotifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.fTrayOnOff = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.fTrayOutputDevice = new System.Windows.Forms.ToolStripMenuItem();
      this.fTrayOutputsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.fTrayMusic = new System.Windows.Forms.ToolStripMenuItem();
      this.fTrayMovies = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.fTrayHeadphones = new System.Windows.Forms.ToolStripMenuItem();
      this.fTrayBuiltIn = new System.Windows.Forms.ToolStripMenuItem();
      this.fTrayExternal = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.fTrayOpen = new System.Windows.Forms.ToolStripMenuItem();
      this.fTrayQuit = new System.Windows.Forms.ToolStripMenuItem();
      this.fMinimizeButton = new System.Windows.Forms.Button();
      fTrayListening = new System.Windows.Forms.ToolStripMenuItem();
      this.fTabPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fBackgroundImg)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.fTabSpacer)).BeginInit();
      this.fDpsNotifyMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // fTrayListening
      // 
      resources.ApplyResources(fTrayListening, "fTrayListening");
      fTrayListening.Name = "fTrayListening";
      // 
      // fTrayContent
      // 
      resources.ApplyResources(this.fTrayContent, "fTrayContent");
      this.fTrayContent.Name = "fTrayContent";
      // 
      // fCloseButton
      // 
      this.fCloseButton.BackColor = System.Drawing.Color.Transparent;
      this.fCloseButton.FlatAppearance.BorderSize = 0;
      resources.ApplyResources(this.fCloseButton, "fCloseButton");
      this.fCloseButton.Name = "fCloseButton";
      this.fCloseButton.UseVisualStyleBackColor = false;
      this.fCloseButton.Click += new System.EventHandler(this.fCloseButton_Click);
      // 
      // fTabPanel
      // 
      this.fTabPanel.BackColor = System.Drawing.Color.Transparent;
      this.fTabPanel.Controls.Add(this.fAboutRadio);
      this.fTabPanel.Controls.Add(this.fProfilesRadio);
      this.fTabPanel.Controls.Add(this.fActivationRadio);
      this.fTabPanel.Controls.Add(this.fSettingsRadio);
      this.fTabPanel.Controls.Add(this.fHomeRadio);
      resources.ApplyResources(this.fTabPanel, "fTabPanel");
      this.fTabPanel.Name = "fTabPanel";
      // 
      // fAboutRadio
      // 
      resources.ApplyResources(this.fAboutRadio, "fAboutRadio");
      this.fAboutRadio.BackColor = System.Drawing.Color.Transparent;
      this.fAboutRadio.ForeColor = System.Drawing.Color.White;
      this.fAboutRadio.Name = "fAboutRadio";
      this.fAboutRadio.UseVisualStyleBackColor = false;
      this.fAboutRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
      // 
      // fProfilesRadio
      // 
      resources.ApplyResources(this.fProfilesRadio, "fProfilesRadio");
      this.fProfilesRadio.BackColor = System.Drawing.Color.Transparent;
      this.fProfilesRadio.ForeColor = System.Drawing.Color.White;
      this.fProfilesRadio.Name = "fProfilesRadio";
      this.fProfilesRadio.UseVisualStyleBackColor = false;
      this.fProfilesRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
      // 
      // fActivationRadio
      // 
      resources.ApplyResources(this.fActivationRadio, "fActivationRadio");
      this.fActivationRadio.BackColor = System.Drawing.Color.Transparent;
      this.fActivationRadio.ForeColor = System.Drawing.Color.White;
      this.fActivationRadio.Name = "fActivationRadio";
      this.fActivationRadio.UseVisualStyleBackColor = false;
      this.fActivationRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
      // 
      // fSettingsRadio
      // 
      resources.ApplyResources(this.fSettingsRadio, "fSettingsRadio");
      this.fSettingsRadio.BackColor = System.Drawing.Color.Transparent;
      this.fSettingsRadio.ForeColor = System.Drawing.Color.White;
      this.fSettingsRadio.Name = "fSettingsRadio";
      this.fSettingsRadio.UseVisualStyleBackColor = false;
      this.fSettingsRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
      // 
      // fHomeRadio
      // 
      resources.ApplyResources(this.fHomeRadio, "fHomeRadio");
      this.fHomeRadio.BackColor = System.Drawing.Color.Transparent;
      this.fHomeRadio.Checked = true;
      this.fHomeRadio.ForeColor = System.Drawing.Color.White;
      this.fHomeRadio.Name = "fHomeRadio";
      this.fHomeRadio.TabStop = true;
      this.fHomeRadio.UseVisualStyleBackColor = false;
      this.fHomeRadio.CheckedChanged += new System.EventHandler(this.OnTabSelected);
      // 
      // fBackgroundImg
      // 
      this.fBackgroundImg.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.fBackgroundImg, "fBackgroundImg");
      this.fBackgroundImg.Name = "fBackgroundImg";
      this.fBackgroundImg.TabStop = false;
      // 
      // fTabSpacer
      // 
      resources.ApplyResources(this.fTabSpacer, "fTabSpacer");
      this.fTabSpacer.Name = "fTabSpacer";
      this.fTabSpacer.TabStop = false;
      // 
      // fDpsNotifyIcon
      // 
      this.fDpsNotifyIcon.ContextMenuStrip = this.fDpsNotifyMenu;
      resources.ApplyResources(this.fDpsNotifyIcon, "fDpsNotifyIcon");
      this.fDpsNotifyIcon.BalloonTipClicked += new System.EventHandler(this.fDpsNotifyIcon_BalloonTipClicked);
      this.fDpsNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.fDpsNotifyIcon_MouseClick);
      this.fDpsNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fDpsNotifyIcon_MouseDoubleClick);
      // 
      // fDpsNotifyMenu
      // 
      this.fDpsNotifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fTrayOnOff,
        this.toolStripSeparator1,
        this.fTrayOutputDevice,
        this.toolStripSeparator2,
        this.fTrayContent,
        this.fTrayMusic,
        this.fTrayMovies,
        this.toolStripSeparator3,
        fTrayListening,
        this.fTrayHeadphones,
        this.fTrayBuiltIn,
        this.fTrayExternal,
        this.toolStripSeparator4,
        this.fTrayOpen,
        this.fTrayQuit});
      this.fDpsNotifyMenu.Name = "fDpsNotifyMenu";
      resources.ApplyResources(this.fDpsNotifyMenu, "fDpsNotifyMenu");
      this.fDpsNotifyMenu.Opening += new System.ComponentModel.CancelEventHandler(this.fDpsNotifyMenu_Opening);
      // 
      // fTrayOnOff
      // 
      this.fTrayOnOff.Name = "fTrayOnOff";
      resources.ApplyResources(this.fTrayOnOff, "fTrayOnOff");
      this.fTrayOnOff.Click += new System.EventHandler(this.fTrayOnOff_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // fTrayOutputDevice
      // 
      this.fTrayOutputDevice.DropDown = this.fTrayOutputsMenu;
      this.fTrayOutputDevice.Name = "fTrayOutputDevice";
      resources.ApplyResources(this.fTrayOutputDevice, "fTrayOutputDevice");
      // 
      // fTrayOutputsMenu
      // 
      this.fTrayOutputsMenu.Name = "fTrayOutputsMenu";
      this.fTrayOutputsMenu.OwnerItem = this.fTrayOutputDevice;
      resources.ApplyResources(this.fTrayOutputsMenu, "fTrayOutputsMenu");
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // fTrayMusic
      // 
      this.fTrayMusic.Name = "fTrayMusic";
      resources.ApplyResources(this.fTrayMusic, "fTrayMusic");
      this.fTrayMusic.Click += new System.EventHandler(this.fTrayMusic_Click);
      // 
      // fTrayMovies
      // 
      this.fTrayMovies.Name = "fTrayMovies";
      resources.ApplyResources(this.fTrayMovies, "fTrayMovies");
      this.fTrayMovies.Click += new System.EventHandler(this.fTrayMovies_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // fTrayHeadphones
      // 
      this.fTrayHeadphones.Name = "fTrayHeadphones";
      resources.ApplyResources(this.fTrayHeadphones, "fTrayHeadphones");
      this.fTrayHeadphones.Click += new System.EventHandler(this.fTrayHeadphones_Click);
      // 
      // fTrayBuiltIn
      // 
      this.fTrayBuiltIn.Name = "fTrayBuiltIn";
      resources.ApplyResources(this.fTrayBuiltIn, "fTrayBuiltIn");
      this.fTrayBuiltIn.Click += new System.EventHandler(this.fTrayBuiltIn_Click);
      // 
      // fTrayExternal
      // 
      this.fTrayExternal.Name = "fTrayExternal";
      resources.ApplyResources(this.fTrayExternal, "fTrayExternal");
      this.fTrayExternal.Click += new System.EventHandler(this.fTrayExternal_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
      // 
      // fTrayOpen
      // 
      resources.ApplyResources(this.fTrayOpen, "fTrayOpen");
      this.fTrayOpen.Name = "fTrayOpen";
      this.fTrayOpen.Click += new System.EventHandler(this.fTrayOpen_Click);
      // 
      // fTrayQuit
      // 
      this.fTrayQuit.Name = "fTrayQuit";
      resources.ApplyResources(this.fTrayQuit, "fTrayQuit");
      this.fTrayQuit.Click += new System.EventHandler(this.fTrayQuit_Click);
      // 
      // fMinimizeButton
      // 
      this.fMinimizeButton.BackColor = System.Drawing.Color.Transparent;
      this.fMinimizeButton.FlatAppearance.BorderSize = 0;
      resources.ApplyResources(this.fMinimizeButton, "fMinimizeButton");
      this.fMinimizeButton.Name = "fMinimizeButton";
      this.fMinimizeButton.UseVisualStyleBackColor = false;
      this.fMinimizeButton.Click += new System.EventHandler(this.fMinimizeButton_Click);
      // 
      // MainForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.DimGray;
      this.Controls.Add(this.fMinimizeButton);
      this.Controls.Add(this.fTabPanel);
      this.Controls.Add(this.fCloseButton);
      this.Controls.Add(this.fBackgroundImg);
      this.Controls.Add(this.fTabSpacer);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "MainForm";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.OnLoad);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
      this.fTabPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fBackgroundImg)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.fTabSpacer)).EndInit();
      this.fDpsNotifyMenu.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
