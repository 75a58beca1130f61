using System;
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
        static TestApp()
        {
            DPSDriverManager.Instance.Create();
            DPSDriverManager.Instance.ConfigureDrivers(false);
        }

        // Fresh settings, as on a first run.
        public static void ResetSettings()
        {
            DPSApp2.Properties.Settings.Default.Reset();
        }

        public static MainForm Start(UrlCommands.CustomUrlCommand command = UrlCommands.CustomUrlCommand.kUrlCmdNone)
        {
            MainForm form = new MainForm { fUrlCmd = command };
            form.Show();
            Pump();
            return form;
        }

        public static void Pump(int rounds = 10)
        {
            for (int i = 0; i < rounds; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
