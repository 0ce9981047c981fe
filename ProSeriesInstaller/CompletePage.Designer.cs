using System.Windows.Forms;
using System.ComponentModel;
using Wizard.Controls;

namespace ProSeriesInstaller
{
    public partial class CompletePage : Wizard.UI.ExternalWizardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.launchOrRestartcheckbox = new System.Windows.Forms.CheckBox();
            this.moreInfo = new Wizard.Controls.MoreInfo();
            this.completionLabel = new Wizard.Controls.ProSeriesLabel();
            this.finishedTextlabel = new Wizard.Controls.ProSeriesLabel();
            this.finishedTextLabel2 = new Wizard.Controls.ProSeriesLabel();
            this.networkLabel = new Wizard.Controls.ProSeriesLabel();
            this.networkFolderLabel = new Wizard.Controls.ProSeriesLabel();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = global::ProSeriesInstaller.Properties.Resources.prodlogo;
            this.Sidebar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Sidebar.Margin = new System.Windows.Forms.Padding(14, 14, 14, 14);
            this.Sidebar.Size = new System.Drawing.Size(372, 1080);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(18, 144);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(225, 51);
            this.label1.TabIndex = 0;
            this.label1.Text = "CompletePage";
            // 
            // launchOrRestartcheckbox
            // 
            this.launchOrRestartcheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.launchOrRestartcheckbox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.launchOrRestartcheckbox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.launchOrRestartcheckbox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.launchOrRestartcheckbox.Location = new System.Drawing.Point(405, 261);
            this.launchOrRestartcheckbox.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.launchOrRestartcheckbox.Name = "launchOrRestartcheckbox";
            this.launchOrRestartcheckbox.Size = new System.Drawing.Size(618, 57);
            this.launchOrRestartcheckbox.TabIndex = 4;
            this.launchOrRestartcheckbox.Text = "Launch {0}";
            this.launchOrRestartcheckbox.UseVisualStyleBackColor = true;
            // 
            // moreInfo
            // 
            this.moreInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moreInfo.AutoSize = true;
            this.moreInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreInfo.HelpContent = null;
            this.moreInfo.Location = new System.Drawing.Point(1197, 786);
            this.moreInfo.Margin = new System.Windows.Forms.Padding(9, 9, 9, 9);
            this.moreInfo.Name = "moreInfo";
            this.moreInfo.Size = new System.Drawing.Size(234, 40);
            this.moreInfo.TabIndex = 9;
            // 
            // completionLabel
            // 
            this.completionLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.completionLabel.Location = new System.Drawing.Point(399, 181);
            this.completionLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.completionLabel.Name = "completionLabel";
            this.completionLabel.Size = new System.Drawing.Size(956, 83);
            this.completionLabel.TabIndex = 10;
            this.completionLabel.Text = "{0} has been successfully installed to your computer. ";
            // 
            // finishedTextlabel
            // 
            this.finishedTextlabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finishedTextlabel.Location = new System.Drawing.Point(399, 356);
            this.finishedTextlabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.finishedTextlabel.Name = "finishedTextlabel";
            this.finishedTextlabel.Size = new System.Drawing.Size(960, 135);
            this.finishedTextlabel.TabIndex = 11;
            this.finishedTextlabel.Text = "You can {0} at this time, by just clicking the Finish button.  If you would like" +
    " to {0} at a later time, just uncheck the box above and click the Finish button." +
    "";
            // 
            // finishedTextLabel2
            // 
            this.finishedTextLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.finishedTextLabel2.Location = new System.Drawing.Point(399, 519);
            this.finishedTextLabel2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.finishedTextLabel2.Name = "finishedTextLabel2";
            this.finishedTextLabel2.Size = new System.Drawing.Size(960, 98);
            this.finishedTextLabel2.TabIndex = 12;
            this.finishedTextLabel2.Text = "{0}ou can run {1} anytime you like by double-clicking the “{2}” desktop icon.";
            // 
            // networkLabel
            // 
            this.networkLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networkLabel.Location = new System.Drawing.Point(399, 616);
            this.networkLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.networkLabel.Name = "networkLabel";
            this.networkLabel.Size = new System.Drawing.Size(994, 86);
            this.networkLabel.TabIndex = 13;
            this.networkLabel.Text = "To install additional workstations on your network, open the following folder on" +
    " your workstation and run Setup.exe.";
            // 
            // networkFolderLabel
            // 
            this.networkFolderLabel.AutoSize = true;
            this.networkFolderLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networkFolderLabel.Location = new System.Drawing.Point(399, 879);
            this.networkFolderLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.networkFolderLabel.Name = "networkFolderLabel";
            this.networkFolderLabel.Size = new System.Drawing.Size(223, 37);
            this.networkFolderLabel.TabIndex = 14;
            this.networkFolderLabel.Text = "proSeriesLabel1";
            // 
            // CompletePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(216F, 216F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.networkFolderLabel);
            this.Controls.Add(this.networkLabel);
            this.Controls.Add(this.finishedTextLabel2);
            this.Controls.Add(this.finishedTextlabel);
            this.Controls.Add(this.completionLabel);
            this.Controls.Add(this.moreInfo);
            this.Controls.Add(this.launchOrRestartcheckbox);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(14, 14, 14, 14);
            this.Name = "CompletePage";
            this.Size = new System.Drawing.Size(1440, 1080);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetActive);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.launchOrRestartcheckbox, 0);
            this.Controls.SetChildIndex(this.moreInfo, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.completionLabel, 0);
            this.Controls.SetChildIndex(this.finishedTextlabel, 0);
            this.Controls.SetChildIndex(this.finishedTextLabel2, 0);
            this.Controls.SetChildIndex(this.networkLabel, 0);
            this.Controls.SetChildIndex(this.networkFolderLabel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private CheckBox launchOrRestartcheckbox;
        private MoreInfo moreInfo;
        private ProSeriesLabel completionLabel;
        private ProSeriesLabel finishedTextlabel;
        private ProSeriesLabel finishedTextLabel2;
        private ProSeriesLabel networkLabel;
        private ProSeriesLabel networkFolderLabel;
    }
}
