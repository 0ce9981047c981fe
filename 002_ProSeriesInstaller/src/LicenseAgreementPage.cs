using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.UI;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Next is enabled only while the license is accepted.
    /// </summary>
    public class LicenseAgreementPage : InternalWizardPage
    {
        private readonly TextBox licenseText = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(20, 10), Size = new Size(740, 420) };
        private readonly CheckBox acceptBox = new CheckBox { Text = "I accept the terms of the license agreement", Location = new Point(20, 440), AutoSize = true, Name = "acceptBox" };

        public LicenseAgreementPage()
        {
            Name = "LicenseAgreementPage";
            licenseText.Text = Properties.Resources.license;
            Controls.Add(licenseText);
            Controls.Add(acceptBox);
            acceptBox.CheckedChanged += (sender, e) => EnableNextButton(acceptBox.Checked);
            SetActive += LicenseAgreementPage_SetActive;
            QueryCancel += (sender, e) => Program.context.Cancelled = true;
        }

        private void LicenseAgreementPage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "License agreement";
            Caption = Program.context.StandardCaption;
            EnableNextButton(acceptBox.Checked);
        }
    }
}
