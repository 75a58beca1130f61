/*
 * Sends usage counters to a StatsD server through StatsdClient, naming each counter with a prefix
 * built from the running assembly's version. ConfigMetrics sets that prefix and the client
 * configuration, so it should run before any counter method. Until then fPrefixStr is null, and
 * each counter name is only its suffix.
 */
using System;

namespace DPSApp2
{
	class DPSStatsD
	{
		public DPSStatsD()
		{
		}

		private static string fPrefixStr;

		/// <summary>
		/// Initialize the network metrics connections
		/// </summary>
		public static void ConfigMetrics()
		{
			string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			version = version.Replace('.', '_');

			fPrefixStr = "dps.intellispeech_win." + version + ".";

			StatsdClient.MetricsConfig config = new StatsdClient.MetricsConfig() { StatsdServerName = "stats.metrics.example"};
			try
			{
				// A configuration failure is written to the console and swallowed, so startup
				// continues without metrics.
				StatsdClient.Metrics.Configure(config);
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public static void AppInstall() { StatsdClient.Metrics.Counter(fPrefixStr + "install", 1); }

		public static void AppUninstall() { StatsdClient.Metrics.Counter(fPrefixStr + "uninstall", 1); }

		public static void AppLogin() { StatsdClient.Metrics.Counter(fPrefixStr + "login"); }

		public static void Activate() { StatsdClient.Metrics.Counter(fPrefixStr + "activate"); }

		public static void Deactivate() { StatsdClient.Metrics.Counter(fPrefixStr + "deactivate"); }

		public static void AppFirstRun() { StatsdClient.Metrics.Counter(fPrefixStr + "first_run"); }

		public static void AppStartup() { StatsdClient.Metrics.Counter(fPrefixStr + "startup"); }

		public static void AppShutdown() { StatsdClient.Metrics.Counter(fPrefixStr + "shutdown"); }

		public static void DpsEnabled(bool enabled) { 
			string str = enabled ? "dps_on" : "dps_off";
			StatsdClient.Metrics.Counter(fPrefixStr + str);
		}

		public static void StereoEnabled(bool enabled) { 
			string str = enabled ? "stereo_on" : "stereo_off";
			StatsdClient.Metrics.Counter(fPrefixStr + str);
		}

		public static void ContentSwitched(Properties.Settings.ContentTypes type) { 
			// Any content type other than music is counted as movies.
			string str = (type == Properties.Settings.ContentTypes.kContentTypeMusic) ? "music" : "movies";
			StatsdClient.Metrics.Counter(fPrefixStr + str);
		}

		public static void OutputSwitched(Properties.Settings.OutputTypes type) { 
			// External output is counted as desktop; an output type matching none of the three
			// branches records nothing.
			if(type == Properties.Settings.OutputTypes.kOutputTypeBuiltin)
				StatsdClient.Metrics.Counter(fPrefixStr + "built-in");
			else if(type == Properties.Settings.OutputTypes.kOutputTypeHeadphones)
				StatsdClient.Metrics.Counter(fPrefixStr + "headphones");
			else if(type == Properties.Settings.OutputTypes.kOutputTypeExternal)
				StatsdClient.Metrics.Counter(fPrefixStr + "desktop");
		}

		public static void HearEnabled(bool enabled) { 
			string str = enabled ? "hear_on" : "hear_off";
			StatsdClient.Metrics.Counter(fPrefixStr + str);
		}
	}
}
