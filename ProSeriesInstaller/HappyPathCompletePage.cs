/*
 * Completion page drawn as a background image with a label, plus a full-size picture box that
 * opens a training web page when clicked. On activation it picks the background (evaluation or
 * Fam) and sets the wizard's Finish button text to either a restart or a launch action. Finish
 * then restarts the computer, opens the readme, or starts the installed executable; no checkbox
 * lets the user skip this.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
    public partial class HappyPathCompletePage : Wizard.UI.WizardPage
    {
        public HappyPathCompletePage()
        {
            InitializeComponent();
        }

        private void CompletePage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "";
            Caption = Program.context.StandardCaption;
            
            // The Fam branch further down replaces this background when no reboot is needed.
            if (Program.context.Eval)
            {
                this.BackgroundImage = Properties.Resources.CompletePage_Eval;            
            }            

            if (Program.context.Reboot)
            {
                // With a reboot pending, the label holds the restart notice and Finish becomes the
                // restart action.
                completionLabel.Text = " In order to begin using " + Program.context.ProductName  +
                    ", you will first need to restart your computer.";
                GetWizard().FinishButtonText = "Restart Now";
            }
            else
            {
                // Without a reboot, the label is emptied, so the background image and the button
                // text carry the message.
                completionLabel.Text = "";

                if(Program.context.Fam)
                {
                    GetWizard().FinishButtonText = "Launch Fixed Asset Manager Readme";
                    this.BackgroundImage = Properties.Resources.CompleteFam;
                } else
                {
                    GetWizard().FinishButtonText = "Launch ProSeries Now";
                }                
            }

            SetWizardButtons(Wizard.UI.WizardButtons.Finish);
            EnableCancelButton(true);
            WizardFinish += finishButton_Click;
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            // Exactly one branch runs: a restart, or a launch when no reboot is needed. Errors
            // from starting a process are swallowed.
            if (Program.context.Reboot)
            {
                try
                {
                    Process.Start(new ProcessStartInfo("ShutDown", "/r")).Close();
                }
                catch { }
            }
            
            else if (!Program.context.Reboot)
            {
                try
                {
                    if (Program.context.Fam)
                    {
                        // TargetDir is joined by plain concatenation, so it is expected to end
                        // with a separator.
                        Process.Start(new ProcessStartInfo(Program.context.TargetDir + "readme.chm")).Close();
                    }                    
                    else
                    {
                        Process.Start(new ProcessStartInfo(String.Format(Program.context.TargetDir + "32bit\\ProTax{0}.exe", Program.context.TaxYearShort))).Close();
                    }
                        
                }
                catch { }
            }
        }

        private void TrainingPictureLink_Click(object sender, System.EventArgs e)
        {
            // Opens the address through the shell, which hands it to the default browser.
            Process.Start("https://proconnect.intuit.com/proseries/training/");
        }        
    }
}
