/*
 * Wizard page, shown only for network installs, that asks for this workstation's name and stores
 * the trimmed text in the shared context when the user moves on.
 */
using System;
using System.ComponentModel;
using Wizard.UI;

namespace ProSeriesInstaller
{
    /// <summary>
    /// The name of this workstation, for network installs.
    /// </summary>
    public partial class NameWorkstationPage : InternalWizardPage
    {
        public NameWorkstationPage()
        {
            InitializeComponent();
        }

        private void NameWorkstationPage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "Name this workstation";
            Caption = Program.context.StandardCaption;
            moreInfo.HelpContent = Properties.Resources.name_this_user_workstation;
            // Prefilled only while empty, so text the user typed survives going back and forth;
            // the first fill takes the context's name, else the machine name.
            if (nameBox.Text.Length == 0)
                nameBox.Text = Program.context.WorkstationName ?? Environment.MachineName;
            // Text of only whitespace, such as "  ", trims to length 0 and keeps Next disabled.
            EnableNextButton(nameBox.Text.Trim().Length > 0);
        }

        private void NameWorkstationPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            Program.context.WorkstationName = nameBox.Text.Trim();
        }

        private void NameWorkstationPage_QueryCancel(object sender, CancelEventArgs e)
        {
            Program.context.Cancelled = true;
        }

        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            EnableNextButton(nameBox.Text.Trim().Length > 0);
        }

        public override bool DisplayPage()
        {
            return Program.context.NetworkInstall;
        }
    }
}
