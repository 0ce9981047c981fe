/*
 * Decides which selected products have no inventory (.inv) file and records them as unavailable.
 * CheckProducts picks the source. With no repository set, it looks in an Updates folder under the
 * current directory. Otherwise CheckInternet shows this form, runs the worker to download each
 * .inv file into the updates directory, pumps messages until the worker completes, and then looks
 * for the files there. A missing file with a non-empty ProductCollection lookup adds that value to
 * ProductList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Wizard.Controls;
using Wizard.UI;

namespace ProSeriesInstaller
{
    public class CheckingProductAvailability : Form
    {
        private string[] selectedProducts;
        private bool bFinished = false;
        /// <summary>
        /// Holds ProductCollection values, not selected names; ProductListPRD gets the matching
        /// selected names in the same order, but only on the download path.
        /// </summary>
        private List<string> productList = new List<string>();
        private List<string> productListPRD = new List<string>();
        public List<string> ProductList { get { return productList; } }
        public List<string> ProductListPRD { get { return productListPRD; } }
        ProductCollection pc = new ProductCollection();

        private System.ComponentModel.IContainer components = null;
        private ProgressBar progressBar1;
        private BackgroundWorker Worker;
        private ProSeriesLabel proSeriesLabel1;

        public CheckingProductAvailability(Form owner, string[] products)
        {
            InitializeComponent();
            this.selectedProducts = products;
            this.Owner = owner;
        }

        /// <summary>
        /// Returns true when at least one selected product is unavailable, and an empty or null
        /// repository chooses the local check. The lists are not cleared here, so entries
        /// accumulate.
        /// </summary>
        public bool CheckProducts()
        {
            if (Program.context.Repository == null || Program.context.Repository == "")
                CheckLocal();
            else
                CheckInternet();
            return productList.Count > 0;
        }

        /// <summary>
        /// True when a selected name containing "_form_" or "_organizer_" maps to a non-empty value
        /// not already in ProductList, or when any name from
        /// Utilities.GetListOfSelectedProducts(true) has either marker. An exception ends the scan
        /// and returns false.
        /// </summary>
        public Boolean HasAFed()
        {
            try
            {
                foreach (string name in selectedProducts)
                {
                    if (isFed(name))
                    {
                        string val = pc[name];
                        if (val != null && val != "" && !productList.Contains(val))
                            return true;
                    }
                }
                foreach (string s in Utilities.GetListOfSelectedProducts(true))
                    if (isFed(s))
                        return true;
            }
            catch { }
            return false;
        }

        private bool isFed(string product)
        {
            return product.Contains("_form_") || product.Contains("_organizer_");
        }

        private void CheckLocal()
        {
            string dir = Path.Combine(Directory.GetCurrentDirectory(), @"Updates\");
            try
            {
                // An exception ends the loop and keeps the entries added so far.
                foreach (string name in selectedProducts)
                {
                    string catName = Path.Combine(dir, name + ".inv");
                    if (!File.Exists(catName))
                    {
                        string val = pc[name];
                        if (val != null && val != "")
                            productList.Add(val);
                    }
                }
            }
            catch { }
        }
        private void CheckInternet()
        {
            this.CenterToParent();
            Show(Owner);
            progressBar1.Visible = false;
            Application.DoEvents();
            Worker.RunWorkerAsync();
            // The worker raises its ProgressChanged and RunWorkerCompleted events on this UI
            // thread, so without the DoEvents calls bFinished would never become true and this
            // loop would not end.
            while (!bFinished)
            {
                Application.DoEvents();
                Thread.Sleep(250);
            }
            try
            {
                // A failed download leaves no file here, because DoWork deletes the old one first,
                // so that product counts as unavailable.
                string dir = Program.context.UpdatesDir;
                foreach (string name in selectedProducts)
                {
                    string catName = Path.Combine(dir, name + ".inv");
                    if (!File.Exists(catName))
                    {
                        string val = pc[name];
                        if (val != null && val != "")
                        {
                            productList.Add(val);
                            productListPRD.Add(name);
                        }
                    }
                }

            }
            catch { }
            this.Close();
        }

        #region Background Worker
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Adds a trailing slash only when one is missing, so each .inv name appends as
                    // the last segment of the URI.
                    string repository = String.Format("{0}{1}", Program.context.Repository, Program.context.Repository.EndsWith("/") ? "" : "/");
                    Directory.CreateDirectory(Program.context.UpdatesDir);
                    for (int i = 0; i < selectedProducts.Length; i++)
                    {
                        string inv = selectedProducts[i] + ".inv";
                        string filename = Path.Combine(Program.context.UpdatesDir, inv);
                        // Deleting first stops an .inv file from an earlier run standing in for a
                        // download that fails now.
                        if (File.Exists(filename))
                            File.Delete(filename);
                        string uri = repository + inv;
                        try
                        {
                            client.DownloadFile(new Uri(uri), filename);
                        }
                        catch (WebException ex)
                        {
                            // A failed download is logged and the loop moves on; any other
                            // exception ends the whole loop at the outer catch.
                            Utilities.LogException(ex, "CheckProductAvailabilityDownload", new Tuple<string, string>("file", filename), new Tuple<string, string>("uri", uri));
                        }
                        // Percent done after this product: with 3 products, i = 0 gives 33.3,
                        // truncated to 33, and the last product gives 100.
                        Worker.ReportProgress((int)((double)(i + 1) / (selectedProducts.Length) * 100.0));
                    }
                    ((BackgroundWorker)sender).CancelAsync();
                }
            }
            catch (Exception ex)
            {
                Utilities.LogException(ex, "CheckProductAvailability");
            }

        }
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Visible = true;
            progressBar1.Value = e.ProgressPercentage;
            Application.DoEvents();
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.DoEvents();
            // DoWork catches its own exceptions, so this runs after a logged failure too and the
            // wait in CheckInternet ends.
            bFinished = true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            this.Worker = new BackgroundWorker();
            this.proSeriesLabel1 = new ProSeriesLabel();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.Location = new Point(13, 49);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(563, 10);
            this.progressBar1.TabIndex = 1;
            // 
            // Worker
            // 
            this.Worker.WorkerReportsProgress = true;
            this.Worker.WorkerSupportsCancellation = true;
            this.Worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
            this.Worker.ProgressChanged += new ProgressChangedEventHandler(this.Worker_ProgressChanged);
            this.Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
            // 
            // proSeriesLabel1
            // 
            this.proSeriesLabel1.AutoSize = true;
            this.proSeriesLabel1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.proSeriesLabel1.Location = new Point(13, 18);
            this.proSeriesLabel1.Name = "proSeriesLabel1";
            this.proSeriesLabel1.Size = new Size(475, 15);
            this.proSeriesLabel1.TabIndex = 2;
            this.proSeriesLabel1.Text = "One moment while the installer checks the availability of the products you have selected.";
            // 
            // CheckingProductAvailability
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(588, 71);
            this.ControlBox = false;
            this.Controls.Add(this.proSeriesLabel1);
            this.Controls.Add(this.progressBar1);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckingProductAvailability";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Checking Product Availability";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
