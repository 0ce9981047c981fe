namespace ProSeriesInstaller
{
    partial class ConfirmInstallTypePage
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
            this.radioButtonYes = new Wizard.Controls.ProSeriesRadioButton();
            this.radioButtonNo = new Wizard.Controls.ProSeriesRadioButton();
            this.moreInfo = new Wizard.Controls.MoreInfo();
            this.proSeriesLabel2 = new Wizard.Controls.ProSeriesLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.proSeriesLabel3 = new Wizard.Controls.ProSeriesLabel();
            this.proSeriesLabel4 = new Wizard.Controls.ProSeriesLabel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonYes
            // 
            this.radioButtonYes.AutoSize = true;
            this.radioButtonYes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonYes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonYes.Location = new System.Drawing.Point(12, 195);
            this.radioButtonYes.Margin = new System.Windows.Forms.Padding(12, 8, 8, 8);
            this.radioButtonYes.Name = "radioButtonYes";
            this.radioButtonYes.Size = new System.Drawing.Size(1300, 45);
            this.radioButtonYes.TabIndex = 3;
            this.radioButtonYes.TabStop = true;
            this.radioButtonYes.Text = "Yes. I have or will purchase a Network license and wish to continue the installati" +
    "on as Network.";
            this.radioButtonYes.UseVisualStyleBackColor = true;
            this.radioButtonYes.CheckedChanged += new System.EventHandler(this.radioButtonYes_CheckedChanged);
            // 
            // radioButtonNo
            // 
            this.radioButtonNo.AutoSize = true;
            this.radioButtonNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonNo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonNo.Location = new System.Drawing.Point(12, 256);
            this.radioButtonNo.Margin = new System.Windows.Forms.Padding(12, 8, 8, 50);
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.Size = new System.Drawing.Size(811, 45);
            this.radioButtonNo.TabIndex = 4;
            this.radioButtonNo.TabStop = true;
            this.radioButtonNo.Text = "Nevermind. I will continue the installation as Stand Alone.";
            this.radioButtonNo.UseVisualStyleBackColor = true;
            this.radioButtonNo.CheckedChanged += new System.EventHandler(this.radioButtonNo_CheckedChanged);
            // 
            // moreInfo
            // 
            this.moreInfo.AutoSize = true;
            this.moreInfo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreInfo.HelpContent = null;
            this.moreInfo.Location = new System.Drawing.Point(8, 552);
            this.moreInfo.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.moreInfo.Name = "moreInfo";
            this.moreInfo.Size = new System.Drawing.Size(188, 43);
            this.moreInfo.TabIndex = 5;
            // 
            // proSeriesLabel2
            // 
            this.proSeriesLabel2.AutoSize = true;
            this.proSeriesLabel2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel2.Location = new System.Drawing.Point(8, 451);
            this.proSeriesLabel2.Margin = new System.Windows.Forms.Padding(8, 100, 8, 0);
            this.proSeriesLabel2.Name = "proSeriesLabel2";
            this.proSeriesLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.proSeriesLabel2.Size = new System.Drawing.Size(1003, 91);
            this.proSeriesLabel2.TabIndex = 7;
            this.proSeriesLabel2.Text = "Note: You will not be able to print or E-File without a network license.";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.proSeriesLabel3);
            this.flowLayoutPanel1.Controls.Add(this.proSeriesLabel4);
            this.flowLayoutPanel1.Controls.Add(this.radioButtonYes);
            this.flowLayoutPanel1.Controls.Add(this.radioButtonNo);
            this.flowLayoutPanel1.Controls.Add(this.proSeriesLabel2);
            this.flowLayoutPanel1.Controls.Add(this.moreInfo);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(301, 208);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1367, 636);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // proSeriesLabel3
            // 
            this.proSeriesLabel3.AutoSize = true;
            this.proSeriesLabel3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel3.Location = new System.Drawing.Point(8, 0);
            this.proSeriesLabel3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 50);
            this.proSeriesLabel3.Name = "proSeriesLabel3";
            this.proSeriesLabel3.Size = new System.Drawing.Size(653, 41);
            this.proSeriesLabel3.TabIndex = 8;
            this.proSeriesLabel3.Text = "Last year you installed ProSeries as Stand Alone.";
            // 
            // proSeriesLabel4
            // 
            this.proSeriesLabel4.AutoSize = true;
            this.proSeriesLabel4.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel4.Location = new System.Drawing.Point(8, 91);
            this.proSeriesLabel4.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.proSeriesLabel4.Name = "proSeriesLabel4";
            this.proSeriesLabel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 50);
            this.proSeriesLabel4.Size = new System.Drawing.Size(882, 96);
            this.proSeriesLabel4.TabIndex = 9;
            this.proSeriesLabel4.Text = "Are you sure you want to switch to Network this year?";
            // 
            // ConfirmInstallTypePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(240F, 240F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(20);
            this.Name = "ConfirmInstallTypePage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ConfirmInstallTypePage_SetActive);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Wizard.Controls.ProSeriesRadioButton radioButtonYes;
        private Wizard.Controls.ProSeriesRadioButton radioButtonNo;
        private Wizard.Controls.MoreInfo moreInfo;
        private Wizard.Controls.ProSeriesLabel proSeriesLabel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Wizard.Controls.ProSeriesLabel proSeriesLabel3;
        private Wizard.Controls.ProSeriesLabel proSeriesLabel4;
    }
}
