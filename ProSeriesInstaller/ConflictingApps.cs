/*
 * Shows a dialog listing running processes whose names match a fixed set, and closes it once none
 * are left. When the dialog is activated, it starts a background worker that only reports
 * progress. Each report, handled on the UI thread, calls HasConflictingAppsRunning, which scans
 * all processes and updates the list box; when nothing matches, the dialog closes with OK. The
 * cancel button stops the worker and closes with Cancel. AutoCloseRemainingConflictingApps is
 * separate and kills processes whose name is built from the tax year passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    public class ConflictingApps : Form
    {
        /// <summary>
        /// Read only by AutoCloseRemainingConflictingApps to build a process name.
        /// </summary>
        private string currentTaxYear = "";
        /// <summary>
        /// Stays null until the first activation creates it.
        /// </summary>
        public BackgroundWorker Worker;

        private System.ComponentModel.IContainer components = null;
        private ListBox conflictingAppsList;
        private ProSeriesLabel proSeriesLabel1;
        private PrimaryButton cancelButton;

        public ConflictingApps(string taxYear)
        {
            currentTaxYear = taxYear;
            InitializeComponent();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The worker is absent if the dialog was never activated.
            if (Worker != null)
                Worker.CancelAsync();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Returns true while any matching process runs and refreshes the list. Processes that
        /// cannot be read are skipped.
        /// </summary>
        public bool HasConflictingAppsRunning()
        {
            List<string> runningApps = new List<string>();
            try
            {
                Utilities.CloseAllRunningVersionsofQuickBooks();
                Process[] processlist = Process.GetProcesses();
                foreach (Process theprocess in processlist)
                {
                    try
                    {
                        string name = theprocess.ProcessName.ToLower();
                        // Names are lowercased first, and the two prefix checks also need exactly
                        // 8 characters: "protax24" matches, while "protax" and "protax2024" do
                        // not. A non-empty main window title is listed in place of the fixed
                        // label.
                        if (name.StartsWith("protax") && name.Length == 8)
                        {
                            if (theprocess.MainWindowTitle.Length == 0) runningApps.Add("ProSeries");
                            else runningApps.Add(theprocess.MainWindowTitle);
                        }
                        else if (name.StartsWith("famw32") && name.Length == 8)
                        {
                            if (theprocess.MainWindowTitle.Length == 0) runningApps.Add("Fixed Asset Manager");
                            else runningApps.Add(theprocess.MainWindowTitle);
                        }
                        else if (name == "qbw32" || name == "qbw")
                        {
                            if (theprocess.MainWindowTitle.Length == 0) runningApps.Add("QuickBooks");
                            else runningApps.Add(theprocess.MainWindowTitle);
                        }
                        else if (name == "qw")
                        {
                            if (theprocess.MainWindowTitle.Length == 0) runningApps.Add("Quicken");
                            else runningApps.Add(theprocess.MainWindowTitle);
                        }
                        else if (name == "proseriesupdate" && !Program.context.Fam)
                        {
                            // Reached only when Program.context.Fam is false; with it set, this
                            // process is ignored.
                            if (theprocess.MainWindowTitle.Length == 0) runningApps.Add("ProSeries Update");
                            else runningApps.Add(theprocess.MainWindowTitle);
                        }
                    }
                    // A process that ends or denies access while it is read is skipped.
                    catch { }
                }
            }
            catch { }

            // With nothing matched, the list box keeps its last contents and the caller closes the
            // dialog.
            if (runningApps.Count == 0)
                return false;
            // The list is rebuilt only when the names change.
            if (!runningApps.SequenceEqual(conflictingAppsList.Items.Cast<string>()))
            {
                // SequenceEqual is order-sensitive, so the same names in a different process order
                // also cause a rebuild.
                conflictingAppsList.Items.Clear();
                foreach (string prod in runningApps)
                {
                    conflictingAppsList.Items.Add(prod);
                }
            }
            return true;
        }

        public void AutoCloseRemainingConflictingApps()
        {
            try
            {
                // For a tax year of "2024" the name is "qbpsevnt2024r". An exception from any kill
                // ends the loop, and the remaining processes are left running.
                Process[] processHostList = Process.GetProcessesByName("qbpsevnt" + currentTaxYear + "r");
                foreach (Process host in processHostList)
                    host.Kill();
            }
            catch { }
        }
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread each time DoWork reports, so the process scan and the list box
            // update happen there rather than on the worker thread.
            if (!HasConflictingAppsRunning())
            {
                ((BackgroundWorker)sender).CancelAsync();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        private void ConflictingApps_Activated(object sender, EventArgs e)
        {
            // One poll a dialog: activating it again leaves the running one.
            if (Worker != null)
                return;
            // Created here rather than in the constructor, so polling starts only after the form
            // is shown and active.
            Worker = new BackgroundWorker();
            Worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            Worker.ProgressChanged += new ProgressChangedEventHandler(this.worker_ProgressChanged);
            Worker.WorkerReportsProgress = true;
            Worker.WorkerSupportsCancellation = true;
            Worker.RunWorkerAsync();
        }

        #region Background Worker
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only a timer: it reports every 2 seconds and the actual check happens in
            // ProgressChanged, until the dialog closes and cancels it.
            while (!((BackgroundWorker)sender).CancellationPending)
            {
                ((BackgroundWorker)sender).ReportProgress(1);
                Thread.Sleep(2000);
            }
        }
        private void worker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // The loop in DoWork ends only on cancellation, which comes from
            // worker_ProgressChanged or from the cancel button.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion Background Worker

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The label text comes from the form's resources, using the FamLabel1 entry when
        /// Program.context.Fam is set. Activated is wired here, and that event starts the polling.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConflictingApps));
            this.conflictingAppsList = new ListBox();
            this.proSeriesLabel1 = new ProSeriesLabel();
            this.cancelButton = new PrimaryButton();
            this.SuspendLayout();
            // 
            // conflictingAppsList
            // 
            this.conflictingAppsList.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.conflictingAppsList.FormattingEnabled = true;
            this.conflictingAppsList.ItemHeight = 15;
            this.conflictingAppsList.Location = new Point(16, 115);
            this.conflictingAppsList.Name = "conflictingAppsList";
            this.conflictingAppsList.SelectionMode = SelectionMode.None;
            this.conflictingAppsList.Size = new Size(328, 154);
            this.conflictingAppsList.TabIndex = 1;
            // 
            // proSeriesLabel1
            // 
            this.proSeriesLabel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel1.Location = new Point(13, 15);
            this.proSeriesLabel1.Name = "proSeriesLabel1";
            this.proSeriesLabel1.Size = new Size(331, 95);
            this.proSeriesLabel1.TabIndex = 3;
            if (Program.context.Fam)
                this.proSeriesLabel1.Text = resources.GetString("FamLabel1.Text");
            else
                this.proSeriesLabel1.Text = resources.GetString("proSeriesLabel1.Text");
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(186)))));
            this.cancelButton.Cursor = Cursors.Hand;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(57)))), ((int)(((byte)(92)))));
            this.cancelButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(84)))), ((int)(((byte)(137)))));
            this.cancelButton.FlatStyle = FlatStyle.Flat;
            this.cancelButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.ForeColor = Color.White;
            this.cancelButton.Location = new Point(115, 278);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(130, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel Installation";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // ConflictingApps
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(356, 319);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.proSeriesLabel1);
            this.Controls.Add(this.conflictingAppsList);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConflictingApps";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Intuit Applications Running";
            this.Activated += new EventHandler(this.ConflictingApps_Activated);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
