namespace ProSeriesInstaller
{
    partial class ConfirmAdminPage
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
            this.checkBoxYes = new System.Windows.Forms.CheckBox();
            this.moreInfo = new Wizard.Controls.MoreInfo();
            this.proSeriesLabel1 = new Wizard.Controls.ProSeriesLabel();
            this.proSeriesLabel2 = new Wizard.Controls.ProSeriesLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxYes
            // 
            this.checkBoxYes.AutoSize = true;
            this.checkBoxYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkBoxYes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBoxYes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxYes.Location = new System.Drawing.Point(9, 192);
            this.checkBoxYes.Margin = new System.Windows.Forms.Padding(9, 5, 5, 5);
            this.checkBoxYes.Name = "checkBoxYes";
            this.checkBoxYes.Size = new System.Drawing.Size(460, 29);
            this.checkBoxYes.TabIndex = 3;
            this.checkBoxYes.Text = "Yes, I want this computer to be the ProSeries \"Admin\"";
            this.checkBoxYes.UseVisualStyleBackColor = true;
            this.checkBoxYes.CheckedChanged += new System.EventHandler(this.checkBoxYes_CheckedChanged);
            // 
            // moreInfo
            // 
            this.moreInfo.AutoSize = true;
            this.moreInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreInfo.HelpContent = null;
            this.moreInfo.Location = new System.Drawing.Point(5, 35);
            this.moreInfo.Margin = new System.Windows.Forms.Padding(5, 5, 9, 9);
            this.moreInfo.Name = "moreInfo";
            this.moreInfo.Size = new System.Drawing.Size(107, 27);
            this.moreInfo.TabIndex = 5;
            // 
            // proSeriesLabel1
            // 
            this.proSeriesLabel1.AutoSize = true;
            this.proSeriesLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel1.Location = new System.Drawing.Point(5, 0);
            this.proSeriesLabel1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.proSeriesLabel1.Name = "proSeriesLabel1";
            this.proSeriesLabel1.Size = new System.Drawing.Size(653, 25);
            this.proSeriesLabel1.TabIndex = 6;
            this.proSeriesLabel1.Text = "Before continuing, lets make sure this is the computer you want as your “Admin”.";
            // 
            // proSeriesLabel2
            // 
            this.proSeriesLabel2.AutoSize = true;
            this.proSeriesLabel2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel2.Location = new System.Drawing.Point(5, 101);
            this.proSeriesLabel2.Margin = new System.Windows.Forms.Padding(5, 30, 5, 30);
            this.proSeriesLabel2.Name = "proSeriesLabel2";
            this.proSeriesLabel2.Size = new System.Drawing.Size(701, 56);
            this.proSeriesLabel2.TabIndex = 7;
            this.proSeriesLabel2.Text = "If this is not the computer you want as your \"Admin”, please cancel and install o" +
    "n that one first. Otherwise, check the box below and click Next.";
            this.proSeriesLabel2.Click += new System.EventHandler(this.proSeriesLabel2_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.proSeriesLabel1);
            this.flowLayoutPanel1.Controls.Add(this.moreInfo);
            this.flowLayoutPanel1.Controls.Add(this.proSeriesLabel2);
            this.flowLayoutPanel1.Controls.Add(this.checkBoxYes);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(226, 129);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(740, 347);
            this.flowLayoutPanel1.TabIndex = 9;
            // 
            // ConfirmAdminPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(9);
            this.Name = "ConfirmAdminPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ConfirmAdminPage_SetActive);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.ConfirmAdminPage_WizardBack);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox checkBoxYes;
        private Wizard.Controls.MoreInfo moreInfo;
        private Wizard.Controls.ProSeriesLabel proSeriesLabel1;
        private Wizard.Controls.ProSeriesLabel proSeriesLabel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
