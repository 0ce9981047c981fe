/*
 * Asks the user to confirm switching to a Network license or to stay Stand Alone, and writes that
 * choice into Program.context.NetworkInstall. DisplayPage shows the page only for a
 * non-workstation network Admin install when Utilities.ShouldInstallNetwork returns false and a
 * prior-year install path exists. It must also not be a Fam, Eval, Installed or Basic install.
 * SetActive sets the title, caption and help text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

namespace ProSeriesInstaller
{
    public partial class ConfirmInstallTypePage : InternalWizardPage
    {
        public ConfirmInstallTypePage()
        {
            InitializeComponent();
            this.QueryCancel += new CancelEventHandler(this.ConfirmInstallTypePage_QueryCancel);
        }

        private void ConfirmInstallTypePage_QueryCancel(object sender, CancelEventArgs e)
        {
            Program.context.Cancelled = true;
        }

        private void ConfirmInstallTypePage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "Confirm license change";
            Caption = Program.context.StandardCaption;
            moreInfo.HelpContent = Properties.Resources.confirm_installation_type;
        }

        public override bool DisplayPage()
        {
            // Example: NetworkInstall and AdminInstall true, WorkstationInstall false,
            // ShouldInstallNetwork false and a non-null prior path show the page; a null path
            // hides it.
            return !(Program.context.Fam || Program.context.Eval || Program.context.Installed || Program.context.Basic) &&
                    (Program.context.NetworkInstall && !Program.context.WorkstationInstall && !Utilities.ShouldInstallNetwork() && Program.context.AdminInstall && Utilities.GetPriorYearProSeriesInstallPath() != null);
        }

        private void radioButtonYes_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio handler writes its fixed value whenever its Checked state changes, in
            // either direction.
            Program.context.NetworkInstall = true;
        }

        private void radioButtonNo_CheckedChanged(object sender, EventArgs e)
        {
            Program.context.NetworkInstall = false;
        }
    }
}
