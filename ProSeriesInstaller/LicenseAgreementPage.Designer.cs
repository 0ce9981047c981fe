using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
    partial class LicenseAgreementPage
    {
        private void InitializeComponent()
        {
            this.licenseText = new TextBox();
            this.acceptBox = new CheckBox();
            this.SuspendLayout();
            this.licenseText.Location = new Point(20, 10);
            this.licenseText.Multiline = true;
            this.licenseText.Name = "licenseText";
            this.licenseText.ReadOnly = true;
            this.licenseText.ScrollBars = ScrollBars.Vertical;
            this.licenseText.Size = new Size(740, 420);
            this.licenseText.Text = Properties.Resources.license;
            this.acceptBox.AutoSize = true;
            this.acceptBox.Location = new Point(20, 440);
            this.acceptBox.Name = "acceptBox";
            this.acceptBox.Text = "I accept the terms of the license agreement";
            this.acceptBox.CheckedChanged += new EventHandler(this.acceptBox_CheckedChanged);
            this.Controls.Add(this.licenseText);
            this.Controls.Add(this.acceptBox);
            this.Name = "LicenseAgreementPage";
            this.SetActive += new CancelEventHandler(this.LicenseAgreementPage_SetActive);
            this.QueryCancel += new CancelEventHandler(this.LicenseAgreementPage_QueryCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox licenseText;
        private CheckBox acceptBox;
    }
}
