/*
 * Wizard page that shows the license text and ties the Next button to the accept check box.
 */
using System;
using System.ComponentModel;
using Wizard.UI;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Next is enabled only while the license is accepted.
    /// </summary>
    public partial class LicenseAgreementPage : InternalWizardPage
    {
        public LicenseAgreementPage()
        {
            InitializeComponent();
        }

        private void LicenseAgreementPage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "License agreement";
            Caption = Program.context.StandardCaption;
            // Reapplied each time the page is shown, so returning to it keeps Next in step with
            // the box.
            EnableNextButton(acceptBox.Checked);
        }

        private void LicenseAgreementPage_QueryCancel(object sender, CancelEventArgs e)
        {
            // Records the cancel in the shared install context.
            Program.context.Cancelled = true;
        }

        private void acceptBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableNextButton(acceptBox.Checked);
        }
    }
}
