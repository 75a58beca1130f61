/*
 * Talks to a licence server whose base address comes from the app settings. A static probe tells
 * whether the server answers at all. Activation and deactivation both post the same five-field
 * form to a path named after the action. On success the out message is the reply body; on a
 * WebException it is the server's error body when one came back, and otherwise the exception text.
 * Paths are appended straight onto the setting, so the setting must end with a separator.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace DPSAuthentication
{
    /// <summary>
    /// Licence activation over HTTP with the licence server named by the LicenseServerUrl setting.
    /// The server answers 2xx to accept; any other answer refuses, with its reason as the body.
    /// </summary>
    public class DPSAuth
    {
        private const int kTimeoutMs = 5000;

        private static string ServerUrl
        {
            get { return DPSApp2.Properties.Settings.Default.LicenseServerUrl; }
        }

        // True when the licence server answers at all.
        public static bool CheckServerConnection()
        {
            try
            {
                // ServerUrl is read on every call, so a changed setting takes effect at once.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServerUrl + "status");
                request.Timeout = kTimeoutMs;
                using (request.GetResponse())
                    return true;
            }
            catch (WebException e)
            {
                // An HTTP error status still means the server replied. Only failures with no
                // response at all, such as a timeout or a refused connection, give false.
                return e.Response != null;
            }
        }

        public bool ActivateLicenseKey(string email, string key, string productId, string machineId, out string message)
        {
            return PostLicense("activate", email, key, productId, machineId, out message);
        }

        public bool DeactivateLicenseKey(string email, string key, string productId, string machineId, out string message)
        {
            return PostLicense("deactivate", email, key, productId, machineId, out message);
        }

        private static bool PostLicense(string action, string email, string key, string productId, string machineId, out string message)
        {
            // The hash field is AuthUtils.SHA256String of the four values joined in this order
            // with no separator.
            NameValueCollection form = new NameValueCollection
            {
                { "email", email },
                { "key", key },
                { "product", productId },
                { "machine", machineId },
                { "hash", AuthUtils.SHA256String(email + key + productId + machineId) }
            };
            try
            {
                // UploadValues posts the form URL-encoded and throws WebException for a non-2xx
                // status, which sends refusals to the catch below.
                using (WebClient client = new WebClient())
                    message = Encoding.UTF8.GetString(client.UploadValues(ServerUrl + action, form));
                return true;
            }
            catch (WebException e)
            {
                message = e.Message;
                if (e.Response != null)
                {
                    // The error body replaces the exception text, so the server's stated reason
                    // reaches the caller.
                    using (StreamReader reader = new StreamReader(e.Response.GetResponseStream()))
                        message = reader.ReadToEnd();
                }
                // message is assigned on every path before returning, as the out parameter
                // requires.
                return false;
            }
        }
    }
}
