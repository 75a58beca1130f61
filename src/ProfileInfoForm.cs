/*
 * A borderless, topmost window with no taskbar entry that shows a picture beside a bold name and a
 * description. Its colours and fonts come from the current skin's drop-down and label settings.
 * Callers set the three properties and position the window themselves, since it starts at a manual
 * location. The properties pass straight through to the child controls and hold no state of their
 * own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DPSApp2
{
    /// <summary>
    /// Hover card of a model in a profile list: its name, description and picture.
    /// </summary>
    public class ProfileInfoForm : Form
    {
        private readonly Label fNameLabel = new Label();
        private readonly Label fInfoLabel = new Label();
        private readonly PictureBox fPicture = new PictureBox();

        public string ProfileName
        {
            get { return fNameLabel.Text; }
            set { fNameLabel.Text = value; }
        }

        public string ProfileInfo
        {
            get { return fInfoLabel.Text; }
            set { fInfoLabel.Text = value; }
        }

        public Image ProfileImg
        {
            get { return fPicture.Image; }
            // The PictureBox holds the caller's image as is and does not dispose it, so the
            // supplier stays responsible for it.
            set { fPicture.Image = value; }
        }

        public ProfileInfoForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            // Reading SkinManager.Instance here loads the skin if nothing has loaded it yet.
            BackColor = SkinManager.Instance.SkinFonts.DropDownBgColor;
            ForeColor = SkinManager.Instance.SkinFonts.DropDownFgColor;
            ClientSize = new Size(300, 112);

            fPicture.SetBounds(8, 8, 96, 96);
            fPicture.SizeMode = PictureBoxSizeMode.Zoom;
            fNameLabel.SetBounds(112, 8, 180, 20);
            fNameLabel.Font = new Font(SkinManager.Instance.SkinFonts.LabelFont, FontStyle.Bold);
            fInfoLabel.SetBounds(112, 32, 180, 72);
            fInfoLabel.Font = SkinManager.Instance.SkinFonts.LabelFont;
            Controls.AddRange(new Control[] { fPicture, fNameLabel, fInfoLabel });
        }
    }
}
