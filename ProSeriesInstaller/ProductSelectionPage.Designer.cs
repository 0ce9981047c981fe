using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    partial class ProductSelectionPage
    {
        private void InitializeComponent()
        {
            this.instructLabel = new ProSeriesLabel();
            this.w_form_1040 = new CheckBox();
            this.w_form_1065 = new CheckBox();
            this.SuspendLayout();
            this.instructLabel.AutoSize = true;
            this.instructLabel.Location = new Point(20, 10);
            this.instructLabel.Name = "instructLabel";
            this.instructLabel.Text = Properties.Resources.ProductSelectionInstruct;
            this.w_form_1040.AutoSize = true;
            this.w_form_1040.Checked = true;
            this.w_form_1040.Location = new Point(20, 40);
            this.w_form_1040.Name = "w_form_1040";
            this.w_form_1040.Text = "Form 1040";
            this.w_form_1065.AutoSize = true;
            this.w_form_1065.Location = new Point(20, 70);
            this.w_form_1065.Name = "w_form_1065";
            this.w_form_1065.Text = "Form 1065";
            this.Controls.Add(this.instructLabel);
            this.Controls.Add(this.w_form_1040);
            this.Controls.Add(this.w_form_1065);
            this.Name = "ProductSelectionPage";
            this.SetActive += new CancelEventHandler(this.ProductSelectionPage_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.ProductSelectionPage_WizardNext);
            this.QueryCancel += new CancelEventHandler(this.ProductSelectionPage_QueryCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ProSeriesLabel instructLabel;
        private CheckBox w_form_1040;
        private CheckBox w_form_1065;
    }
}
