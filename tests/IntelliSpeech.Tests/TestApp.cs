/*
 * Shared helpers for the tests. The static constructor prepares the driver and install date once.
 * ResetSettings and Start bring up MainForm as on a first run. Field, Call and Choose reach
 * private members by reflection. ProfileLoads and AnswerDialogs wrap an action to count
 * profile-load events or dismiss its modal dialogs. LicenceServer runs a python3 script on a free
 * loopback port and points LicenseServerUrl at it until disposed. Parallel tests are turned off
 * for the assembly because all of these share static app state and one settings object.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DPSApp2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IntelliSpeech.Tests
{
    /// <summary>
    /// Starts the app's parts as Program.Main joins them, and reaches into its controls.
    /// </summary>
    static class TestApp
    {
        /// <summary>
        /// Five folders up from the test binary's folder is taken as the repository root; the
        /// licence server script path is built from it.
        /// </summary>
        public static readonly string RepoDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        /// <summary>
        /// A static constructor runs once, before the first use of TestApp, so every test that
        /// starts the app finds the driver created and configured.
        /// </summary>
        static TestApp()
        {
            DPSDriverManager.Instance.Create();
            DPSDriverManager.Instance.ConfigureDrivers(false);
            BetaTrialMgr.SaveInstallDate();
        }

        // Fresh settings, as on a first run (Mono's Settings.Reset does not bring the defaults back).
        public static void ResetSettings()
        {
            DPSApp2.Properties.Settings settings = DPSApp2.Properties.Settings.Default;
            foreach (SettingsProperty property in settings.Properties)
            {
                // Reading the property first loads it, so PropertyValues holds an entry for it on
                // the next line.
                object unused = settings[property.Name];
                SettingsPropertyValue value = settings.PropertyValues[property.Name];
                value.SerializedValue = property.DefaultValue;
                // Clearing Deserialized makes the next read parse the default string instead of
                // returning the cached value, and IsDirty makes a later Save write it out.
                value.Deserialized = false;
                value.IsDirty = true;
            }
        }

        public static MainForm Start(UrlCommands.CustomUrlCommand command = UrlCommands.CustomUrlCommand.kUrlCmdNone)
        {
            MainForm form = new MainForm { fUrlCmd = command };
            form.Show();
            // Pumping lets the messages queued by Show be handled before the test inspects the
            // form.
            Pump();
            return form;
        }

        public static void Pump(int rounds = 10)
        {
            // With the default of 10 rounds, this gives about 100 ms of DoEvents calls with 10 ms
            // sleeps between them.
            for (int i = 0; i < rounds; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField returns null for an unknown name, so a misspelled or renamed field makes
            // this line throw a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        // Picks an item of a drop-down list as a click on it does.
        public static void Choose(object dropDown, string caption)
        {
            ToolStripItem item = ((ToolStripItemCollection)dropDown.GetType().GetProperty("MenuItems").GetValue(dropDown))[caption];
            // The drop-down's own mouse-up handler is called with a single left click at 0,0, the
            // same path a user's click takes.
            Call(dropDown, "MenuItemMouseUp", item, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        // How many times the action makes the driver manager announce a newly loaded profile.
        public static int ProfileLoads(Action action)
        {
            int loaded = 0;
            ChangedEventHandler counter = (s, e) => loaded++;
            DPSDriverManager.Instance.NewProfileLoaded += counter;
            try
            {
                action();
            }
            finally
            {
                DPSDriverManager.Instance.NewProfileLoaded -= counter;
            }
            return loaded;
        }

        // Runs the action, answering each message box it shows with OK; returns their texts.
        public static List<string> AnswerDialogs(Action action)
        {
            List<string> texts = new List<string>();
            // Forms already open before the action go into seen, and so does each dialog once it
            // is handled, so no form is answered twice.
            List<Form> seen = Application.OpenForms.Cast<Form>().ToList();
            // The timer fires on a pool thread every 200 ms and only finds new modal forms there.
            // BeginInvoke moves reading the text and setting DialogResult onto the dialog's UI
            // thread, and setting DialogResult closes the modal form.
            using (new System.Threading.Timer(_ =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !seen.Contains(f)).ToList())
                {
                    seen.Add(dialog);
                    dialog.BeginInvoke((Action)(() =>
                    {
                        texts.Add(Field<string>(dialog, "msgbox_text"));
                        dialog.DialogResult = DialogResult.OK;
                    }));
                }
            }, null, 200, 200))
            {
                action();
            }
            return texts;
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // server process can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// The licence server stand-in on 127.0.0.1, with the LicenseServerUrl setting pointed at it
    /// while it runs.
    /// </summary>
    sealed class LicenceServer : IDisposable
    {
        private readonly Process fServer;
        /// <summary>
        /// The initializer runs before the constructor body changes the setting, so the original
        /// URL is kept for Dispose to restore.
        /// </summary>
        private readonly object fSavedUrl = DPSApp2.Properties.Settings.Default["LicenseServerUrl"];

        public LicenceServer()
        {
            int port = TestApp.FreePort();
            fServer = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(TestApp.RepoDir, "stubs/licence/licence_server.py") + "\" " + port) { UseShellExecute = false });
            DPSApp2.Properties.Settings.Default["LicenseServerUrl"] = "http://127.0.0.1:" + port + "/";
            // Polls up to 100 times, 100 ms apart, about ten seconds in all, and carries on
            // without error if the server never answers.
            for (int i = 0; i < 100 && !DPSAuthentication.DPSAuth.CheckServerConnection(); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            // Waiting for exit after Kill ensures the process is gone before the URL setting is
            // put back.
            fServer.Kill();
            fServer.WaitForExit();
            DPSApp2.Properties.Settings.Default["LicenseServerUrl"] = fSavedUrl;
        }
    }
}
