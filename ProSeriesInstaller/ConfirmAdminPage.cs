/*
 * Shows a confirmation page for a network Admin install, and the user must tick the box before
 * Next is enabled. DisplayPage decides from flags on the shared Program.context whether the wizard
 * shows the page at all. SetActive fills in the title, caption and help text, then ties the Next
 * button to the checkbox. The checkbox and Back handlers keep Next in step with that state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

namespace ProSeriesInstaller
{
    public partial class ConfirmAdminPage : InternalWizardPage
    {
        public ConfirmAdminPage()
        {
            InitializeComponent();
            this.QueryCancel += new CancelEventHandler(this.ConfirmAdminPage_QueryCancel);
        }

        private void ConfirmAdminPage_QueryCancel(object sender, CancelEventArgs e)
        {
            // The handler never sets e.Cancel, so the cancel still goes ahead; it only records it
            // on the shared context.
            Program.context.Cancelled = true;
        }

        private void ConfirmAdminPage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "Confirm Admin Machine";
            Caption = Program.context.ProductName + " " + Program.context.TaxYearLong;
            moreInfo.HelpContent = Properties.Resources.choosing_the_proseries_admin_workstation;
            // A first visit starts with Next disabled; coming back with the box already ticked
            // keeps Next enabled.
            EnableNextButton(checkBoxYes.Checked);
        }

        public override bool DisplayPage()
        {
            // Example: NetworkInstall true, AdminInstall true, WorkstationInstall false and Fam,
            // Eval, Installed and Basic all false shows the page; Eval true hides it.
            return !(Program.context.Fam || Program.context.Eval || Program.context.Installed || Program.context.Basic) &&
                    (Program.context.NetworkInstall && Program.context.AdminInstall && !Program.context.WorkstationInstall);
        }

        private void checkBoxYes_CheckedChanged(object sender, EventArgs e)
        {
            EnableNextButton(checkBoxYes.Checked);
        }

        private void ConfirmAdminPage_WizardBack(object sender, WizardPageEventArgs e)
        {
            // Next is enabled on Back whatever the checkbox holds, so an unticked box here does
            // not leave Next disabled on the previous page.
            EnableNextButton(true);
        }

        private void proSeriesLabel2_Click(object sender, EventArgs e)
        {

        }
    }
}
