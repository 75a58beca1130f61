using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DPSApp2
{
    public delegate void ChangedEventHandler(object sender, EventArgs e);

    static class DesignUtils
    {
        // True while the control is hosted by the forms designer.
        public static bool IsInDesignMode(Control control)
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime ||
                (control.Site != null && control.Site.DesignMode);
        }
    }
}
