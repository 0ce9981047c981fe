/*
 * Drives the wizard's install progress page. On activation it copies settings from the shared
 * Program.context into its PatchInstaller, picks a set of billboard images for the edition, and
 * starts either the real patch install or a timed mock run. Patch install progress fills the bar
 * from 0 to 95 percent. When that finishes, the reboot flag and additional products are copied
 * back into the context, and the application settings install fills 95 to 100. Its completion
 * enables and presses Next; an error reported by either stage or thrown during setup shows a
 * detail dialog and aborts the wizard.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UpdateInstaller;
using UpdateInstaller.Utilities;
using Wizard.UI;

namespace ProSeriesInstaller
{
	/// <summary>
	/// Summary description for ProgressPage.
	/// </summary>
	public class ProgressPage : InternalWizardPage
	{
		/// <summary>
		/// Background images shown while installing, rebuilt in SetActive; updateProgress picks one
		/// according to how far the install has got.
		/// </summary>
		private List<Billboard> _billboards = new List<Billboard>();
		/// <summary>
		/// Index of the billboard for the latest progress value; the click handler also reads it to
		/// find that billboard's URL.
		/// </summary>
		private int _currentBillboard;
		/// <summary>
		/// Index of the billboard now displayed. Starting at -1, which no index equals, makes the
		/// first progress update always set the image and cursor.
		/// </summary>
		private int _lastBillboard = -1;
		/// <summary>
		/// Runs the second install stage, either after the patch install or on its own for a
		/// workstation fixed-asset install.
		/// </summary>
		private ApplicationSettingsController _ApplicationSettingsController = new ApplicationSettingsController();

		public ProgressPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Cancelling on this page only raises the shared Cancelled flag in the context.
			QueryCancel += ProgressPage_QueryCancel;
		}

		private void ProgressPage_QueryCancel(object sender, CancelEventArgs e)
		{
			Program.context.Cancelled = true;
		}

		private void ProgressPage_SetActive(object sender, CancelEventArgs e)
		{
			this.PageTitle = "";

			// A workstation install of the fixed-asset product skips the patch install entirely:
			// it shows two billboards, sends a completion telemetry event with a duration of 0,
			// and goes straight to the application settings stage.
			if (Program.context.Fam && Program.context.WorkstationInstall)
			{
				Program.context.PatchInstaller.Network = Program.context.NetworkInstall;
				Program.context.PatchInstaller.Admin = Program.context.AdminInstall;

				_billboards.Add(new Billboard(Properties.Resources.fambbrd1, null));
				_billboards.Add(new Billboard(Properties.Resources.fambbrd2, null));

				WebTelemetryWrapper.Instance.CreatePayload("PatchInstallComplete", "diagnostics", "appinfo")
					.WithKeyAndValue("Duration", "0")
					.WithKeyAndValue("products", "w_fixed_asset_mgr")
					.WithKeyAndValue("productcount", "1")
					.Dispatch();
				DoApplicationSettingsInstall();
				return;
			}

			Caption = Program.context.StandardCaption;

			// The bar uses a 0 to 100 range because both progress handlers scale their values into
			// it; no wizard buttons are offered while the install runs.
			this.progressBar.Value = 0;
			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = 100;
			SetWizardButtons(WizardButtons.None);


			try
			{
				Program.context.PatchInstaller.Network = Program.context.NetworkInstall;
				Program.context.PatchInstaller.Admin = Program.context.AdminInstall;
				Program.context.PatchInstaller.Debug = Program.context.Debug;
				Program.context.PatchInstaller.InstallDir = Program.context.TargetDir;

				Program.context.PatchInstaller.TaxYearShort = Program.context.TaxYearShort;
				Program.context.PatchInstaller.TaxYearLong = Program.context.TaxYearLong;

				// The data depot defaults to the install folder. It stays separate only for a
				// network install, where workstation files go into its wkstn subfolder; otherwise
				// it is forced back to TargetDir.
				if (string.IsNullOrEmpty(Program.context.NetworkTargetDir))
				{
					Program.context.NetworkTargetDir = Program.context.TargetDir;
				}

				if (Program.context.NetworkInstall)
				{
					Program.context.PatchInstaller.IsWorkstationInstall = Program.context.WorkstationInstall;
					Program.context.PatchInstaller.WorkStationInstallDir = Path.Combine(Program.context.NetworkTargetDir, "wkstn");
				}
				else
				{
					Program.context.NetworkTargetDir = Program.context.TargetDir;
				}

				Program.context.PatchInstaller.DataDepotDir = Program.context.NetworkTargetDir;
				Program.context.PatchInstaller.ProductName = Program.context.ProductName + " " + Program.context.TaxYearLong;
				if (Program.context.Fam)
				{
					Program.context.PatchInstaller.ProductList = new string[] { "w_fixed_asset_mgr" };
				}

				// With no repository set, updates are read from an Updates folder under the
				// current working directory, so the result depends on where the process was
				// started.
				if (string.IsNullOrEmpty( Program.context.Repository))
				{
					Program.context.PatchInstaller.Repository = Path.Combine(Directory.GetCurrentDirectory(), "Updates\\");
				}
				else
				{
					// For a workstation install from an existing repository folder, the product
					// list is the base names of its .inv files, e.g. a.inv and b.inv give
					// {"a","b"}; wpfba is then appended when absent.
					if (Program.context.WorkstationInstall && Directory.Exists(Program.context.Repository))
					{
						var sb = new System.Text.StringBuilder();
						foreach (var anInvFile in Directory.GetFiles(Program.context.Repository, "*.inv"))
						{
							sb.Append(Path.GetFileNameWithoutExtension(anInvFile) + ";");
						}
						// Drops the separator left after the last name so Split yields no trailing
						// empty entry.
						if (sb.ToString().EndsWith(";"))
						{
							sb.Remove(sb.Length-1,1);
						}
						Program.context.PatchInstaller.ProductList = sb.ToString().Split(';');

						var list = new List<string>(Program.context.PatchInstaller.ProductList);
						if (!list.Contains("wpfba"))
							list.Add("wpfba");

						Program.context.PatchInstaller.ProductList = list.ToArray();
					}
					Program.context.PatchInstaller.Repository = Program.context.Repository;
				}
				Program.context.PatchInstaller.UpdatesDir = Program.context.UpdatesDir;
				// Clearing discards billboards left from an earlier activation; every branch below
				// adds at least one, so index 0 exists when the first image is loaded.
				_billboards.Clear();

				if (Program.context.Eval) //Eval
				{
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd1, null));
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd2, null));
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd3, null));
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd4, null));
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd5, null));
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd6, null));
					_billboards.Add(new Billboard(Properties.Resources.EvalBbrd7, null));
				}
				else if (Program.context.Basic) //Basic
				{
					_billboards.Add(new Billboard(Properties.Resources.Basicbbrd1, null));
					_billboards.Add(new Billboard(Properties.Resources.Basicbbrd2, null));
					_billboards.Add(new Billboard(Properties.Resources.Basicbbrd3, null));
					_billboards.Add(new Billboard(Properties.Resources.Basicbbrd4, null));
					_billboards.Add(new Billboard(Properties.Resources.Basicbbrd5, null));
					_billboards.Add(new Billboard(Properties.Resources.Basicbbrd6, null));
				}
				else if (Program.context.Fam) //Fam
				{
					_billboards.Add(new Billboard(Properties.Resources.fambbrd1, null));
					_billboards.Add(new Billboard(Properties.Resources.fambbrd2, null));
				}
				else //Professional 
				{
					_billboards.Add(new Billboard(Properties.Resources.bbrd1, null));
					// For example, "C:\Updates" (second character ':') and "\\server\share"
					// (second character '\') keep only the first billboard, while "Updates" gets
					// all seven.
					if (string.IsNullOrEmpty(Program.context.Repository) || Program.context.Repository.Length <= 2 || (Program.context.Repository[1] != '\\' && Program.context.Repository[1] != ':')) //If the repository is a drive or network path we don't show the other billboards
					{
						_billboards.Add(new Billboard(Properties.Resources.bbrd2, null));
						_billboards.Add(new Billboard(Properties.Resources.bbrd3, null));
						_billboards.Add(new Billboard(Properties.Resources.bbrd4, null));
						_billboards.Add(new Billboard(Properties.Resources.bbrd5, null));
						_billboards.Add(new Billboard(Properties.Resources.bbrd6, null));
						_billboards.Add(new Billboard(Properties.Resources.bbrd7, null));
					}
				}

				//Load initial background
				this.BackgroundImage = _billboards[0].Image;
				// A hand cursor marks a billboard that opens a URL when clicked.
				if (!string.IsNullOrEmpty(_billboards[0].Url))
				{
					this.Cursor = Cursors.Hand;
				}

				// A mock install reports fake progress without using the PatchInstaller; its
				// completion presses Next directly and skips the application settings stage.
				if (Program.context.MockInstall)
				{
					TestProgressPageNoInstall();
				}
				else
				{
					// Progress and completion come back through these two delegates; completion
					// leads on to the application settings stage.
					Program.context.PatchInstaller.ProgressDelegate = installWorker_ProgressChanged;
					Program.context.PatchInstaller.WorkerCompleteDelegate = installWorker_RunWorkerCompleted;
					Program.context.PatchInstaller.StartInstalling();
				}
			}
			catch (InstallerWebException wex)
			{
				// Web failures add connection advice to the exception's own message and show the
				// inner exception's message as the detail.
				var errormessage = wex.Message +
									  "  -Verify your internet connection by opening a web page with your browser\n" +
									  "  -Restart your computer\n" +
									  "  -Restart the installation\n";

				ErrorHandling.ErrorDetailDialog.Show("A problem occurred during installation.", errormessage, wex.InnerException.Message, Handle);
				Utilities.LogException(wex, "InstallerWebException");

				Abort();
			}
			catch (InstallerException iex)
			{
				var errormessage = "Please try the following steps to see if it corrects the problem:" +
									  "\n  -Restart your computer\n" +
									  "  -Restart the installation\n";

				ErrorHandling.ErrorDetailDialog.Show("A problem occurred during installation.", errormessage, iex.Message, Handle);
				Utilities.LogException(iex, "InstallerException");

				Abort();
			}
			catch (Exception ex)
			{
				var errormessage = "Please try the following steps to see if it corrects the problem:" +
									  "\n  -Restart your computer\n" +
									  "  -Restart the installation\n";
				ErrorHandling.ErrorDetailDialog.Show("A problem occurred during installation.", errormessage, ex.Message, Handle);
				Utilities.LogException(ex, "GeneralInstallerException");

				Abort();
			}
		}

		/// <summary>
		/// On error it logs, shows the detail dialog and aborts. Otherwise it clears the status
		/// text, copies the reboot flag and additional products into the context, and starts the
		/// application settings stage.
		/// </summary>
		private void installWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			//Something went wrong, exit
			if (e.Error != null)
			{
				Utilities.LogException(e.Error, "AbortInstaller");

				ErrorHandling.ErrorDetailDialog.Show("A problem occurred during installation.",
										  "Please try the following steps to see if it corrects the problem:\n" +
										  "  -Restart your computer\n" +
										  "  -Restart the installation\n",
										  e.Error.Message, Handle);

				Abort();
				return;
			}

			GetWizard().Status = "";
			Program.context.Reboot = Program.context.PatchInstaller.RebootNeeded;
			Program.context.AdditionalProductsToInstall = Program.context.PatchInstaller.AdditionalProductsToInstall;
			DoApplicationSettingsInstall();
		}

		private void installWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The patch stage fills the first 95 percent of the bar: with integer division, 50
			// becomes 50*95/100 = 47 and 100 becomes 95.
			var progress = (e.ProgressPercentage * 95) / 100;
			updateProgress(progress, e.UserState.ToString());
		}

		/// <summary>
		/// Moves the bar and the status text, and swaps the billboard when progress crosses into
		/// another billboard's slice of the range.
		/// </summary>
		private void updateProgress(int progress, string status)
		{
			//Update billboards
			if (progress < 100)
			{
				// Each billboard gets an equal slice: with 7 billboards, 50 gives 7*50/100 = 3 and
				// 99 gives 6. At 100 the index would equal Count, so it keeps its previous value.
				_currentBillboard = _billboards.Count * progress / 100;
			}
			// The image and cursor change only when the index moves, not on every report.
			if (_lastBillboard != _currentBillboard)
			{
				this.BackgroundImage = _billboards[_currentBillboard].Image;
				if (string.IsNullOrEmpty(_billboards[_currentBillboard].Url))
				{
					this.Cursor = Cursors.Default;
				}
				else
				{
					this.Cursor = Cursors.Hand;
				}
				_lastBillboard = _currentBillboard;
			}

			GetWizard().Status = status;
			this.progressBar.Value = progress;
		}

		/// <summary>
		/// Starts the second stage. It runs both after the patch install and directly on the
		/// workstation fixed-asset path.
		/// </summary>
		private void DoApplicationSettingsInstall()
		{
			_ApplicationSettingsController.WorkerCompleteDelegate = applicationSettingsWorker_workerCompleted;
			_ApplicationSettingsController.ProgressDelegate = applicationSettingsWorker_ProgressChanged;
			_ApplicationSettingsController.StartInstalling();
		}

		private void applicationSettingsWorker_workerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// An error in this stage also aborts the wizard. Success enables Next and presses it,
			// so the wizard moves on without user input.
			if (e.Error != null)
			{
				ErrorHandling.ErrorDetailDialog.Show("There was a problem installing Entitlement Client.",
									 "Please try restarting your computer and rerunning the ProSeries installer.",
									 e.Error.Message, Handle);
				Abort();
				return;
			}
			SetWizardButtons(WizardButtons.Next);
			PressButton(WizardButtons.Next);
		}

		private void applicationSettingsWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Maps this stage into the last 5 percent: 50 gives 95 + 250/100 = 97, and 100 gives
			// 100.
			var progress = 95 + (e.ProgressPercentage * 5 / 100);
			updateProgress(progress, e.UserState.ToString());
		}

		/// <summary>
		/// The progress page is shown for every install type.
		/// </summary>
		public override bool DisplayPage()
		{
			return true;
		}

		private void ProgressPage_Click(object sender, EventArgs e)
		{
			try
			{
				// The bounds check guards the index before the list lookup; any failure to launch
				// the URL is swallowed.
				if (_currentBillboard < _billboards.Count)
				{
					if (!string.IsNullOrEmpty(_billboards[_currentBillboard].Url))
					{
						Process.Start(_billboards[_currentBillboard].Url);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Simulates an install on a BackgroundWorker: one report per percent every 150 ms, about
		/// 15 seconds in all, then a final 100 with an empty status. Because the worker is started
		/// from the UI thread, its ProgressChanged and RunWorkerCompleted handlers run there and
		/// can update controls directly.
		/// </summary>
		private void TestProgressPageNoInstall()
		{
			var worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;

			worker.ProgressChanged += (sender, e) => updateProgress(e.ProgressPercentage, e.UserState.ToString());
			worker.RunWorkerCompleted += (sender, e) =>
			{
				SetWizardButtons(WizardButtons.Next);
				PressButton(WizardButtons.Next);
			};
			worker.DoWork += (sender, e) =>
			{
				for (int progress = 1; progress <= 100; progress++)
				{
					System.Threading.Thread.Sleep(150);
					worker.ReportProgress(progress, "Status: " + progress.ToString() + "%");
				}
				worker.ReportProgress(100, "");
			};

			//Start the mock installer
			worker.RunWorkerAsync();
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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar.Location = new System.Drawing.Point(4, 587);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(791, 10);
            this.progressBar.TabIndex = 1;
            // 
            // ProgressPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.BackgroundImage = Properties.Resources.bbrd1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.progressBar);
            this.DoubleBuffered = true;
            this.Name = "ProgressPage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.ProgressPage_SetActive);
            this.Click += new System.EventHandler(this.ProgressPage_Click);
            this.ResumeLayout(false);

		}
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar;
        #endregion
    }
}
