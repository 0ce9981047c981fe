using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    partial class InstallTypePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.standaloneRadio = new Wizard.Controls.ProSeriesRadioButton();
            this.networkRadio = new Wizard.Controls.ProSeriesRadioButton();
            this.moreInfoStandAlone = new Wizard.Controls.MoreInfo();
            this.moreInfoNetwork = new Wizard.Controls.MoreInfo();
            this.networkNoteLabel = new Wizard.Controls.ProSeriesLabel();
            this.standaloneLabel = new Wizard.Controls.ProSeriesLabel();
            this.networkLabel = new Wizard.Controls.ProSeriesLabel();
            this.NoMoreInstallationText = new System.Windows.Forms.TextBox();
            this.HostingDescriptionTest = new System.Windows.Forms.TextBox();
            this.LearnMoreButton = new Wizard.Controls.ProSeriesButton();
            this.HostingOuterBox = new System.Windows.Forms.Panel();
            this.ReliabilityHostingImage = new System.Windows.Forms.PictureBox();
            this.PowerfulIntegrationsHostingImage = new System.Windows.Forms.PictureBox();
            this.AdvancedSecurityHostingImage = new System.Windows.Forms.PictureBox();
            this.RemoteAccessibilityHostingImage = new System.Windows.Forms.PictureBox();
            this.HostingOuterBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReliabilityHostingImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerfulIntegrationsHostingImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedSecurityHostingImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoteAccessibilityHostingImage)).BeginInit();
            this.SuspendLayout();
            // 
            // standaloneRadio
            // 
            this.standaloneRadio.BackColor = System.Drawing.Color.Transparent;
            this.standaloneRadio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.standaloneRadio.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.HotTrack;
            this.standaloneRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.standaloneRadio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.standaloneRadio.InnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(147)))), ((int)(((byte)(43)))));
            this.standaloneRadio.Location = new System.Drawing.Point(87, 83);
            this.standaloneRadio.Name = "standaloneRadio";
            this.standaloneRadio.OuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.standaloneRadio.Size = new System.Drawing.Size(155, 23);
            this.standaloneRadio.TabIndex = 3;
            this.standaloneRadio.TabStop = true;
            this.standaloneRadio.Text = "Stand Alone";
            this.standaloneRadio.UseVisualStyleBackColor = true;
            this.standaloneRadio.CheckedChanged += new System.EventHandler(this.standaloneRadio_CheckedChanged);
            // 
            // networkRadio
            // 
            this.networkRadio.BackColor = System.Drawing.Color.Transparent;
            this.networkRadio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.networkRadio.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.HotTrack;
            this.networkRadio.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.networkRadio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networkRadio.InnerColor = System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(147)))), ((int)(((byte)(43)))));
            this.networkRadio.Location = new System.Drawing.Point(87, 171);
            this.networkRadio.Name = "networkRadio";
            this.networkRadio.OuterColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(101)))), ((int)(((byte)(138)))));
            this.networkRadio.Size = new System.Drawing.Size(164, 26);
            this.networkRadio.TabIndex = 4;
            this.networkRadio.TabStop = true;
            this.networkRadio.Text = "Network";
            this.networkRadio.UseVisualStyleBackColor = true;
            this.networkRadio.CheckedChanged += new System.EventHandler(this.networkRadio_CheckedChanged);
            // 
            // moreInfoStandAlone
            // 
            this.moreInfoStandAlone.AutoSize = true;
            this.moreInfoStandAlone.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreInfoStandAlone.HelpContent = null;
            this.moreInfoStandAlone.Location = new System.Drawing.Point(106, 145);
            this.moreInfoStandAlone.Margin = new System.Windows.Forms.Padding(4);
            this.moreInfoStandAlone.Name = "moreInfoStandAlone";
            this.moreInfoStandAlone.Size = new System.Drawing.Size(109, 18);
            this.moreInfoStandAlone.TabIndex = 10;
            // 
            // moreInfoNetwork
            // 
            this.moreInfoNetwork.AutoSize = true;
            this.moreInfoNetwork.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreInfoNetwork.HelpContent = null;
            this.moreInfoNetwork.Location = new System.Drawing.Point(106, 218);
            this.moreInfoNetwork.Margin = new System.Windows.Forms.Padding(4);
            this.moreInfoNetwork.Name = "moreInfoNetwork";
            this.moreInfoNetwork.Size = new System.Drawing.Size(107, 18);
            this.moreInfoNetwork.TabIndex = 11;
            // 
            // networkNoteLabel
            // 
            this.networkNoteLabel.AutoSize = true;
            this.networkNoteLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networkNoteLabel.Location = new System.Drawing.Point(106, 246);
            this.networkNoteLabel.Name = "networkNoteLabel";
            this.networkNoteLabel.Size = new System.Drawing.Size(460, 15);
            this.networkNoteLabel.TabIndex = 12;
            this.networkNoteLabel.Text = "Note:  You will not be able to print or electronically file without a network lice" +
    "nse.";
            // 
            // standaloneLabel
            // 
            this.standaloneLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.standaloneLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.standaloneLabel.Location = new System.Drawing.Point(106, 111);
            this.standaloneLabel.Name = "standaloneLabel";
            this.standaloneLabel.Size = new System.Drawing.Size(570, 34);
            this.standaloneLabel.TabIndex = 13;
            this.standaloneLabel.Text = "I am going to install on only one computer and I will not be sharing my clients\'" +
    " data with any other preparers in the office.";
            this.standaloneLabel.Click += new System.EventHandler(this.standaloneLabel_Click);
            // 
            // networkLabel
            // 
            this.networkLabel.AutoSize = true;
            this.networkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.networkLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networkLabel.Location = new System.Drawing.Point(106, 199);
            this.networkLabel.Name = "networkLabel";
            this.networkLabel.Size = new System.Drawing.Size(483, 15);
            this.networkLabel.TabIndex = 14;
            this.networkLabel.Text = "I am going to install on multiple computers and other preparers will share my cli" +
    "ents\' data.";
            this.networkLabel.Click += new System.EventHandler(this.networkLabel_Click);
            // 
            // ReliabilityHostingImage
            // 
            this.ReliabilityHostingImage.Image = global::ProSeriesInstaller.Properties.Resources.Reliability_hosting;
            this.ReliabilityHostingImage.Location = new System.Drawing.Point(548, 133);
            this.ReliabilityHostingImage.Margin = new System.Windows.Forms.Padding(1);
            this.ReliabilityHostingImage.Name = "ReliabilityHostingImage";
            this.ReliabilityHostingImage.Size = new System.Drawing.Size(167, 100);
            this.ReliabilityHostingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ReliabilityHostingImage.TabIndex = 26;
            this.ReliabilityHostingImage.TabStop = false;
            // 
            // PowerfulIntegrationsHostingImage
            // 
            this.PowerfulIntegrationsHostingImage.Image = global::ProSeriesInstaller.Properties.Resources.PowerfulIntegrations_Hosting;
            this.PowerfulIntegrationsHostingImage.Location = new System.Drawing.Point(359, 134);
            this.PowerfulIntegrationsHostingImage.Margin = new System.Windows.Forms.Padding(1);
            this.PowerfulIntegrationsHostingImage.Name = "PowerfulIntegrationsHostingImage";
            this.PowerfulIntegrationsHostingImage.Size = new System.Drawing.Size(168, 100);
            this.PowerfulIntegrationsHostingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PowerfulIntegrationsHostingImage.TabIndex = 25;
            this.PowerfulIntegrationsHostingImage.TabStop = false;
            // 
            // AdvancedSecurityHostingImage
            // 
            this.AdvancedSecurityHostingImage.Image = global::ProSeriesInstaller.Properties.Resources.AdvancedSecurity_Hosting;
            this.AdvancedSecurityHostingImage.Location = new System.Drawing.Point(177, 128);
            this.AdvancedSecurityHostingImage.Margin = new System.Windows.Forms.Padding(1);
            this.AdvancedSecurityHostingImage.Name = "AdvancedSecurityHostingImage";
            this.AdvancedSecurityHostingImage.Size = new System.Drawing.Size(159, 100);
            this.AdvancedSecurityHostingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.AdvancedSecurityHostingImage.TabIndex = 24;
            this.AdvancedSecurityHostingImage.TabStop = false;
            // 
            // RemoteAccessibilityHostingImage
            // 
            this.RemoteAccessibilityHostingImage.Image = global::ProSeriesInstaller.Properties.Resources.RemoteAccessibility_Hosting;
            this.RemoteAccessibilityHostingImage.Location = new System.Drawing.Point(8, 128);
            this.RemoteAccessibilityHostingImage.Margin = new System.Windows.Forms.Padding(1);
            this.RemoteAccessibilityHostingImage.Name = "RemoteAccessibilityHostingImage";
            this.RemoteAccessibilityHostingImage.Size = new System.Drawing.Size(148, 100);
            this.RemoteAccessibilityHostingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.RemoteAccessibilityHostingImage.TabIndex = 23;
            this.RemoteAccessibilityHostingImage.TabStop = false;
            // 
            // NoMoreInstallationText
            // 
            this.NoMoreInstallationText.BackColor = System.Drawing.SystemColors.Window;
            this.NoMoreInstallationText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.NoMoreInstallationText.Font = new System.Drawing.Font("Segoe UI Semibold", 17F, System.Drawing.FontStyle.Bold);
            this.NoMoreInstallationText.Location = new System.Drawing.Point(49, 13);
            this.NoMoreInstallationText.Name = "NoMoreInstallationText";
            this.NoMoreInstallationText.ReadOnly = true;
            this.NoMoreInstallationText.Size = new System.Drawing.Size(652, 31);
            this.NoMoreInstallationText.TabIndex = 20;
            this.NoMoreInstallationText.TabStop = false;
            this.NoMoreInstallationText.Text = "No more installation with Hosting";
            this.NoMoreInstallationText.WordWrap = false;
            // 
            // HostingDescriptionTest
            // 
            this.HostingDescriptionTest.BackColor = System.Drawing.SystemColors.Window;
            this.HostingDescriptionTest.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HostingDescriptionTest.Font = new System.Drawing.Font("Segoe UI", 9.3F);
            this.HostingDescriptionTest.Location = new System.Drawing.Point(50, 57);
            this.HostingDescriptionTest.Multiline = true;
            this.HostingDescriptionTest.Name = "HostingDescriptionTest";
            this.HostingDescriptionTest.ReadOnly = true;
            this.HostingDescriptionTest.Size = new System.Drawing.Size(572, 35);
            this.HostingDescriptionTest.TabIndex = 21;
            this.HostingDescriptionTest.TabStop = false;
            this.HostingDescriptionTest.Text = "With Hosting, you can save time on installation for your organization. Our team o" +
    "f IT experts will take care of it. Just login and start working. You\'ll also get" +
    ":";
            // 
            // LearnMoreButton
            // 
            this.LearnMoreButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LearnMoreButton.BackgroundImage = global::ProSeriesInstaller.Properties.Resources.Hosting_Learn_more;
            this.LearnMoreButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.LearnMoreButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LearnMoreButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.LearnMoreButton.FlatAppearance.BorderSize = 0;
            this.LearnMoreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LearnMoreButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LearnMoreButton.Location = new System.Drawing.Point(322, 257);
            this.LearnMoreButton.Margin = new System.Windows.Forms.Padding(0);
            this.LearnMoreButton.Name = "LearnMoreButton";
            this.LearnMoreButton.Size = new System.Drawing.Size(94, 26);
            this.LearnMoreButton.TabIndex = 22;
            this.LearnMoreButton.UseVisualStyleBackColor = false;
            this.LearnMoreButton.Click += new System.EventHandler(this.LearnMoreButton_Click);
            // 
            // HostingOuterBox
            // 
            this.HostingOuterBox.Controls.Add(this.ReliabilityHostingImage);
            this.HostingOuterBox.Controls.Add(this.PowerfulIntegrationsHostingImage);
            this.HostingOuterBox.Controls.Add(this.AdvancedSecurityHostingImage);
            this.HostingOuterBox.Controls.Add(this.RemoteAccessibilityHostingImage);
            this.HostingOuterBox.Controls.Add(this.LearnMoreButton);
            this.HostingOuterBox.Controls.Add(this.NoMoreInstallationText);
            this.HostingOuterBox.Controls.Add(this.HostingDescriptionTest);
            this.HostingOuterBox.Location = new System.Drawing.Point(37, 283);
            this.HostingOuterBox.Name = "HostingOuterBox";
            this.HostingOuterBox.Size = new System.Drawing.Size(722, 298);
            this.HostingOuterBox.TabIndex = 23;
            // 
            // InstallTypePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.HostingOuterBox);
            this.Controls.Add(this.networkLabel);
            this.Controls.Add(this.standaloneLabel);
            this.Controls.Add(this.networkNoteLabel);
            this.Controls.Add(this.moreInfoNetwork);
            this.Controls.Add(this.moreInfoStandAlone);
            this.Controls.Add(this.networkRadio);
            this.Controls.Add(this.standaloneRadio);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "InstallTypePage";
            this.Size = new System.Drawing.Size(760, 600);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.InstallTypePage_SetActive);
            this.HostingOuterBox.ResumeLayout(false);
            this.HostingOuterBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReliabilityHostingImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PowerfulIntegrationsHostingImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedSecurityHostingImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoteAccessibilityHostingImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ProSeriesRadioButton standaloneRadio;
        private ProSeriesRadioButton networkRadio;
        private MoreInfo moreInfoStandAlone;
        private MoreInfo moreInfoNetwork;
        private ProSeriesLabel networkNoteLabel;
        private ProSeriesLabel standaloneLabel;
        private ProSeriesLabel networkLabel;
        private System.Windows.Forms.TextBox NoMoreInstallationText;
        private System.Windows.Forms.TextBox HostingDescriptionTest;
        private ProSeriesButton LearnMoreButton;
        private System.Windows.Forms.Panel HostingOuterBox;
        private System.Windows.Forms.PictureBox RemoteAccessibilityHostingImage;
        private System.Windows.Forms.PictureBox AdvancedSecurityHostingImage;
        private System.Windows.Forms.PictureBox PowerfulIntegrationsHostingImage;
        private System.Windows.Forms.PictureBox ReliabilityHostingImage;
    }
}
