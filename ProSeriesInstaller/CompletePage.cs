/*
 * Final wizard page for network installs. Each time the page is shown, its label templates are
 * filled from the shared context flags (network, admin, Fam, Reboot, Basic), controls are hidden
 * or moved, a sidebar image is picked, and the Finish handler is attached. On Finish, the checkbox
 * and the Reboot flag decide whether the computer restarts, a readme opens, or the installed
 * executable starts.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace ProSeriesInstaller
{

    public partial class CompletePage : Wizard.UI.ExternalWizardPage
    {
        public CompletePage()
        {
            InitializeComponent();
        }

        public override bool DisplayPage()
        {
            // The page is shown for an admin network install, or for a Fam network install run
            // without admin.
            return ((Program.context.NetworkInstall && Program.context.AdminInstall) || (Program.context.Fam && Program.context.NetworkInstall && !Program.context.AdminInstall));
        }

        private void CompletePage_SetActive(object sender, CancelEventArgs e)
        {
            Caption = Program.context.StandardCaption;
            
            // The checkbox is checked by default, so Finish acts unless the user unchecks it.
            launchOrRestartcheckbox.Checked = true;

            // This title is replaced further down whenever Fam is set.
            GetWizard().PageTitle = "ProSeries is Installed";            

            if (Program.context.NetworkInstall && Program.context.AdminInstall)
            {
                // Filling the template "{0} has been successfully installed…" with product name X
                // gives "X (Network Version) has been successfully installed…". The template is
                // consumed here, so a later activation formats text that has no placeholder left
                // and stays unchanged.
                completionLabel.Text = String.Format(completionLabel.Text, Program.context.ProductName + " (Network Version)");
                // Points the user at the wkstn subfolder of the network target directory.
                networkFolderLabel.Text = Path.Combine(Program.context.NetworkTargetDir, @"wkstn");
                moreInfo.HelpContent = Properties.Resources.Install_other_network_computers;
            }
            else if ((Program.context.Fam && Program.context.NetworkInstall && !Program.context.AdminInstall))
            {
                completionLabel.Text = String.Format(completionLabel.Text, Program.context.ProductName + " (Network Workstation Version)");
                networkFolderLabel.Text = Path.Combine(Program.context.NetworkTargetDir, @"wkstn");
                moreInfo.HelpContent = Properties.Resources.Install_other_network_computers;
                
                GetWizard().PageTitle = Program.context.ProductName;
                // The workstation variant hides the folder hint, because only the admin install
                // shows it.
                networkFolderLabel.Visible = false;
                networkLabel.Visible = false;
            }
            else
            {
                networkFolderLabel.Visible = false;
                networkLabel.Visible = false;
                moreInfo.Visible = false;
                moreInfo.Enabled = false;
                completionLabel.Text = String.Format(completionLabel.Text, Program.context.ProductName);
            }

            if(Program.context.Fam)
            {
                // For Fam, the checkbox launches a readme: "Launch {0}" becomes "Launch X Readme
                // ".
                GetWizard().PageTitle = Program.context.ProductName + " is Installed";
                String fixedText = launchOrRestartcheckbox.Text;
                launchOrRestartcheckbox.Text = String.Format(fixedText, Program.context.ProductName + " Readme ");
                finishedTextlabel.Visible = false;

                if (Program.context.NetworkInstall)
                {
                    if(Program.context.WorkstationInstall)
                    {
                        // finishedTextlabel is hidden for Fam, so the second text is moved up 100
                        // pixels.
                        finishedTextLabel2.Top = finishedTextLabel2.Top - 100;
                    }
                    // The checkbox is unchecked as well as hidden. Both launch branches in
                    // finishButton_Click need Checked, so Finish does nothing here.
                    launchOrRestartcheckbox.Checked = false;
                    launchOrRestartcheckbox.Visible = false;
                    
                }

            }            
            else
            {
                String fixedText = launchOrRestartcheckbox.Text;                
                launchOrRestartcheckbox.Text = String.Format(fixedText, Program.context.ProductName);
            }
                        

            if (Program.context.Reboot)
            {
                string restart = " In order to begin using " + Program.context.ProductName + ", you will first need to restart your computer.";
                // The EndsWith check stops the restart sentence from being appended again when the
                // page is shown more than once.
                if (!this.completionLabel.Text.EndsWith(restart))
                    this.completionLabel.Text += restart;
                // Relabelled so that Finish with the box checked restarts the computer.
                launchOrRestartcheckbox.Text = "Restart Now";
            }

            // Both templates are captured before they are overwritten below.
            string fixedTextFinishedLabel = finishedTextlabel.Text;
            string fixedTextFinishedLabel2 = finishedTextLabel2.Text;
            // Basic is tested before Fam, so Basic wins if both flags are set.
            if (Program.context.Basic)
            {
                finishedTextlabel.Text = String.Format(fixedTextFinishedLabel, Program.context.Reboot ? "restart your computer" : "run ProSeries Basic Edition");
                Sidebar.BackgroundImage = Properties.Resources.prodlogobasic;                
            }
            else if(Program.context.Fam)
            {
                finishedTextlabel.Text = String.Format(fixedTextFinishedLabel, Program.context.Reboot ? "restart your computer" : "launch the ProSeries Fixed Asset Manager Readme");
                Sidebar.BackgroundImage = Properties.Resources.prodlogofam;
                moreInfo.Visible = false;
            }
            else
            {
                finishedTextlabel.Text = String.Format(fixedTextFinishedLabel, Program.context.Reboot ? "restart your computer" : "run ProSeries");
                Sidebar.BackgroundImage = Properties.Resources.prodlogo;
            }
            // {0} completes the word "ou": with no reboot it becomes "You can run X anytime…
            // “Title” desktop icon."
            finishedTextLabel2.Text = String.Format(fixedTextFinishedLabel2, Program.context.Reboot ? "After restarting your computer, y" : "Y", Program.context.ProductName, Program.context.Title);

            SetWizardButtons(Wizard.UI.WizardButtons.Finish);
            EnableCancelButton(true);
            // Subscribed once, however often the page is shown.
            WizardFinish -= finishButton_Click;
            WizardFinish += finishButton_Click;
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            // Failures to start a process are swallowed, so Finish always completes.
            if (launchOrRestartcheckbox.Checked && Program.context.Reboot)
            {
                try
                {
                    Process.Start(new ProcessStartInfo("ShutDown", "/r")).Close();
                }
                catch { }
            }
            
            else if(launchOrRestartcheckbox.Checked && !Program.context.Reboot)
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
                        // The path is TargetDir + 32bit\ProTax + TaxYearShort + .exe.
                        Process.Start(new ProcessStartInfo(String.Format(Program.context.TargetDir + "32bit\\ProTax{0}.exe", Program.context.TaxYearShort))).Close();
                    }                        
                }
                catch { }
            }
        }
    }
}
