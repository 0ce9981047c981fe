using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    partial class HappyPathCompletePage : WizardPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Wizard.Controls.ProSeriesLabel completionLabel;
        private PictureBox trainingLinkPictureBox;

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
            this.completionLabel = new Wizard.Controls.ProSeriesLabel();
            this.trainingLinkPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.trainingLinkPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // completionLabel
            // 
            this.completionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.completionLabel.AutoSize = true;
            this.completionLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.completionLabel.Location = new System.Drawing.Point(150, 456);
            this.completionLabel.Name = "completionLabel";
            this.completionLabel.Size = new System.Drawing.Size(482, 15);
            this.completionLabel.TabIndex = 0;
            this.completionLabel.Text = "In order to begin using ProSeries Basic Edition, you will need to first restart y" +
    "our computer.";
            // 
            // trainingLinkPictureBox
            // 
            this.trainingLinkPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.trainingLinkPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trainingLinkPictureBox.Location = new System.Drawing.Point(0, 0);
            this.trainingLinkPictureBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.trainingLinkPictureBox.Name = "trainingLinkPictureBox";
            this.trainingLinkPictureBox.Size = new System.Drawing.Size(800, 600);
            this.trainingLinkPictureBox.TabIndex = 1;
            this.trainingLinkPictureBox.TabStop = false;
            this.trainingLinkPictureBox.Click += new System.EventHandler(this.TrainingPictureLink_Click);
            // 
            // HappyPathCompletePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::ProSeriesInstaller.Properties.Resources.CompletePage;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.trainingLinkPictureBox);
            this.Controls.Add(this.completionLabel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "HappyPathCompletePage";
            this.Size = new System.Drawing.Size(640, 480);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetActive);
            ((System.ComponentModel.ISupportInitialize)(this.trainingLinkPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
