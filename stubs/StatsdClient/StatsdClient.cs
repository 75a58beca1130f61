// Stand-in for the outside library StatsdClient, written from the app's calls only
// (src/DPSStatsD.cs): MetricsConfig, Metrics.Configure and Metrics.Counter.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StatsdClient
{
    public class MetricsConfig
    {
        public string StatsdServerName { get; set; }
        public int StatsdServerPort { get; set; } = 8125;
    }

    public static class Metrics
    {
        private static readonly object sync = new object();
        private static UdpClient client;

        // Resolves the server name (failures throw to the caller) and aims a UdpClient at it.
        public static void Configure(MetricsConfig config)
        {
            if (config == null) throw new ArgumentNullException(nameof(config));
            if (string.IsNullOrEmpty(config.StatsdServerName))
                throw new ArgumentException("StatsdServerName must be set.", nameof(config));

            IPAddress[] addresses = Dns.GetHostAddresses(config.StatsdServerName);
            IPAddress address = Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork);
            if (address == null) address = addresses.Length > 0 ? addresses[0] : null;
            if (address == null)
                throw new ArgumentException("No address found for " + config.StatsdServerName, nameof(config));

            UdpClient udp = new UdpClient(address.AddressFamily);
            udp.Connect(new IPEndPoint(address, config.StatsdServerPort));

            lock (sync)
            {
                if (client != null) client.Close();
                client = udp;
            }
        }

        // Sends "name:value|c" as one datagram; does nothing before a successful Configure.
        public static void Counter(string statName, int value = 1)
        {
            lock (sync)
            {
                if (client == null) return;
                try
                {
                    byte[] data = Encoding.UTF8.GetBytes(statName + ":" + value + "|c");
                    client.Send(data, data.Length);
                }
                catch (Exception)
                {
                    // Metrics must never break the app.
                }
            }
        }
    }
}
