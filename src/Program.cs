#region

using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DPSApp2;
using DPSAuthentication;

#endregion

namespace DPSApp2
{
    static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // The OR adds TLS 1.1 and 1.2 while keeping every protocol already enabled.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            try
            {
                // Upgrade copies settings from the previous install; clearing the flag makes this
                // run once, and a failure is only logged so startup continues.
                if (Properties.Settings.Default.UpgradeReqd)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeReqd = false;
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            DPSStatsD.ConfigMetrics();

            // Any first argument containing "uninst" takes this path, which returns before drivers
            // are created.
            if (args.Count() > 0 && args[0].Contains("uninst"))
            {
                DPSStatsD.AppUninstall();
                var auth = new DPSAuth();
                var db = DpsSqlDb.Instance;
                string u, p;
                var machineId = db.GetMachineId();
                db.GetCredentials(out u, out p);
                // The licence is deactivated only when both stored credentials are non-empty and
                // the server is reachable; the deactivation message is ignored.
                if (!String.IsNullOrEmpty(u) && !String.IsNullOrEmpty(p) && DPSAuth.CheckServerConnection())
                {
                    string deactivateMsg;
                    auth.DeactivateLicenseKey(u, p, ActivationPage.ProductId, machineId, out deactivateMsg);
                }
                // During uninstall just quit.
                return;
            }

            DPSDriverManager.Instance.Create();

            // Configure the drivers here to make sure the driver is always enabled.
            var outputType = Properties.Settings.Default.OutputType == (int)Properties.Settings.OutputTypes.kOutputTypeHeadphones
                ? Properties.Settings.OutputTypes.kOutputTypeHeadphones
                : Properties.Settings.OutputTypes.kOutputTypeNotHeadphones;
            var outputTypeIsHeadphone = (outputType == Properties.Settings.OutputTypes.kOutputTypeHeadphones);

            // Volume is adjusted at startup only for non-headphone output and only when the
            // setting is on.
            var result = DPSDriverManager.Instance.ConfigureDrivers(!outputTypeIsHeadphone && Properties.Settings.Default.AdjustVolumeOnStartup);
            if (result == 0)
            {
                Console.WriteLine("ConfigureDrivers SUCCESS");
            }
            else
            {
                Console.WriteLine("ConfigureDrivers FAILED");
                // Only code 1005 lets startup continue, after the error and the Sound control
                // panel are shown; any other non-zero result exits before the single-instance
                // check.
                if (1005 == result)
                {
                    DpsMessages.ShowErrorMsg(Properties.Resources.DpsDefaultDriverError);
                    System.Diagnostics.Process.Start(Environment.GetEnvironmentVariable("windir") + @"\system32\control.exe",
                        "/name Microsoft.Sound");
                }
                else
                {
                    return;
                }
            }

            // Check if this is a fresh instance of the application or a restart
            Mutex appMutex = null;
            if (Properties.Settings.Default.IsRestarting)
            {
                // Thread.Sleep(100) gives the save a moment to land before the new instance reads
                // it.
                Properties.Settings.Default.Save(); // This is so that we transfer the IsRestarting setting to the new instance
                Thread.Sleep(100); // Give just enough time for the update.
            }

            // Check the command line
            UrlCommands urlCommands = new UrlCommands();
            UrlCommands.CustomUrlCommand customCmdId = UrlCommands.CustomUrlCommand.kUrlCmdNone;
            string authToken = "";
            // Only the first argument is parsed, and the auth token is extracted only for the auth
            // command.
            if (args.Count() > 0)
            {
                customCmdId = urlCommands.GetCmdIdFromString(args[0]);
                if (UrlCommands.CustomUrlCommand.kUrlCmdAuth == customCmdId)
                {
                    authToken = urlCommands.GetAuthTokenFromString(args[0]);
                }
            }

            // mutex is created here rather than a class member variable to avoid it getting corrupted by system sleep.
            // It is created unowned: WaitOne below takes it once, and the one ReleaseMutex frees it.
            appMutex = new Mutex(false, "com.LorsarenAcoustics.DPS2");
            // A zero timeout never blocks; false means another instance holds the mutex, so this
            // process forwards its command instead.
            if (appMutex != null && appMutex.WaitOne(TimeSpan.Zero, true))
            {
                // handle the quit command here since we are the startup instance
                if (UrlCommands.CustomUrlCommand.kUrlCmdQuit == customCmdId)
                {
                    // A quit command sent with no running instance restores the drivers and exits
                    // without showing a window.
                    DPSDriverManager.Instance.RestoreDrivers();
                    DPSDriverManager.Instance.Destroy();
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                const string keyPath = @"HKEY_CURRENT_USER\Software\Lorsaren\DPS2";
                const string valueName = "firstRun";
                // GetValue returns null when the key is missing and -1 when the value is missing;
                // either counts as first run, and writing 1 stops the metric from being sent again
                // for this user.
                var firstRunVal = Microsoft.Win32.Registry.GetValue(keyPath, valueName, -1);
                if (firstRunVal == null || (int)firstRunVal == -1)
                {
                    DPSStatsD.AppFirstRun();
                    Microsoft.Win32.Registry.SetValue(keyPath, valueName, 1);
                }
                BetaTrialMgr.SaveInstallDate();

                var mainForm = new MainForm { fUrlCmd = customCmdId, fAuthToken = authToken };
                if (args.Count() > 0 && args[0].Contains("stage"))
                    mainForm.IsStaging = true;
                Application.Run(mainForm);
                // Drivers are restored only after the message loop ends, and before the mutex is
                // released.
                DPSDriverManager.Instance.RestoreDrivers();
                DPSDriverManager.Instance.Destroy();
                appMutex.ReleaseMutex();
                return;
            }

            // Since we are in this block, we can assume our app is already running, so broadcast a request to show the main window.
            if (UrlCommands.CustomUrlCommand.kUrlCmdNone == customCmdId)
                customCmdId = UrlCommands.CustomUrlCommand.kUrlCmdShowIcon;

            // either not our first instance of the application or a url command, either way, pass the request on
            if (UrlCommands.CustomUrlCommand.kUrlCmdAuth == customCmdId)
            {
                // cbData counts bytes in the default ANSI code page plus one for the terminating
                // null that LPStr marshaling adds; for example, "abc" gives 3 bytes and cbData 4.
                int cnt = System.Text.Encoding.Default.GetBytes(authToken).Length;
                NativeMethods.COPYDATASTRUCT cd;
                // Receivers can check dwData for 100 to identify this payload.
                cd.dwData = (IntPtr)100;
                cd.lpData = authToken;
                cd.cbData = cnt + 1;
                // The token goes to the running instance's main window alone, found by its title;
                // SendMessage waits until it has handled the message, so the marshaled string stays
                // valid for the whole call.
                NativeMethods.SendMessage(NativeMethods.FindWindow(null, "IntelliSpeech"), NativeMethods.WM_COPYDATA, new IntPtr((int)customCmdId), ref cd);
            }
            else
            {
                // Other commands carry only the command id in wParam, so an asynchronous post is
                // enough.
                NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWDPS2APP, new IntPtr((int)customCmdId), IntPtr.Zero);
            }
        }
    }

    /// <summary>
    /// RegisterWindowMessage returns the same id for the same string in every process, so both
    /// instances agree on WM_SHOWDPS2APP.
    /// </summary>
    internal class NativeMethods
    {
        // Declares the new message type.
        public static readonly int WM_SHOWDPS2APP
            = RegisterWindowMessage("WM_SHOWDPS2APP");

        // Broadcast to all top-level windows.
        public const int HWND_BROADCAST = 0xffff;

        // Definition for WM_COPYDATA.  This is from winuser.h.
        public const int WM_COPYDATA = 0x4A;

        [DllImport("user32")]
        public static extern bool PostMessage
            (
                IntPtr hwnd,      // Handle to the window receiving the message.
                int msg,          // Specifies the message to be sent.
                IntPtr wparam,    // Specifies additional message-dependent information.
                IntPtr lparam     // Specifies additional message-dependent information.
            );

        // Declares the WM_COPYDATA message parameter.
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// LPStr marshals as a null-terminated ANSI string, which matches the Encoding.Default
            /// byte count used for cbData.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        // Declares the Win32 function as written in User32.dll for C#.
        [DllImport("user32")]
        public static extern bool SendMessage
            (
                IntPtr hwnd,        // Window to which the message should be sent.
                int msg,            // Specifies the message to be sent.
                IntPtr wparam,      // Pointer to additional, message-dependent information.
                ref COPYDATASTRUCT lparam  // Pointer to additional, message-dependent information.
            );

        // Declares the Win32 function as written in User32.dll for C#.
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);

        // Finds a top-level window by class name and title (null matches any); zero when none has them.
        [DllImport("user32")]
        public static extern IntPtr FindWindow(string className, string windowName);
    }
}
