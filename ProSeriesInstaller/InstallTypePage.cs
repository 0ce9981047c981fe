/*
 * Lets the user choose a stand-alone or network install and keeps Program.context.NetworkInstall
 * in step with that choice. The value is re-synced when the page becomes active and whenever a
 * radio button or its description label changes the selection. The constructor preselects network
 * only when the context is not Basic and Utilities.ShouldInstallNetwork() agrees. The Fam flag
 * hides the network note and, on activation, both help links.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
    public partial class InstallTypePage : Wizard.UI.InternalWizardPage
    {
        public InstallTypePage() : base()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            InitializeComponent();

            QueryCancel += new CancelEventHandler(InstallTypePage_QueryCancel);

            standaloneLabel.Text = Properties.Resources.InstallTypeStandalone;
            networkLabel.Text = Properties.Resources.InstallTypeNetwork;

            // If this preselection does not happen, neither radio is checked here, so activation
            // writes NetworkInstall as false until the user picks.
            if (!Program.context.Basic && Utilities.ShouldInstallNetwork())
            {
                networkRadio.Checked = true;
            }

            if (Program.context.Fam)
            {
                // The handlers below skip the note for Fam, so it stays hidden for the whole page.
                networkNoteLabel.Visible = false;
            }

            HostingOuterBox.Paint += new System.Windows.Forms.PaintEventHandler(this.HandleHostingOuterBoxPaint);
        }

        private void HandleHostingOuterBoxPaint(object sender, PaintEventArgs e)
        {
            using (var p = new Pen(Color.LightGray))
            {
                // Subtracting 1 keeps the right and bottom edges inside the panel; for 722x298
                // they are drawn at x=721 and y=297.
                e.Graphics.DrawRectangle(p, 0,  0, this.HostingOuterBox.Width - 1, this.HostingOuterBox.Height - 1);
            }
        }

        private void InstallTypePage_QueryCancel(object sender, CancelEventArgs e)
        {
            Program.context.Cancelled = true;
        }

        protected override void InitLayout()
        {
            base.InitLayout();
        }

        private void InstallTypePage_SetActive(object sender, CancelEventArgs e)
        {
            PageTitle = "Select the type of installation";
            base.Caption = Program.context.StandardCaption;
            moreInfoStandAlone.HelpContent = Properties.Resources.stand_alone_installation;
            moreInfoNetwork.HelpContent = Properties.Resources.network_installation;

            if (!Program.context.Fam)
            {
                networkNoteLabel.Visible = networkRadio.Checked;
            }
            else
            {
                moreInfoStandAlone.Visible = false;
                moreInfoNetwork.Visible = false;
            }

            // Syncing on activation covers a preselected radio that the user never clicks.
            Program.context.NetworkInstall = networkRadio.Checked;
        }

        private void standaloneRadio_CheckedChanged(object sender, EventArgs e)
        {
            // This reads networkRadio, not sender, so the stored value is correct whichever
            // radio's event fires last.
            Program.context.NetworkInstall = networkRadio.Checked;
        }

        private void networkRadio_CheckedChanged(object sender, EventArgs e)
        {
            var rbutton = sender as RadioButton;

            if (!Program.context.Fam)
            {
                // rbutton is the sender; the label handler passes networkRadio explicitly.
                networkNoteLabel.Visible = rbutton.Checked;
            }

            Program.context.NetworkInstall = networkRadio.Checked;
        }

        public override bool DisplayPage()
        {
            // The page is shown only when all four flags are false.
            return !Program.context.Eval && !Program.context.Installed && !Program.context.Basic && !Program.context.WorkstationInstall;
        }

        private void standaloneLabel_Click(object sender, EventArgs e)
        {
            standaloneRadio.Checked = true;
            networkRadio.Checked = false;
            // A direct call still updates the context when the radio was already checked and no
            // event fired.
            standaloneRadio_CheckedChanged(standaloneRadio, e);
        }

        private void networkLabel_Click(object sender, EventArgs e)
        {
            standaloneRadio.Checked = false;
            networkRadio.Checked = true;
            networkRadio_CheckedChanged(networkRadio, e);
        }

        /// <summary>
        /// this method will launch url to learn more about hosting
        /// </summary>
        private void LearnMoreButton_Click(object sender, EventArgs e)
        {
            // Process.Start hands the address to the system's default handler.
            System.Diagnostics.Process.Start("https://vendor.example/desktop-hosting/?referrer=desktop-product");
        }
    }
}
