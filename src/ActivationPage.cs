/*
 * Handles license activation, the buy or account button and the update status shown on this page.
 * The constructor reads the stored email and key from the DpsSqlDb singleton and, when the server
 * can be reached, re-checks them through DPSAuth; the outcome goes into a static flag that every
 * instance and AppIsActivated share. OnLoad creates the NetSparkle updater that OnVisibleChanged
 * and the install button query later, so the page must load before either runs. Activation and
 * deactivation both run through OnActivateClicked, which updates the database, the flag and the
 * button text, then calls UpdateBuyButton to redraw the purchase area.
 */
using AppLimit.NetSparkle;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace DPSApp2
{
    public partial class ActivationPage : UserControl
    {
        private static DPSAuthentication.DPSAuth				fDpsAuth				= new DPSAuthentication.DPSAuth();
        /// <summary>
        /// Static, so it is shared by every ActivationPage and is what the static AppIsActivated
        /// property returns.
        /// </summary>
        private static bool										fAppIsActivated			= false;
        public static String                                    ProductId				= "IntelliSpeech Software";
        /// <summary>
        /// Stays null until OnLoad runs.
        /// </summary>
        private Sparkle                                         fSparkleUpdater			= null;
        public static bool                                      AppIsActivated			{ get { return fAppIsActivated; } }
        public Sparkle                                          SparkleUpdater			{ get { return fSparkleUpdater; } }

        public event ChangedEventHandler				        DpsWasActivated;
        protected virtual void OnDpsWasActivated( EventArgs e )
        {
            DpsWasActivated?.Invoke( this, e );
        }

        public ActivationPage()
        {

            InitializeComponent();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            fEmailText.SetCueBanner( "License Email" );
            fLicenseKeyText.SetCueBanner( "License Key" );


            DpsSqlDb xDb = DpsSqlDb.Instance;

            string machineId = xDb.GetMachineId();
            String email, key;
            
            xDb.GetCredentials( out email, out key );
            // Both values must be non-empty; for example, a stored email with an empty key leaves
            // the page not activated and skips the server check.
            fAppIsActivated = (!String.IsNullOrEmpty( email ) && !string.IsNullOrEmpty( key ) );

            // check if license key is valid on the server
            if ( fAppIsActivated && DPSAuthentication.DPSAuth.CheckServerConnection() )
            {
                // When the server cannot be reached, the flag keeps the local answer, so stored
                // credentials alone mark the app as activated.
                DPSAuthentication.DPSAuth auth = new DPSAuthentication.DPSAuth();

                string errorMsg;
                fAppIsActivated = auth.ActivateLicenseKey( email, key, ProductId, machineId, out errorMsg );
            }
            
            // The text boxes show the stored values even when the server has just rejected them.
            fEmailText.Text = email;
            fLicenseKeyText.Text = key;
            fActivateButton.Text = fAppIsActivated ? DPSApp2.Properties.Resources.Deactivate : DPSApp2.Properties.Resources.Activate;

            UpdateBuyButton();
        }

        private void UpdateBuyButton()
        {
            if (fAppIsActivated == true)
            {
                fBuyDpsButton.Text = DPSApp2.Properties.Resources.ManageAcct;
                fBuyDpsButton.Left = 110;
            }
            else
            {
                // Fills the resource template with the whole trial days left and the product name;
                // the label texts change only in this branch.
                fBuyDpsButton.Text = string.Format(DPSApp2.Properties.Resources.BuyDps, (int)(BetaTrialMgr.TrialDaysLeft()), "IntelliSpeech");
                fBuyDpsButton.Left = 50;
                fBuyDpsLabel.Text = string.Format(DPSApp2.Properties.Resources.BuyDps2, "IntelliSpeech");
                fNewsLabel.Text = "LORSAREN MEDICAL";
                fNewsLabel2.Text = DPSApp2.Properties.Resources.NewsInfoIntelliSpeech;
            }
            // Forces a repaint because CustomButton sizes itself to its text while painting.
            fBuyDpsButton.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string sparkleUrl = "https://updates.example/intellispeech_sparkle_win.xml";

            // The cast requires the page to be hosted on a MainForm by the time it loads; the
            // staging flag picks the second feed.
            if ((FindForm() as MainForm).IsStaging == true)
                sparkleUrl = "https://staging.updates.example/intellispeech_sparkle_win.xml";

            fSparkleUpdater = new Sparkle( sparkleUrl );
            fSparkleUpdater.ApplicationIcon = DPSApp2.Properties.Resources.Lorsaren_B_Blue;
            fSparkleUpdater.ApplicationWindowIcon = DPSApp2.Properties.Resources.Lorsaren_B_Blue1;
            // Starts the updater's check loop, after which IsUpdateRequired can be asked in
            // OnVisibleChanged and on the install click.
            fSparkleUpdater.StartLoop( true, true );
    
            fMessagePict.Hide();
            fContactUsButton.Hide();
        }
        
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible == true)
            {
                // show update button if new version available
                NetSparkleConfiguration config = this.SparkleUpdater.GetApplicationConfig();
                NetSparkleAppCastItem aci = null;
                // IsUpdateRequired fills aci; the install button is shown only when it reports
                // true.
                if ( this.SparkleUpdater.IsUpdateRequired( config, out aci ) == true )
                {
                    fUpdateButton.Show();
                    fUpdateStatusLabel.Text = DPSApp2.Properties.Resources.UpdateAvailable;
                }
                else
                {
                    fUpdateButton.Hide();
                    fUpdateStatusLabel.Text = DPSApp2.Properties.Resources.NoUpdateAvailable;
                }
                // Runs on every show, so the trial day count on the buy button is recomputed each
                // time the page appears.
                UpdateBuyButton();
            }
        }

        private void OnManageAcctClicked(object sender, EventArgs e)
        {
            Process.Start("http://store.example/");
        }

        private void OnInstallUpdateClicked(object sender, EventArgs e)
        {
            // show update window
            NetSparkleConfiguration config = this.SparkleUpdater.GetApplicationConfig();
            NetSparkleAppCastItem aci = null;
            // The return value is not used; the call is made to fill aci for the update window.
            this.SparkleUpdater.IsUpdateRequired( config, out aci );

            this.SparkleUpdater.ShowUpdateNeededUI(aci);
        }

        private void OnLearnMoreClicked(object sender, EventArgs e)
        {
            Process.Start("https://info.example/");
        }

        private void OnContactUsClicked(object sender, EventArgs e)
        {
            Process.Start("http://info.example/contact-information-request/");
        }

        private void OnActivateClicked(object sender, EventArgs e)
        {
            bool activateSucceeded = false;
            
            // Both activation and deactivation need the server, so this returns before any state
            // changes.
            if ( DPSAuthentication.DPSAuth.CheckServerConnection() == false )
            {
                DpsMessages.ShowWarningMsg(DPSApp2.Properties.Resources.InternetReqd);
                return;
            }
            
            DPSAuthentication.DPSAuth auth = new DPSAuthentication.DPSAuth();

            DpsSqlDb db = DpsSqlDb.Instance;

            string machineId = db.GetMachineId();
            String email, key;
            // The stored credentials are used only in the deactivation branch; activation uses the
            // text boxes.
            db.GetCredentials( out email, out key );
            
            if ( fAppIsActivated == false )
            {
                this.Cursor = Cursors.WaitCursor;

                // Spaces are removed and written back, so the values saved below match what was
                // sent; for example "AB CD 12" becomes "ABCD12".
                fEmailText.Text = fEmailText.Text.Replace( " ", "" );
                fLicenseKeyText.Text = fLicenseKeyText.Text.Replace( " ", "" );

                string errorMsg;
                activateSucceeded = auth.ActivateLicenseKey( fEmailText.Text, fLicenseKeyText.Text, ProductId, machineId, out errorMsg );

                this.Cursor = Cursors.Default;

                if ( activateSucceeded == true )
                {
                    db.SaveCredentials( fEmailText.Text, fLicenseKeyText.Text );
                    fActivateButton.Text = DPSApp2.Properties.Resources.Deactivate;
                    fAppIsActivated = true;
                    DPSStatsD.Activate();
                    
                    // The server message is appended on success as well as on failure.
                    DpsMessages.ShowInfoMsg(DPSApp2.Properties.Resources.ActivateSuccess+ "\n\n" + errorMsg);

                    UpdateBuyButton();
                }
                else
                    DpsMessages.ShowErrorMsg(DPSApp2.Properties.Resources.ActivateFail + "\n\n" + errorMsg);
                
            }
            else
            {
                if ( DpsMessages.ShowWarningPrompt(DPSApp2.Properties.Resources.DeactivatePrompt) == DialogResult.OK )
                {
                    this.Cursor = Cursors.WaitCursor;
                    
                    string errorMsg;
                    // The local credentials and flag are cleared whatever this call returns.
                    auth.DeactivateLicenseKey(email, key, ProductId, machineId, out errorMsg);

                    // Empty strings make the constructor treat the app as not activated on the
                    // next start.
                    db.SaveCredentials("", "");
                    fEmailText.Text = "";
                    fLicenseKeyText.Text = "";
                    fActivateButton.Text = DPSApp2.Properties.Resources.Activate;
                    fAppIsActivated = false;

                    this.Cursor = Cursors.Default;
                    DPSStatsD.Deactivate();
                    
                    UpdateBuyButton();
                }
            }
        }
        
        private void OnBuyDpsClicked(object sender, EventArgs e)
        {
            // Uses the shared static flag, so the target page follows the latest activation state.
            if (AppIsActivated == true)
                Process.Start("https://store.example/account/");
            else
                Process.Start("https://store.example/checkout/?add-to-cart=81589");
        }

        private void OnActivateKeyPressed(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key, so pressing Enter in either field takes the same path as
            // clicking the button.
            if (e.KeyChar == '\r')
            {
                OnActivateClicked(this, EventArgs.Empty);
                // Repaints the button because its text may have switched between Activate and
                // Deactivate.
                fActivateButton.Refresh();
            }
        }
    }
}
