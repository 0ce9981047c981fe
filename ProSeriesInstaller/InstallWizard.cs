/*
 * Sets up the installer's wizard window and its unattended install path. InstallWizard fills its
 * Pages collection with the interactive steps, from welcome and product choice through folder and
 * product selection to progress and completion. SilentInstallController skips the pages. Its
 * constructor writes folders, product name, repository and product list into the shared
 * Program.context and its PatchInstaller. Install then runs the patch installer and then
 * ApplicationSettingsController, so the constructor must run first.
 */
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Wizard.UI;
using Wizard.Controls;
using UpdateInstaller.Utilities;

using System.Security.Principal;
using System.Management;
using System.Security.Cryptography.X509Certificates;

namespace ProSeriesInstaller
{
    public class InstallWizard : WizardSheet
    {
        #region Designer Code
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InstallWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 607);
            this.Name = "InstallWizard";
            this.Text = "Create User";
            this.ResumeLayout(false);
        }
        #endregion
        public InstallWizard()
        {
            // The icon is set before InitializeComponent, which itself only sets scaling, client
            // size, name and title.
            Icon = Properties.Resources.Installer;
            InitializeComponent();

            // Pages are added in the order listed, from the welcome page through to the two
            // completion pages.
            Pages.Add( new WelcomePage());
            Pages.Add( new ChooseProductPage());
            Pages.Add(new LicenseAgreementPage());
            Pages.Add(new InstallTypePage());
            Pages.Add(new ConfirmInstallTypePage());
            Pages.Add(new ConfirmAdminPage());
            Pages.Add(new NameWorkstationPage());
            Pages.Add(new StandAloneInstallFolderPage());
            Pages.Add(new NetworkInstallFoldersPage());
            Pages.Add(new ProductSelectionPageBasic());
            Pages.Add(new ProductSelectionPage()); 
            Pages.Add(new ProgressPage());

            Pages.Add(new CompletePage());
            Pages.Add(new HappyPathCompletePage());
        }
    }
    /// <summary>
    /// Command pattern to execute required steps of a silent install in one place
    /// </summary>
    public class SilentInstallController
    {
        public SilentInstallController(string configFile)
        {
            // Configure the file installer
            Program.context.UpdatesDir = System.IO.Path.Combine(Program.context.TargetDir, "Updates");
            // TargetDir serves as the install folder and, through NetworkTargetDir, as the data
            // depot, so a silent install keeps program and data in one folder.
            Program.context.PatchInstaller.IsSilentInstall = true;
            Program.context.PatchInstaller.InstallDir = Program.context.TargetDir;

            // Configure NetworkTargetDir and DataDepotDir
            Program.context.NetworkTargetDir = Program.context.TargetDir;  
            Program.context.PatchInstaller.DataDepotDir = Program.context.NetworkTargetDir;
            // The product name is ProductName and TaxYearLong joined by one space.
            Program.context.PatchInstaller.ProductName = Program.context.ProductName + " " + Program.context.TaxYearLong;
            Program.context.PatchInstaller.Repository = Program.context.Repository;
            Program.context.PatchInstaller.UpdatesDir = Program.context.UpdatesDir;
            // Hardcoded products from source setup.iss file
            Program.context.PatchInstaller.ProductList = new string[] { "w_eng_core", "wpfba", "w_form_1040", "w_form_1065" };

            // Initialize the uninstall registry information in the log file
            UpdateInstaller.Utilities.UninstallRegWriter.InitalizeUninstallReg(Program.context.TargetDir);
        }

        public void Install()
        {
            Program.context.PatchInstaller.StartInstalling();
            
            ApplicationSettingsController asc = new ApplicationSettingsController();
            // The settings step also runs in silent mode.
            asc.IsSilentInstall = true;

            // Add desktop icons, registry settings into the uninstall.log, and program ini, and folders if using a custom location for forms, and migrate settings if needed
            Program.context.AdditionalProductsToInstall = Program.context.PatchInstaller.AdditionalProductsToInstall;
            // AdditionalProductsToInstall is copied only after the patch installer has run and
            // before the settings step starts. ProgramINI.WriteUpdateAfterInstallSetting reads
            // this same context flag.
            asc.StartInstalling();

        }
    }
}
