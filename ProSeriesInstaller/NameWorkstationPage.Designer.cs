using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    partial class NameWorkstationPage
    {
        private void InitializeComponent()
        {
            this.nameLabel = new ProSeriesLabel();
            this.nameBox = new TextBox();
            this.moreInfo = new MoreInfo();
            this.SuspendLayout();
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(20, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Workstation name:";
            this.nameBox.Location = new Point(20, 40);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new Size(300, 23);
            this.nameBox.TextChanged += new EventHandler(this.nameBox_TextChanged);
            this.moreInfo.AutoSize = true;
            this.moreInfo.Location = new Point(20, 75);
            this.moreInfo.Name = "moreInfo";
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameBox);
            this.Controls.Add(this.moreInfo);
            this.Name = "NameWorkstationPage";
            this.SetActive += new CancelEventHandler(this.NameWorkstationPage_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.NameWorkstationPage_WizardNext);
            this.QueryCancel += new CancelEventHandler(this.NameWorkstationPage_QueryCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ProSeriesLabel nameLabel;
        private TextBox nameBox;
        private MoreInfo moreInfo;
    }
}
