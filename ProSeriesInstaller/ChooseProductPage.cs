/*
 * Offers a choice between two editions. A click loads that edition's config file through
 * Utilities.ReadConfig, sets PatchInstaller.Basic on the shared context, and then enables and
 * presses Next to move the wizard on. The page is shown only for evaluation runs where both config
 * files exist.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace ProSeriesInstaller
{
    public partial class ChooseProductPage : Wizard.UI.ExternalWizardPage
    {
        public ChooseProductPage()
        {
            InitializeComponent();
            // Cancelling from this page marks the shared context as cancelled.
            QueryCancel += ChooseProductPage_QueryCancel;
        }

        private void ChooseProductPage_QueryCancel(object sender, CancelEventArgs e)
        {
            Program.context.Cancelled = true;
        }

        private void ChooseProductPage_SetActive(object sender, CancelEventArgs e)
        {
            Sidebar.Hide();
            PageTitle = "";
            Caption = Program.context.StandardCaption;
            // Clearing to None and then setting Back leaves only Back available, so the page can't
            // be passed without clicking one of the two buttons.
            SetWizardButtons(Wizard.UI.WizardButtons.None);
            SetWizardButtons(Wizard.UI.WizardButtons.Back);
        }

        private void coreButton_Click(object sender, EventArgs e)
        {
            // The edition's config is read before the Basic flag is set and before the wizard
            // advances.
            Utilities.ReadConfig("configcore.dat");
            Program.context.PatchInstaller.Basic = false;
            // Next is enabled first, since SetActive left only Back available.
            SetWizardButtons(Wizard.UI.WizardButtons.Next);
            PressButton(Wizard.UI.WizardButtons.Next);
        }

        private void basicButton_Click(object sender, EventArgs e)
        {
            Utilities.ReadConfig("configbasic.dat");
            Program.context.PatchInstaller.Basic = true;
            SetWizardButtons(Wizard.UI.WizardButtons.Next);
            PressButton(Wizard.UI.WizardButtons.Next);
        }

        public override bool DisplayPage()
        {
            // Both relative paths resolve against the current working directory.
            return File.Exists("configcore.dat") && File.Exists("configbasic.dat") && Program.context.Eval;
        }
    }
}
