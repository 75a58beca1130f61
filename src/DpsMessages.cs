/*
 * Shows modal message boxes titled with the application's product name, with a warning, error or
 * information icon and an OK button, plus an OK/Cancel warning prompt.
 */
using System.Windows.Forms;


namespace DPSApp2
{
    class DpsMessages
    {
        public static void ShowWarningMsg(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowErrorMsg(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfoMsg(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns DialogResult.OK or DialogResult.Cancel; closing the box without choosing also
        /// gives Cancel.
        /// </summary>
        public static DialogResult ShowWarningPrompt(string message)
        {
            return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }
    }
}
