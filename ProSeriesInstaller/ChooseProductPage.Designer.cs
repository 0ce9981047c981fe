using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
    partial class ChooseProductPage : Wizard.UI.ExternalWizardPage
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
            this.basicButton = new System.Windows.Forms.Button();
            this.coreButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = null;
            this.Sidebar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Sidebar.Enabled = false;
            this.Sidebar.Size = new System.Drawing.Size(165, 600);
            this.Sidebar.Visible = false;
            // 
            // basicButton
            // 
            this.basicButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.basicButton.BackColor = System.Drawing.SystemColors.Control;
            this.basicButton.BackgroundImage = global::ProSeriesInstaller.Properties.Resources.Button_basic;
            this.basicButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.basicButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.basicButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaption;
            this.basicButton.FlatAppearance.BorderSize = 0;
            this.basicButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.basicButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.basicButton.ForeColor = System.Drawing.Color.Transparent;
            this.basicButton.Name = "basicButton";
            this.basicButton.Size = new System.Drawing.Size(276, 41);
            this.basicButton.TabIndex = 2;
            this.basicButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.basicButton.UseVisualStyleBackColor = false;
            this.basicButton.Click += new System.EventHandler(this.basicButton_Click);
            this.basicButton.Margin = new System.Windows.Forms.Padding(25, 0, 0, 10);
            //
            // coreButton
            // 
            this.coreButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.coreButton.BackColor = System.Drawing.SystemColors.Control;
            this.coreButton.BackgroundImage = global::ProSeriesInstaller.Properties.Resources.Button_professional;
            this.coreButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.coreButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.coreButton.FlatAppearance.BorderSize = 0;
            this.coreButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.coreButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.coreButton.ForeColor = System.Drawing.Color.Transparent;
            this.coreButton.Name = "coreButton";
            this.coreButton.Size = new System.Drawing.Size(276, 41);
            this.coreButton.TabIndex = 1;
            this.coreButton.UseVisualStyleBackColor = false;
            this.coreButton.Click += new System.EventHandler(this.coreButton_Click);
            this.coreButton.Margin = new System.Windows.Forms.Padding(55, 0, 0, 10);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.basicButton, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.coreButton, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel1";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.43201F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.56798F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(800, 560);
            this.tableLayoutPanel.TabIndex = 1;
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(40, 40, 40, 60);
            // 
            // ChooseProductPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::ProSeriesInstaller.Properties.Resources.Shared_EvalChooseProduct;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Caption = "";
            this.Controls.Add(this.tableLayoutPanel);
            this.DoubleBuffered = true;
            this.Name = "ChooseProductPage";
            this.Size = new System.Drawing.Size(800, 600);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ChooseProductPage_SetActive);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel, 0);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        
        private Button basicButton;
        private Button coreButton;
        private TableLayoutPanel tableLayoutPanel;
    }
}
