/*
 * Checks that DPSStatsD.DpsEnabled(true) sends a statsd counter over UDP to a loopback listener on
 * a port the OS picks.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using DPSApp2;
using StatsdClient;
using Xunit;

namespace IntelliSpeech.Tests
{
    public class MetricsTests
    {
        [Fact]
        public void DpsOnCounterReachesStatsdListener()
        {
            using (UdpClient listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // With a five-second timeout, Receive throws instead of hanging when nothing
                // arrives.
                listener.Client.ReceiveTimeout = 5000;
                DPSStatsD.ConfigMetrics();
                // This runs after ConfigMetrics so that this address wins: Configure closes any
                // earlier client and replaces it.
                Metrics.Configure(new MetricsConfig { StatsdServerName = "127.0.0.1", StatsdServerPort = ((IPEndPoint)listener.Client.LocalEndPoint).Port });
                DPSStatsD.DpsEnabled(true);
                IPEndPoint from = null;
                string datagram = Encoding.UTF8.GetString(listener.Receive(ref from));
                Assert.StartsWith("dps.intellispeech_win.", datagram);
                Assert.EndsWith(".dps_on:1|c", datagram);
            }
        }
    }
}
