using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;

namespace ProSeriesInstaller
{
    partial class ProductsNotAvailable
    {
        private void InitializeComponent()
        {
            this.messageLabel = new ProSeriesLabel();
            this.list = new ListBox();
            this.okButton = new PrimaryButton();
            this.SuspendLayout();
            this.messageLabel.Location = new Point(12, 9);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(330, 50);
            this.messageLabel.Text = "These products are not available at this time. They will be installed by the next update once they are.";
            this.list.Location = new Point(12, 64);
            this.list.Name = "list";
            this.list.Size = new Size(330, 150);
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(262, 226);
            this.okButton.Name = "okButton";
            this.okButton.Text = "OK";
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(354, 262);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.list);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductsNotAvailable";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Products not available";
            this.ResumeLayout(false);
        }

        private ProSeriesLabel messageLabel;
        private ListBox list;
        private PrimaryButton okButton;
    }
}
