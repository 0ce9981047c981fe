/*
 * Runs a wizard page where the user picks a local install folder and a shared network folder, and
 * stores the choices in the shared Program.context. Each time the page is shown, SetActive checks
 * for an existing install and then either locks the folders, blocks the install (when an
 * evaluation copy is found), or leaves them editable. It also rewrites labels and hides controls
 * for workstation and Fam setups. The Next handler is attached on SetActive and detached on
 * SetInactive; it copies both text boxes into the context with trailing backslashes, checks the
 * drives, and only then sets UpdatesDir and initializes the uninstall registry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProSeriesInstaller.Properties;
using UpdateInstaller;
using UpdateInstaller.Utilities;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
	public class NetworkInstallFoldersPage : InternalWizardPage
	{
		/// <summary>
		/// The field initializer for NetInstallDefaultFolder runs before this body. In Fam mode
		/// that default is then replaced by TargetDir, so the network Change button appends
		/// TargetDir instead of the "ProNet" folder name.
		/// </summary>
		public NetworkInstallFoldersPage()
		{
			this.InitializeComponent();
			this.abortInstall = false;
			// Cancelling from this page sets the shared Cancelled flag that the rest of the
			// installer can read.
			base.QueryCancel += this.NetworkInstallFoldersPage_QueryCancel;
			if (Program.context.Fam)
			{
				this.NetInstallDefaultFolder = Program.context.TargetDir;
			}
		}

		private void NetworkInstallFoldersPage_QueryCancel(object sender, CancelEventArgs e)
		{
			Program.context.Cancelled = true;
		}

		protected override void InitLayout()
		{
			base.InitLayout();
			base.GetWizard().PageTitle = "Select your installation folder";
		}

		/// <summary>
		/// Runs on every visit to the page. WizardNext is subscribed here and removed in
		/// SetInactive, so revisiting the page never stacks duplicate Next handlers.
		/// </summary>
		private void NetworkInstallFoldersPage_SetActive(object sender, CancelEventArgs e)
		{
			base.PageTitle = "Select your installation folders";
			base.Caption = Program.context.StandardCaption;
			this.WizardNext += this.nextButton_Click;
			// Only the on-screen text loses its trailing backslashes; the context values keep
			// them. For example, "C:\Apps\" is shown as "C:\Apps".
			this.localInstallFolderLabel.Text = Program.context.TargetDir.TrimEnd('\\');
			this.networkInstallFolderLabel.Text = Program.context.NetworkTargetDir.TrimEnd('\\');
			if (Program.context.Fam)
			{
				this.networkInstallFolderLabel.Text = this.localInstallFolderLabel.Text;
			}
			this.moreInfoLocal.HelpContent = Resources.admin_local_folder;
			this.moreInfoNetwork.HelpContent = Resources.admin_network_folder;
			this.moreInfoWorkStation.HelpContent = Resources.admin_local_folder;
			// IsFamInstalled and IsProSeriesInstalled both overwrite localInstallFolderLabel.Text
			// with the detected path as a side effect. Because these checks run after the labels
			// are filled, a detected install replaces the TargetDir shown above.
			if (Program.context.Fam && this.IsFamInstalled())
			{
				this.localChangeButton.Enabled = false;
				this.localInstallFolderLabel.Enabled = false;
				this.networkChangeButton.Enabled = false;
				this.networkInstallFolderLabel.Enabled = false;
				this.networkInstallFolderLabel.BorderStyle = BorderStyle.None;
				this.networkInstallFolderLabel.BackColor = this.BackColor;
				this.topLabel.Text = "We have detected that " + Program.context.ProductName + " is already installed on your computer in the selected folders below, so we will use those folders for this re-install of " + Program.context.ProductName + ".";
				this.middleLabel.Text = "Please click the “Next” button to continue with the installation.";
				this.bottomLabel.Text = "Note: If you would like to install to different folders, please click the “Cancel” button and uninstall " + Program.context.ProductName + ".  After uninstalling, you can then re-run this installation and pick new folders to install to.";
			}
			else if (!Program.context.Fam && this.IsProSeriesInstalled() && !this.IsEvalInstalled())
			{
				this.localChangeButton.Enabled = false;
				this.localInstallFolderLabel.Enabled = false;
				this.networkChangeButton.Enabled = false;
				this.networkInstallFolderLabel.Enabled = false;
				this.networkInstallFolderLabel.BorderStyle = BorderStyle.None;
				this.networkInstallFolderLabel.BackColor = this.BackColor;
				this.topLabel.Text = "We have detected that " + Program.context.ProductName + " is already installed on your computer in the selected folders below, so we will use those folders for this re-install of " + Program.context.ProductName + ".";
				this.middleLabel.Text = "Please click the “Next” button to continue with the installation.";
				this.bottomLabel.Text = "Note: If you would like to install to different folders, please click the “Cancel” button and uninstall " + Program.context.ProductName + ".  After uninstalling, you can then re-run this installation and pick new folders to install to.";
			}
			else if (!Program.context.Fam && this.IsEvalInstalled())
			{
				// An evaluation copy blocks the install: abortInstall makes Next exit the
				// application, and the Next button is also disabled.
				this.localChangeButton.Enabled = false;
				this.networkChangeButton.Visible = false;
				this.networkInstallFolderLabel.Visible = false;
				this.DisableNetworkInstallFolder();
				this.moreInfoNetwork.Visible = false;
				this.abortInstall = true;
				this.topLabel.Text = "We have detected that the " + Program.context.ProductName + " Evaluation is already installed on your computer in the selected folder below. This is the full version of " + Program.context.ProductName + " and it cannot be installed when the Evaluation version of " + Program.context.ProductName + " is already installed.";
				this.middleLabel.Text = "";
				this.bottomLabel.Text = "Note: If you would like to install " + Program.context.ProductName + ", please uninstall the " + Program.context.ProductName + " Evaluation.  After uninstalling, you can then re-run this installation and install the full version of the " + Program.context.ProductName + " product.";
				base.EnableNextButton(false);
			}
			// This second chain runs regardless of which detection branch matched and adapts the
			// layout to the setup type.
			if (!Program.context.Fam && Program.context.WorkstationInstall)
			{
				this.networkChangeButton.Enabled = false;
				this.networkInstallFolderLabel.Enabled = false;
				this.DisableNetworkInstallFolder();
				this.moreInfoNetwork.Enabled = false;
				this.networkChangeButton.Visible = false;
				this.networkInstallFolderLabel.Visible = false;
				this.moreInfoNetwork.Visible = false;
				this.localInstallFolderGroupLabel.Text = "Selected Workstation Install Folder";
				// The order of the replacements matters: "those folders" first becomes "those
				// folder" and then "this folder".
				this.topLabel.Text = this.topLabel.Text.Replace("folders", "folder");
				this.topLabel.Text = this.topLabel.Text.Replace("those", "this");
				this.middleLabel.Text = this.middleLabel.Text.Replace("folders", "folder");
				this.bottomLabel.Text = this.bottomLabel.Text.Replace("folders", "folder");
				// After the earlier replacement, "to different folders" has become "to different
				// folder", and this step turns it into "to a different folder".
				this.bottomLabel.Text = this.bottomLabel.Text.Replace("to different", "to a different");
				this.moreInfoLocal.Visible = false;
				this.moreInfoWorkStation.Visible = true;
			}
			else if (Program.context.Fam && Program.context.WorkstationInstall)
			{
				this.networkChangeButton.Enabled = false;
				this.networkInstallFolderLabel.Enabled = false;
				this.DisableNetworkInstallFolder();
				this.moreInfoNetwork.Enabled = false;
				this.networkChangeButton.Visible = false;
				this.networkInstallFolderLabel.Visible = false;
				this.moreInfoNetwork.Visible = false;
				this.localInstallFolderGroupLabel.Text = "Selected Workstation Install Folder";
				this.topLabel.Text = this.topLabel.Text.Replace("folders", "folder");
				this.topLabel.Text = this.topLabel.Text.Replace("those", "this");
				this.middleLabel.Text = this.middleLabel.Text.Replace("folders", "folder");
				this.bottomLabel.Text = this.bottomLabel.Text.Replace("folders", "folder");
				this.bottomLabel.Text = this.bottomLabel.Text.Replace("to different", "to a different");
				this.moreInfoLocal.Location = new Point(234, 332);
				this.moreInfoNetwork.Visible = false;
				this.moreInfoLocal.Visible = false;
			}
			else if (Program.context.Fam && Program.context.NetworkInstall)
			{
				// In a Fam network install only one folder is offered, because nextButton_Click
				// copies the local folder into NetworkTargetDir whenever Fam is set.
				this.networkChangeButton.Enabled = false;
				this.networkInstallFolderLabel.Enabled = false;
				this.DisableNetworkInstallFolder();
				this.moreInfoNetwork.Enabled = false;
				this.networkChangeButton.Visible = false;
				this.networkInstallFolderLabel.Visible = false;
				this.moreInfoNetwork.Visible = false;
				this.localInstallFolderGroupLabel.Text = "Selected Install Folder";
				this.middleLabel.Text = "The selected install network location entered must also be mapped the same on each workstation.";
				this.moreInfoNetwork.Visible = false;
				this.moreInfoLocal.Visible = false;
				this.moreInfoLocal.Location = new Point(234, 332);
			}
			else if (Program.context.Fam && !Program.context.WorkstationInstall)
			{
				this.networkChangeButton.Enabled = false;
				this.networkInstallFolderLabel.Enabled = false;
				this.DisableNetworkInstallFolder();
				this.moreInfoNetwork.Enabled = false;
				this.networkChangeButton.Visible = false;
				this.networkInstallFolderLabel.Visible = false;
				this.moreInfoNetwork.Visible = false;
				this.localInstallFolderGroupLabel.Text = "Selected Install Folder";
				this.moreInfoNetwork.Visible = false;
				this.moreInfoLocal.Visible = false;
				this.moreInfoLocal.Location = new Point(234, 332);
			}
			// Whichever branch disabled the local box, it gets the same flat, borderless look as
			// the page.
			if (!this.localInstallFolderLabel.Enabled)
			{
				this.localInstallFolderLabel.BorderStyle = BorderStyle.None;
				this.localInstallFolderLabel.BackColor = this.BackColor;
			}
		}

		private void NetworkInstallFoldersPage_SetInactive(object sender, CancelEventArgs e)
		{
			this.WizardNext -= this.nextButton_Click;
		}

		/// <summary>
		/// Hides the whole network section, including its group heading, which the branches above
		/// do not touch themselves.
		/// </summary>
		private void DisableNetworkInstallFolder()
		{
			this.networkInstallFolderGroupLabel.Visible = false;
			this.networkInstallFolderLabel.Visible = false;
			this.networkChangeButton.Visible = false;
			this.networkChangeButton.Enabled = false;
			this.moreInfoNetwork.Visible = false;
			this.moreInfoNetwork.Enabled = false;
		}

		/// <summary>
		/// When the folder dialog returns null, nothing changes. If the chosen folder is a Program
		/// Files root, OriginalTarget is appended: "C:\Program Files" becomes "C:\Program Files\"
		/// and is then combined into "C:\Program Files\" followed by OriginalTarget.
		/// </summary>
		private void localChangeButton_Click(object sender, EventArgs e)
		{
			string text = Utilities.ShowFolderSelection(this.localInstallFolderLabel.Text);
			if (text != null)
			{
				if (!text.EndsWith("\\"))
				{
					text += "\\";
				}
				if (text.EndsWith("Program Files\\") || text.EndsWith("Program Files (x86)\\"))
				{
					this.localInstallFolderLabel.Text = (text.EndsWith(Program.context.OriginalTarget) ? text : Path.Combine(text, Program.context.OriginalTarget));
				}
				else
				{
					this.localInstallFolderLabel.Text = text;
				}
				Program.context.TargetDir = this.localInstallFolderLabel.Text;
				if (this.localInstallFolderLabel.Text.EndsWith("\\"))
				{
					this.localInstallFolderLabel.Text = this.localInstallFolderLabel.Text.TrimEnd('\\');
				}
				if (!Program.context.TargetDir.EndsWith("\\"))
				{
					Program.context.TargetDir += "\\";
				}
				// In Fam mode the network target gets the selected folder with a backslash added,
				// before any subfolder is appended.
				if (Program.context.Fam)
				{
					Program.context.NetworkTargetDir = text;
				}
			}
		}

		/// <summary>
		/// Mirrors localChangeButton_Click for the network folder, but appends
		/// NetInstallDefaultFolder under a Program Files root.
		/// </summary>
		private void networkChangeButton_Click(object sender, EventArgs e)
		{
			string text = Utilities.ShowFolderSelection(this.networkInstallFolderLabel.Text);
			if (text != null)
			{
				if (!text.EndsWith("\\"))
				{
					text += "\\";
				}
				if (text.EndsWith("Program Files\\") || text.EndsWith("Program Files (x86)\\"))
				{
					this.networkInstallFolderLabel.Text = (text.EndsWith(this.NetInstallDefaultFolder) ? text : Path.Combine(text, this.NetInstallDefaultFolder));
				}
				else
				{
					this.networkInstallFolderLabel.Text = text;
				}
				Program.context.NetworkTargetDir = this.networkInstallFolderLabel.Text;
				if (this.networkInstallFolderLabel.Text.EndsWith("\\"))
				{
					this.networkInstallFolderLabel.Text = this.networkInstallFolderLabel.Text.TrimEnd('\\');
				}
				if (!Program.context.NetworkTargetDir.EndsWith("\\"))
				{
					Program.context.NetworkTargetDir += "\\";
				}
			}
		}

		/// <summary>
		/// e is the CancelEventArgs raised by WizardNext; setting Cancel keeps the wizard on this
		/// page.
		/// </summary>
		private void nextButton_Click(object sender, EventArgs e)
		{
			if (this.abortInstall)
			{
				Application.Exit();
				((CancelEventArgs)e).Cancel = true;
				return;
			}
			// If an earlier handler has already cancelled navigation, nothing is committed.
			if (((CancelEventArgs)e).Cancel)
			{
				return;
			}
			// The boxes are editable TextBoxes, so a path typed in by hand is read back here
			// instead of relying on the Change buttons.
			Program.context.TargetDir = this.localInstallFolderLabel.Text;
			if (!Program.context.TargetDir.EndsWith("\\"))
			{
				Program.context.TargetDir += "\\";
			}
			Program.context.NetworkTargetDir = this.networkInstallFolderLabel.Text;
			// Fam always uses the local folder for both targets.
			if (Program.context.Fam)
			{
				Program.context.NetworkTargetDir = this.localInstallFolderLabel.Text;
			}
			if (!Program.context.NetworkTargetDir.EndsWith("\\"))
			{
				Program.context.NetworkTargetDir += "\\";
			}
			// A failed check on either the local or the network drive cancels the move to the next
			// page.
			if (!Utilities.CheckDrive(false, Program.context.TargetDir, base.Handle) || !Utilities.CheckDrive(true, Program.context.NetworkTargetDir, base.Handle))
			{
				((CancelEventArgs)e).Cancel = true;
				return;
			}
			// UpdatesDir and the uninstall registry entry are set only after both drive checks
			// pass, from the final TargetDir.
			Program.context.UpdatesDir = Path.Combine(Program.context.TargetDir, "Updates");
			UninstallRegWriter.InitalizeUninstallReg(Program.context.TargetDir);
		}

		/// <summary>
		/// Checked only when an install is detected. It reads a 64-bit hive key built from
		/// TaxYearLong and ProductName with " Edition" removed, and reports true only when the
		/// value read equals "1". Any exception counts as not installed.
		/// </summary>
		private bool IsEvalInstalled()
		{
			if (this.IsProSeriesInstalled())
			{
				try
				{
					return RegistryHelper.Read64bitHiveKey(string.Format("SOFTWARE\\Intuit\\{0} {1}\\Eval_{0}", Program.context.TaxYearLong, Program.context.ProductName.Replace(" Edition", "")), "", "") == "1";
				}
				catch
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true when an install path is found and also puts that path into the local folder
		/// box. Any exception counts as not installed.
		/// </summary>
		private bool IsProSeriesInstalled()
		{
			try
			{
				string proSeriesInstallPath = Utilities.GetProSeriesInstallPath();
				if (proSeriesInstallPath != null)
				{
					this.localInstallFolderLabel.Text = proSeriesInstallPath;
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Uses the same lookup and has the same side effect on the local folder box as
		/// IsProSeriesInstalled.
		/// </summary>
		private bool IsFamInstalled()
		{
			try
			{
				string proSeriesInstallPath = Utilities.GetProSeriesInstallPath();
				if (proSeriesInstallPath != null)
				{
					this.localInstallFolderLabel.Text = proSeriesInstallPath;
					return true;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// The page appears only for network installs, and it is skipped when Fam and
		/// WorkstationInstall are both set. For example, Fam=true, WorkstationInstall=false,
		/// NetworkInstall=true shows the page.
		/// </summary>
		public override bool DisplayPage()
		{
			return (!Program.context.Fam || !Program.context.WorkstationInstall) && Program.context.NetworkInstall;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// flowLayoutPanel1 stacks its controls top-down, so controls hidden in SetActive leave no
		/// gaps. SetActive and SetInactive are wired here, which is why the constructor calls this
		/// first.
		/// </summary>
		private void InitializeComponent()
		{
			this.localChangeButton = new SecondaryButton();
			this.localInstallFolderLabel = new TextBox();
			this.networkChangeButton = new SecondaryButton();
			this.networkInstallFolderLabel = new TextBox();
			this.moreInfoNetwork = new MoreInfo();
			this.moreInfoLocal = new MoreInfo();
			this.moreInfoWorkStation = new MoreInfo();
			this.middleLabel = new ProSeriesLabel();
			this.topLabel = new ProSeriesLabel();
			this.networkInstallFolderGroupLabel = new ProSeriesLabel();
			this.localInstallFolderGroupLabel = new ProSeriesLabel();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.flowLayoutPanel2 = new FlowLayoutPanel();
			this.flowLayoutPanel3 = new FlowLayoutPanel();
			this.bottomLabel = new ProSeriesLabel();
			this.flowLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			base.SuspendLayout();
			this.localChangeButton.BackColor = SystemColors.Control;
			this.localChangeButton.Cursor = Cursors.Hand;
			this.localChangeButton.FlatAppearance.BorderSize = 0;
			this.localChangeButton.FlatAppearance.MouseDownBackColor = SystemColors.ControlLightLight;
			this.localChangeButton.FlatAppearance.MouseOverBackColor = SystemColors.ControlLight;
			this.localChangeButton.FlatStyle = FlatStyle.Flat;
			this.localChangeButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.localChangeButton.Location = new Point(645, 4);
			this.localChangeButton.Margin = new Padding(4, 4, 4, 4);
			this.localChangeButton.Name = "localChangeButton";
			this.localChangeButton.Size = new Size(94, 34);
			this.localChangeButton.TabIndex = 1;
			this.localChangeButton.Text = "Change ...";
			this.localChangeButton.UseVisualStyleBackColor = false;
			this.localChangeButton.Click += this.localChangeButton_Click;
			this.localInstallFolderLabel.Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.localInstallFolderLabel.Location = new Point(4, 4);
			this.localInstallFolderLabel.Margin = new Padding(4, 4, 4, 4);
			this.localInstallFolderLabel.Name = "localInstallFolderLabel";
			this.localInstallFolderLabel.Size = new Size(633, 32);
			this.localInstallFolderLabel.TabIndex = 0;
			this.networkChangeButton.BackColor = SystemColors.Control;
			this.networkChangeButton.Cursor = Cursors.Hand;
			this.networkChangeButton.FlatAppearance.BorderSize = 0;
			this.networkChangeButton.FlatAppearance.MouseDownBackColor = SystemColors.ControlLightLight;
			this.networkChangeButton.FlatAppearance.MouseOverBackColor = SystemColors.ControlLight;
			this.networkChangeButton.FlatStyle = FlatStyle.Flat;
			this.networkChangeButton.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.networkChangeButton.Location = new Point(645, 4);
			this.networkChangeButton.Margin = new Padding(4, 4, 4, 4);
			this.networkChangeButton.Name = "networkChangeButton";
			this.networkChangeButton.Size = new Size(94, 34);
			this.networkChangeButton.TabIndex = 3;
			this.networkChangeButton.Text = "Change ...";
			this.networkChangeButton.UseVisualStyleBackColor = false;
			this.networkChangeButton.Click += this.networkChangeButton_Click;
			this.networkInstallFolderLabel.Font = new Font("Segoe UI", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.networkInstallFolderLabel.Location = new Point(4, 4);
			this.networkInstallFolderLabel.Margin = new Padding(4, 4, 4, 4);
			this.networkInstallFolderLabel.Name = "networkInstallFolderLabel";
			this.networkInstallFolderLabel.Size = new Size(633, 32);
			this.networkInstallFolderLabel.TabIndex = 2;
			this.moreInfoNetwork.AutoSize = true;
			this.moreInfoNetwork.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.moreInfoNetwork.HelpContent = null;
			this.moreInfoNetwork.Location = new Point(4, 246);
			this.moreInfoNetwork.Margin = new Padding(4, 2, 4, 10);
			this.moreInfoNetwork.Name = "moreInfoNetwork";
			this.moreInfoNetwork.Size = new Size(89, 21);
			this.moreInfoNetwork.TabIndex = 92;
			this.moreInfoLocal.AutoSize = true;
			this.moreInfoLocal.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.moreInfoLocal.HelpContent = null;
			this.moreInfoLocal.Location = new Point(4, 116);
			this.moreInfoLocal.Margin = new Padding(4, 2, 4, 10);
			this.moreInfoLocal.Name = "moreInfoLocal";
			this.moreInfoLocal.Size = new Size(89, 21);
			this.moreInfoLocal.TabIndex = 891;
			this.moreInfoWorkStation.AutoSize = true;
			this.moreInfoWorkStation.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.moreInfoWorkStation.HelpContent = null;
			this.moreInfoWorkStation.Location = new Point(4, 327);
			this.moreInfoWorkStation.Margin = new Padding(4, 10, 4, 10);
			this.moreInfoWorkStation.Name = "moreInfoWorkStation";
			this.moreInfoWorkStation.Size = new Size(89, 21);
			this.moreInfoWorkStation.TabIndex = 90;
			this.moreInfoWorkStation.Visible = false;
			this.middleLabel.AutoSize = true;
			this.middleLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.middleLabel.Location = new Point(4, 277);
			this.middleLabel.Margin = new Padding(4, 0, 4, 0);
			this.middleLabel.Name = "middleLabel";
			this.middleLabel.Size = new Size(0, 20);
			this.middleLabel.TabIndex = 10;
			this.topLabel.AutoSize = true;
			this.topLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.topLabel.Location = new Point(4, 0);
			this.topLabel.Margin = new Padding(4, 0, 4, 20);
			this.topLabel.Name = "topLabel";
			this.topLabel.Size = new Size(0, 20);
			this.topLabel.TabIndex = 12;
			this.networkInstallFolderGroupLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.networkInstallFolderGroupLabel.AutoSize = true;
			this.networkInstallFolderGroupLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.networkInstallFolderGroupLabel.Location = new Point(4, 172);
			this.networkInstallFolderGroupLabel.Margin = new Padding(4, 25, 4, 0);
			this.networkInstallFolderGroupLabel.Name = "networkInstallFolderGroupLabel";
			this.networkInstallFolderGroupLabel.Size = new Size(744, 20);
			this.networkInstallFolderGroupLabel.TabIndex = 892;
			this.networkInstallFolderGroupLabel.Text = "Selected Network Install Folder (Shared Files)";
			this.localInstallFolderGroupLabel.AutoSize = true;
			this.localInstallFolderGroupLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.localInstallFolderGroupLabel.Location = new Point(4, 40);
			this.localInstallFolderGroupLabel.Margin = new Padding(4, 0, 4, 0);
			this.localInstallFolderGroupLabel.Name = "localInstallFolderGroupLabel";
			this.localInstallFolderGroupLabel.Size = new Size(333, 20);
			this.localInstallFolderGroupLabel.TabIndex = 893;
			this.localInstallFolderGroupLabel.Text = "Selected Local Install Folder (Admin workstation)";
			this.flowLayoutPanel1.Controls.Add(this.topLabel);
			this.flowLayoutPanel1.Controls.Add(this.localInstallFolderGroupLabel);
			this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel2);
			this.flowLayoutPanel1.Controls.Add(this.moreInfoLocal);
			this.flowLayoutPanel1.Controls.Add(this.networkInstallFolderGroupLabel);
			this.flowLayoutPanel1.Controls.Add(this.flowLayoutPanel3);
			this.flowLayoutPanel1.Controls.Add(this.moreInfoNetwork);
			this.flowLayoutPanel1.Controls.Add(this.middleLabel);
			this.flowLayoutPanel1.Controls.Add(this.bottomLabel);
			this.flowLayoutPanel1.Controls.Add(this.moreInfoWorkStation);
			this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
			this.flowLayoutPanel1.Location = new Point(62, 89);
			this.flowLayoutPanel1.Margin = new Padding(4, 4, 4, 4);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new Size(756, 370);
            this.flowLayoutPanel1.TabIndex = 894;
			this.flowLayoutPanel2.Controls.Add(this.localInstallFolderLabel);
			this.flowLayoutPanel2.Controls.Add(this.localChangeButton);
			this.flowLayoutPanel2.Location = new Point(4, 64);
			this.flowLayoutPanel2.Margin = new Padding(4, 4, 4, 4);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new Size(744, 46);
			this.flowLayoutPanel2.TabIndex = 894;
            this.flowLayoutPanel3.Controls.Add(this.networkInstallFolderLabel);
			this.flowLayoutPanel3.Controls.Add(this.networkChangeButton);
			this.flowLayoutPanel3.Dock = DockStyle.Top;
			this.flowLayoutPanel3.Location = new Point(4, 196);
			this.flowLayoutPanel3.Margin = new Padding(4, 4, 4, 4);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.flowLayoutPanel3.Size = new Size(744, 44);
			this.flowLayoutPanel3.TabIndex = 895;
            this.bottomLabel.AutoSize = true;
			this.bottomLabel.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bottomLabel.Location = new Point(4, 297);
			this.bottomLabel.Margin = new Padding(4, 0, 4, 0);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new Size(0, 20);
			this.bottomLabel.TabIndex = 896;
			base.AutoScaleDimensions = new SizeF(120f, 120f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.AutoScroll = true;
			base.Controls.Add(this.flowLayoutPanel1);
			base.Margin = new Padding(10);
			base.Name = "NetworkInstallFoldersPage";
			base.SetActive += this.NetworkInstallFoldersPage_SetActive;
			base.SetInactive += this.NetworkInstallFoldersPage_SetInactive;
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.flowLayoutPanel3.ResumeLayout(false);
			this.flowLayoutPanel3.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Set only when an evaluation copy is detected; nextButton_Click reads it to exit instead
		/// of continuing.
		/// </summary>
		private bool abortInstall;

		private IContainer components;

		/// <summary>
		/// Default subfolder added under a Program Files root for the network folder; replaced by
		/// TargetDir in Fam mode.
		/// </summary>
		private string NetInstallDefaultFolder = "ProNet" + Program.context.TaxYearShort;

		/// <summary>
		/// A TextBox despite its name, so the user can edit the path directly.
		/// </summary>
		private TextBox networkInstallFolderLabel;

		private MoreInfo moreInfoLocal;

		private MoreInfo moreInfoNetwork;

		private TextBox localInstallFolderLabel;

		private MoreInfo moreInfoWorkStation;

		private SecondaryButton localChangeButton;

		private SecondaryButton networkChangeButton;

		private ProSeriesLabel middleLabel;

		private ProSeriesLabel topLabel;

		private ProSeriesLabel networkInstallFolderGroupLabel;

		private ProSeriesLabel localInstallFolderGroupLabel;

		private FlowLayoutPanel flowLayoutPanel1;

		private FlowLayoutPanel flowLayoutPanel2;

		private FlowLayoutPanel flowLayoutPanel3;

		private ProSeriesLabel bottomLabel;
	}
}
