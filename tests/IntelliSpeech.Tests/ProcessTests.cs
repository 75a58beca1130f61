/*
 * Runs the built exe under mono as a child process with one argument, then checks its exit code
 * and what it writes to stderr about creating, restoring and destroying drivers.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace IntelliSpeech.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void QuitCommandRestoresDriversAndExitsWithoutWindow()
        {
            string log = Run("dps2://quit");
            Assert.Contains("DPSDriverLib: RestoreDrivers", log);
            Assert.Contains("DPSDriverLib: Destroy", log);
        }

        [Fact]
        public void UninstallExitsWithoutCreatingDriver()
        {
            Assert.DoesNotContain("DPSDriverLib: Create", Run("/uninst"));
        }

        // Runs the exe with a scratch HOME, so its settings and database are not the user's; returns its stderr.
        static string Run(string arg)
        {
            string home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var info = new ProcessStartInfo("mono", "IntelliSpeech.exe " + arg) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // MONO_IOMAP=all lets mono resolve paths regardless of case and backslashes.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["HOME"] = home;
            try
            {
                using (Process app = Process.Start(info))
                {
                    // Stdout is drained too, though unused, so a full pipe cannot stall the child
                    // before it exits.
                    app.StandardOutput.ReadToEndAsync();
                    var log = app.StandardError.ReadToEndAsync();
                    bool exited = app.WaitForExit(60000);
                    // After 60 s the child is killed so that a hung child does not outlive the
                    // test; the assert then reports it.
                    if (!exited)
                        app.Kill();
                    Assert.True(exited, arg + " did not exit");
                    Assert.Equal(0, app.ExitCode);
                    // Result waits until stderr has been read to its end.
                    return log.Result;
                }
            }
            finally
            {
                if (Directory.Exists(home))
                    Directory.Delete(home, true);
            }
        }
    }
}
