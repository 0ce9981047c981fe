/*
 * Lets the user pick the install folder for a standalone install and stores it in the shared
 * Program.context. On activation it looks for an existing install and checks whether that install
 * is the evaluation edition. A match between the edition being installed and the one found locks
 * the folder to the existing one; a mismatch between evaluation and full version blocks the
 * install. The Next handler is subscribed on activation and removed on deactivation. It either
 * exits the application for a blocked install, or it saves TargetDir with a trailing backslash,
 * checks drive space, sets UpdatesDir and writes the initial uninstall registry data.
 */
using log4net;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using UpdateInstaller;
using UpdateInstaller.Utilities;
using Wizard.UI;

namespace ProSeriesInstaller
{
	public class StandAloneInstallFolderPage : InternalWizardPage
	{
		/// <summary>
		/// Set when an evaluation and a full version would clash; it makes Next exit the
		/// application instead of continuing.
		/// </summary>
		private bool abortInstall;

		public StandAloneInstallFolderPage()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			abortInstall = false;
			QueryCancel += StandAloneInstallFolderPage_QueryCancel;
		}

		private void StandAloneInstallFolderPage_QueryCancel(object sender, CancelEventArgs e)
		{
			Program.context.Cancelled = true;
		}

		protected override void InitLayout()
		{
			base.InitLayout();
		}

		private void StandAloneInstallFolderPage_SetActive(object sender, CancelEventArgs e)
		{
			PageTitle = "Select your installation folder";
			Caption = Program.context.StandardCaption;

			// Subscribed on each activation and removed in SetInactive, so returning to the page
			// does not add a second handler.
			WizardNext += nextButton_Click;
			// Shown without the trailing backslash. The detection helpers called below may
			// overwrite this text with the path of an existing install.
			installFolderLabel.Text = Program.context.TargetDir.TrimEnd('\\');
			changeButton.Enabled = true;
			installFolderLabel.ReadOnly = false;

			topLabel.Text = "Click Next to confirm your installation folder selection.";
			bottomLabel.Text = "";

			// The branches are tried in order: evaluation over evaluation reinstalls in place,
			// evaluation over full version is blocked, full version over full version reinstalls
			// in place, and full version over evaluation is blocked. Each match locks the folder
			// field and the Change button.
			if (Program.context.Eval && IsEvalInstalled())
			{
				changeButton.Enabled = false;
				installFolderLabel.ReadOnly = true;
				topLabel.Text = $"We have detected that the {Program.context.ProductName} Evaluation is already installed on your computer in the selected folder below, so we will use that folder for this re-install of the {Program.context.ProductName} Evaluation.";
				bottomLabel.Text = $"Note: If you would like to install to a different folder, please click “Cancel” and uninstall the {Program.context.ProductName} Evaluation.  After uninstalling, you can then re-run this installation and pick a new folder.";
			}
			else if (Program.context.Eval && IsProSeriesInstalled())
			{
				changeButton.Enabled = false;
				installFolderLabel.ReadOnly = true;
				abortInstall = true;
				topLabel.Text = $"{Program.context.ProductName} is already installed on your computer in the folder below. This is an evaluation copy of {Program.context.ProductName} and it cannot be installed when the full version of {Program.context.ProductName} is already installed.";
				bottomLabel.Text = $"Note: If you would like to install this {Program.context.ProductName} Evaluation, please uninstall {Program.context.ProductName} first.";
				EnableNextButton(false);
			}
			else if (!Program.context.Eval && IsProSeriesInstalled() && !IsEvalInstalled())
			{
				changeButton.Enabled = false;
				installFolderLabel.ReadOnly = true;
				topLabel.Text = $"{Program.context.ProductName} is already installed on your computer in the folder below, so we'll just reinstall there.";
				bottomLabel.Text = $"Note: If you would like to install to a different folder, please click “Cancel” and uninstall {Program.context.ProductName} first.";

			}
			else if (!Program.context.Eval && IsEvalInstalled())
			{
				changeButton.Enabled = false;
				installFolderLabel.ReadOnly = true;
				abortInstall = true;

				topLabel.Text = $"{Program.context.ProductName} Evaluation is already installed on your computer in the selected folder below. This is the full version of {Program.context.ProductName} and it cannot be installed when the Evaluation version of {Program.context.ProductName} is already installed.";
				bottomLabel.Text = $"Note: If you would like to install {Program.context.ProductName}, please uninstall the {Program.context.ProductName} Evaluation first.";
				EnableNextButton(false);
			}

			// A read-only field means one of the branches matched, so focus moves to Next.
			if (installFolderLabel.ReadOnly)
			{
				SetNextButtonFocus();
			}
		}

