using System.ComponentModel;
using System.Drawing;
using Wizard.Controls;

namespace ProSeriesInstaller
{
    partial class WelcomePage
    {
        private void InitializeComponent()
        {
            this.welcomeLabel = new ProSeriesLabel();
            this.SuspendLayout();
            this.welcomeLabel.Font = new Font("Segoe UI", 12F);
            this.welcomeLabel.Location = new Point(190, 30);
            this.welcomeLabel.Name = "welcomeLabel";
            this.welcomeLabel.Size = new Size(560, 200);
            this.Controls.Add(this.welcomeLabel);
            this.Name = "WelcomePage";
            this.SetActive += new CancelEventHandler(this.WelcomePage_SetActive);
            this.ResumeLayout(false);
        }

        private ProSeriesLabel welcomeLabel;
    }
}
