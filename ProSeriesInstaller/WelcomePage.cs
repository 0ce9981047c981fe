using System.ComponentModel;
using Wizard.UI;

namespace ProSeriesInstaller
{
    public partial class WelcomePage : ExternalWizardPage
    {
        public WelcomePage()
        {
            InitializeComponent();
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