		private void StandAloneInstallFolderPage_SetInactive(object sender, CancelEventArgs e)
		{
			//Remove handler
			WizardNext -= nextButton_Click;
		}

		private void changeButton_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbDialog = new FolderBrowserDialog();
			fbDialog.ShowNewFolderButton = true;
			fbDialog.RootFolder = Environment.SpecialFolder.MyComputer;
			DialogResult selectResult = fbDialog.ShowDialog();
			if (selectResult == DialogResult.OK)
			{
				string selectedFolder = fbDialog.SelectedPath;

				//Ensure path ends in slash
				if (!selectedFolder.EndsWith("\\"))
				{
					selectedFolder += "\\";
				}

				// A pick ending in Program Files or Program Files (x86) gets OriginalTarget
				// appended unless it already ends with it; e.g. C:\Program Files (x86)\ is
				// combined with OriginalTarget, while any other folder is used as picked.
				if (selectedFolder.EndsWith("Program Files\\")
					|| selectedFolder.EndsWith("Program Files (x86)\\")
				   )
				{
					installFolderLabel.Text = selectedFolder.EndsWith(Program.context.OriginalTarget) ? selectedFolder : Path.Combine(selectedFolder, Program.context.OriginalTarget);
				}
				else
				{
					installFolderLabel.Text = selectedFolder;
				}

				// TargetDir keeps a trailing backslash and the text box drops it, the same forms
				// SetActive and the Next handler use.
				Program.context.TargetDir = installFolderLabel.Text;

				if (installFolderLabel.Text.EndsWith("\\"))
				{
					installFolderLabel.Text = installFolderLabel.Text.TrimEnd('\\');
				}
				if (!Program.context.TargetDir.EndsWith("\\"))
				{
					Program.context.TargetDir = Program.context.TargetDir + "\\";
				}

				//Need to write the initial reg, as we are installing to a new folder.
				UninstallRegWriter.InitalizeUninstallReg(selectedFolder);
			}
		}

		private void nextButton_Click(object sender, System.EventArgs e)
		{
			// A blocked install exits the application, and cancelling the event also stops the
			// wizard from moving on.
			if (abortInstall)
			{
				Application.Exit();
				((System.ComponentModel.CancelEventArgs)e).Cancel = true;
				return;
			}

			//If next was cancelled elsewhere
			if (((System.ComponentModel.CancelEventArgs)e).Cancel)
			{
				return;
			}

			//Save node location (including the new default if selected)
			Program.context.TargetDir = installFolderLabel.Text;
			// The text box may hold a typed or picked path with no trailing backslash, so one is
			// added before the space check and before the Updates path is derived.
			if (!Program.context.TargetDir.EndsWith("\\"))
			{
				Program.context.TargetDir = Program.context.TargetDir + "\\";
			}

			//Verify the drive has enough space
			if (!Utilities.CheckDrive(false, Program.context.TargetDir, Handle))
			{
				((System.ComponentModel.CancelEventArgs)e).Cancel = true;
				return;
			}

			//Save updatesdir path
			Program.context.UpdatesDir = Path.Combine(Program.context.TargetDir, "Updates");

			//Write Uninstall reg
			UninstallRegWriter.InitalizeUninstallReg(Program.context.TargetDir);
		}

		/// <summary>
		/// An install counts as evaluation only when an existing install is found and the default
		/// value of the Eval_ key under the product's registry key reads "1". " Edition" is removed
		/// from the product name to build that key, and any read failure counts as not evaluation.
		/// </summary>
		private bool IsEvalInstalled()
		{
			if (IsProSeriesInstalled())
			{
				try
				{
					var reg = RegistryHelper.Read64bitHiveKey($@"SOFTWARE\Intuit\{Program.context.TaxYearLong} {Program.context.ProductName.Replace(" Edition", "")}\Eval_{Program.context.TaxYearLong}", "", "");
					return reg == "1";
				}
				catch
				{
				}
			}
			return false;
		}
		/// <summary>
		/// Besides reporting whether an install path was found, this writes that path into the
		/// folder text box, which is how SetActive shows the existing folder. Exceptions count as
		/// not installed.
		/// </summary>
		private bool IsProSeriesInstalled()
		{
			try
			{
				var proseriesPath = Utilities.GetProSeriesInstallPath();
				if (proseriesPath != null)
				{
					installFolderLabel.Text = proseriesPath;
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		/// <summary>
		/// Only standalone installs show this page: it is skipped when either the network or the
		/// workstation flag is set.
		/// </summary>
		public override bool DisplayPage()
		{
			return !Program.context.NetworkInstall && !Program.context.WorkstationInstall;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.installFolderLabel = new System.Windows.Forms.TextBox();
			this.topLabel = new Wizard.Controls.ProSeriesLabel();
			this.bottomLabel = new Wizard.Controls.ProSeriesLabel();
			this.changeButton = new Wizard.Controls.SecondaryButton();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// installFolderLabel
			// 
			this.installFolderLabel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.installFolderLabel.Location = new System.Drawing.Point(4, 4);
			this.installFolderLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.installFolderLabel.Name = "installFolderLabel";
			this.installFolderLabel.Size = new System.Drawing.Size(710, 37);
			this.installFolderLabel.TabIndex = 10;
			// 
			// topLabel
			// 
			this.topLabel.AutoSize = true;
			this.topLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.topLabel.Location = new System.Drawing.Point(4, 0);
			this.topLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 15);
			this.topLabel.Name = "topLabel";
			this.topLabel.Size = new System.Drawing.Size(438, 25);
			this.topLabel.TabIndex = 11;
			this.topLabel.Text = "Click Next to confirm your installation folder selection.";
			// 
			// bottomLabel
			// 
			this.bottomLabel.AutoSize = true;
			this.bottomLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.bottomLabel.Location = new System.Drawing.Point(4, 136);
			this.bottomLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 15);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new System.Drawing.Size(0, 25);
			this.bottomLabel.TabIndex = 13;
			// 
			// changeButton
			// 
			this.changeButton.BackColor = System.Drawing.SystemColors.Control;
			this.changeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.changeButton.FlatAppearance.BorderSize = 0;
			this.changeButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.changeButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLight;
			this.changeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.changeButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.changeButton.Location = new System.Drawing.Point(727, 4);
			this.changeButton.Margin = new System.Windows.Forms.Padding(9, 4, 4, 4);
			this.changeButton.Name = "changeButton";
			this.changeButton.Size = new System.Drawing.Size(112, 40);
			this.changeButton.TabIndex = 14;
			this.changeButton.Text = "Change ...";
			this.changeButton.UseVisualStyleBackColor = false;
			this.changeButton.Click += new System.EventHandler(this.changeButton_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.topLabel);
			this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
			this.flowLayoutPanel1.Controls.Add(this.bottomLabel);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(153, 144);
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(873, 391);
			this.flowLayoutPanel1.TabIndex = 15;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel2.Controls.Add(this.installFolderLabel);
			this.flowLayoutPanel2.Controls.Add(this.changeButton);
			this.flowLayoutPanel2.Location = new System.Drawing.Point(4, 44);
			this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(880, 88);
			this.flowLayoutPanel2.TabIndex = 14;
			// 
			// StandAloneInstallFolderPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Margin = new System.Windows.Forms.Padding(12, 12, 12, 12);
			this.Name = "StandAloneInstallFolderPage";
			this.Size = new System.Drawing.Size(1200, 0);
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.StandAloneInstallFolderPage_SetActive);
			this.SetInactive += new System.ComponentModel.CancelEventHandler(this.StandAloneInstallFolderPage_SetInactive);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox installFolderLabel;
		private Wizard.Controls.ProSeriesLabel topLabel;
		private Wizard.Controls.ProSeriesLabel bottomLabel;
		private Wizard.Controls.SecondaryButton changeButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		#endregion
	}
}
