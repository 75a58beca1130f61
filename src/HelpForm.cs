/*
 * A window filled by a browser control that shows local HTML pages from the Help folder next to
 * the executable. Callers create it, call SetHelpFile with a file name and place it themselves,
 * because the start position is manual.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DPSApp2
{
    /// <summary>
    /// Shows a page of the Help folder beside the exe.
    /// </summary>
    public class HelpForm : Form
    {
        private readonly WebBrowser fBrowser = new WebBrowser();

        public HelpForm()
        {
            Text = Application.ProductName + " Help";
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(420, 552);
            fBrowser.Dock = DockStyle.Fill;
            Controls.Add(fBrowser);
        }

        public void SetHelpFile(string fileName)
        {
            // The path is built from the app base directory, so the file URI does not depend on
            // the current directory.
            fBrowser.Navigate(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", fileName)));
        }
    }
}
