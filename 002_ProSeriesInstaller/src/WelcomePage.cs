using System.ComponentModel;
using System.Drawing;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    public class WelcomePage : ExternalWizardPage
    {
        private readonly ProSeriesLabel welcomeLabel = new ProSeriesLabel { Location = new Point(190, 30), Size = new Size(560, 200), Font = new Font("Segoe UI", 12F) };

        public WelcomePage()
        {
            Name = "WelcomePage";
            Controls.Add(welcomeLabel);
            SetActive += WelcomePage_SetActive;
        }

        private void WelcomePage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "";
            Caption = Program.context.StandardCaption;
            Sidebar.BackgroundImage = Program.context.Fam ? Properties.Resources.WelcomeFam
                : Program.context.Eval ? Properties.Resources.WelcomeEval
                : Program.context.Basic ? Properties.Resources.WelcomeBasic
                : Properties.Resources.Welcome;
            welcomeLabel.Text = "Welcome to the " + Program.context.StandardCaption + " installation.\n\nClick Next to continue.";
            SetWizardButtons(WizardButtons.Next);
        }
    }
}
