using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    /// <summary>
    /// The name of this workstation, for network installs.
    /// </summary>
    public class NameWorkstationPage : InternalWizardPage
    {
        private readonly TextBox nameBox = new TextBox { Location = new Point(20, 40), Size = new Size(300, 23), Name = "nameBox" };
        private readonly MoreInfo moreInfo = new MoreInfo { Location = new Point(20, 75), AutoSize = true };

        public NameWorkstationPage()
        {
            Name = "NameWorkstationPage";
            Controls.Add(new ProSeriesLabel { Text = "Workstation name:", Location = new Point(20, 15), AutoSize = true });
            Controls.Add(nameBox);
            Controls.Add(moreInfo);
            nameBox.TextChanged += (sender, e) => EnableNextButton(nameBox.Text.Trim().Length > 0);
            SetActive += NameWorkstationPage_SetActive;
            WizardNext += (sender, e) => Program.context.WorkstationName = nameBox.Text.Trim();
            QueryCancel += (sender, e) => Program.context.Cancelled = true;
        }

        private void NameWorkstationPage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "Name this workstation";
            Caption = Program.context.StandardCaption;
            moreInfo.HelpContent = Properties.Resources.name_this_user_workstation;
            if (nameBox.Text.Length == 0)
                nameBox.Text = Program.context.WorkstationName ?? Environment.MachineName;
            EnableNextButton(nameBox.Text.Trim().Length > 0);
        }

        public override bool DisplayPage()
        {
            return Program.context.NetworkInstall;
        }
    }
}
