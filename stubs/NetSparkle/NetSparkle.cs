// Stand-in for the outside library AppLimit.NetSparkle, written from the app's calls only
// (src/ActivationPage.cs): Sparkle, NetSparkleConfiguration and NetSparkleAppCastItem.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AppLimit.NetSparkle
{
    public class NetSparkleConfiguration
    {
        public string InstalledVersion { get; set; }
    }

    public class NetSparkleAppCastItem
    {
        public string Version { get; set; }
        public string Title { get; set; }
        public string DownloadLink { get; set; }
    }

    public class Sparkle
    {
        private const string SparkleNs = "http://www.andymatuschak.org/xml-namespaces/sparkle";
        private const int TimeoutMs = 5000;

        private readonly string appcastUrl;

        public Sparkle(string appcastUrl)
        {
            this.appcastUrl = appcastUrl;
        }

        public Image ApplicationIcon { get; set; }
        public Icon ApplicationWindowIcon { get; set; }

        // Runs one background check when doInitialCheck; nothing is shown from it.
        public void StartLoop(bool doInitialCheck, bool forceInitialCheck)
        {
            // The real StartLoop keeps checking on an interval. This stub checks at most once,
            // drops the result and ignores forceInitialCheck.
            if (!doInitialCheck) return;
            NetSparkleConfiguration config = GetApplicationConfig();
            Thread t = new Thread(() =>
            {
                NetSparkleAppCastItem item;
                IsUpdateRequired(config, out item);
            });
            t.IsBackground = true;
            t.Start();
        }

        // InstalledVersion is the entry assembly's version, or the caller's when there is none.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NetSparkleConfiguration GetApplicationConfig()
        {
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            // The real configuration also keeps values such as a skipped version and the last
            // check time in the registry. This stub fills only InstalledVersion, so no version is
            // ever skipped.
            return new NetSparkleConfiguration { InstalledVersion = asm.GetName().Version.ToString() };
        }

        // True when the appcast's newest item is newer than config.InstalledVersion.
        // Any failure to fetch or parse gives false with latestVersion null.
        public bool IsUpdateRequired(NetSparkleConfiguration config, out NetSparkleAppCastItem latestVersion)
        {
            latestVersion = null;
            NetSparkleAppCastItem item;
            Version newest;
            try
            {
                item = FetchLatestItem(out newest);
            }
            catch (Exception)
            {
                return false;
            }
            if (item == null) return false;

            Version installed = ParseVersion(config != null ? config.InstalledVersion : null);
            if (installed != null && newest <= installed) return false;
            latestVersion = item;
            return true;
        }

        // Non-modal window offering the download of item, or saying no update is available.
        public void ShowUpdateNeededUI(NetSparkleAppCastItem currentItem)
        {
            string installed = GetApplicationConfig().InstalledVersion;

            Form form = new Form();
            form.Text = "Software Update";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = new Size(420, 150);
            if (ApplicationWindowIcon != null) form.Icon = ApplicationWindowIcon;
            else form.ShowIcon = false;

            int textLeft = 12;
            if (ApplicationIcon != null)
            {
                PictureBox pict = new PictureBox();
                pict.Image = ApplicationIcon;
                pict.SizeMode = PictureBoxSizeMode.Zoom;
                pict.SetBounds(12, 12, 64, 64);
                form.Controls.Add(pict);
                textLeft = 88;
            }

            Label label = new Label();
            label.SetBounds(textLeft, 12, form.ClientSize.Width - textLeft - 12, 80);
            form.Controls.Add(label);

            Button later = new Button();
            later.SetBounds(form.ClientSize.Width - 87, 110, 75, 26);
            later.Click += (s, e) => form.Close();
            form.Controls.Add(later);
            form.CancelButton = later;

            if (currentItem != null)
            {
                string title = string.IsNullOrEmpty(currentItem.Title) ? "A new version" : currentItem.Title;
                label.Text = title + " is available.\r\n\r\nNew version: " + currentItem.Version
                    + "\r\nInstalled version: " + installed;
                later.Text = "Later";

                Button download = new Button();
                download.Text = "Download";
                download.SetBounds(later.Left - 87, 110, 75, 26);
                download.Click += (s, e) =>
                {
                    Process.Start(currentItem.DownloadLink);
                    form.Close();
                };
                form.Controls.Add(download);
                form.AcceptButton = download;
            }
            else
            {
                label.Text = "No update is available.\r\n\r\nInstalled version: " + installed;
                later.Text = "Close";
                form.AcceptButton = later;
            }

            form.Show();
        }

        private NetSparkleAppCastItem FetchLatestItem(out Version newest)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(appcastUrl);
            request.Timeout = TimeoutMs;
            request.ReadWriteTimeout = TimeoutMs;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
                doc.Load(stream);

            NetSparkleAppCastItem best = null;
            newest = null;
            foreach (XmlNode node in doc.SelectNodes("/rss/channel/item"))
            {
                XmlElement enclosure = node.SelectSingleNode("enclosure") as XmlElement;
                if (enclosure == null) continue;
                string versionText = enclosure.GetAttribute("version", SparkleNs);
                Version version = ParseVersion(versionText);
                if (version == null || (newest != null && version <= newest)) continue;

                XmlNode title = node.SelectSingleNode("title");
                best = new NetSparkleAppCastItem
                {
                    Version = versionText.Trim(),
                    Title = title != null ? title.InnerText.Trim() : null,
                    DownloadLink = enclosure.GetAttribute("url")
                };
                newest = version;
            }
            return best;
        }

        // System.Version needs two parts at least, so "3" is read as "3.0".
        private static Version ParseVersion(string text)
        {
            if (string.IsNullOrEmpty(text)) return null;
            text = text.Trim();
            if (text.IndexOf('.') < 0) text += ".0";
            Version v;
            if (!Version.TryParse(text, out v)) return null;
            // Missing parts count as 0, so "1.2" equals "1.2.0.0".
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }
    }
}
