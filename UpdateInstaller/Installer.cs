using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using log4net;
using UpdateInstaller.Utilities;

namespace UpdateInstaller
{
    /// <summary>
    /// Installs the products of ProductList from Repository, a folder or an http(s) address ending
    /// in "/", which holds "product.inv" (one relative file path per line) and the product's files
    /// under "product/". Set the properties before calling StartInstalling.
    /// </summary>
    public class Installer
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(Installer));
        private BackgroundWorker worker;

        public bool Network { get; set; }
        public bool Admin { get; set; }
        public bool Debug { get; set; }
        public bool Basic { get; set; }
        public bool TaxDev { get; set; }
        public bool IsSilentInstall { get; set; }
        public bool IsWorkstationInstall { get; set; }
        public string InstallDir { get; set; }
        public string TaxYearShort { get; set; }
        public string TaxYearLong { get; set; }
        public string WorkStationInstallDir { get; set; }
        public string DataDepotDir { get; set; }
        public string ProductName { get; set; }
        public string Repository { get; set; }
        public string UpdatesDir { get; set; }
        public string[] ProductList { get; set; }
        public ProgressChangedEventHandler ProgressDelegate { get; set; }
        public RunWorkerCompletedEventHandler WorkerCompleteDelegate { get; set; }

        /// <summary>
        /// A file could not be replaced because it was in use.
        /// </summary>
        public bool RebootNeeded { get; private set; }

        /// <summary>
        /// A product was not in the repository and is left for the updater.
        /// </summary>
        public bool AdditionalProductsToInstall { get; private set; }

        /// <summary>
        /// Runs on a BackgroundWorker that reports through ProgressDelegate and
        /// WorkerCompleteDelegate; a silent install runs here and throws its failures.
        /// </summary>
        public void StartInstalling()
        {
            if (IsSilentInstall)
            {
                DoWork();
                return;
            }

            worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += (sender, e) => DoWork();
            if (ProgressDelegate != null)
                worker.ProgressChanged += ProgressDelegate;
            if (WorkerCompleteDelegate != null)
                worker.RunWorkerCompleted += WorkerCompleteDelegate;
            worker.RunWorkerAsync();
        }

        private void ReportProgress(int percent, string status)
        {
            if (worker != null && !IsSilentInstall)
                worker.ReportProgress(percent, status);
        }

        private void DoWork()
        {
            RebootNeeded = false;
            AdditionalProductsToInstall = false;
            Directory.CreateDirectory(UpdatesDir);
            Directory.CreateDirectory(InstallDir);

            var inventories = new Dictionary<string, string[]>();
            foreach (string product in ProductList)
            {
                ReportProgress(0, "Checking " + product);
                string inventory = Path.Combine(UpdatesDir, product + ".inv");
                if (!Fetch(product + ".inv", inventory, true))
                {
                    _Logger.Info(product + " is not in the repository");
                    AdditionalProductsToInstall = true;
                    continue;
                }
                inventories[product] = File.ReadAllLines(inventory).Select(line => line.Trim().Replace('\\', Path.DirectorySeparatorChar))
                    .Where(line => line.Length > 0).ToArray();
            }

            int total = inventories.Sum(inventory => inventory.Value.Length), done = 0;
            var installed = new List<string>();
            foreach (var inventory in inventories)
            {
                foreach (string file in inventory.Value)
                {
                    ReportProgress(total == 0 ? 100 : done * 100 / total, "Installing " + inventory.Key + ": " + file);
                    string pending = Path.Combine(UpdatesDir, inventory.Key, file);
                    Fetch(inventory.Key + "/" + file, pending, false);
                    string target = Path.Combine(InstallDir, file);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    try
                    {
                        File.Copy(pending, target, true);
                        File.Delete(pending);
                    }
                    catch (IOException ex)
                    {
                        // In use: the new file waits in UpdatesDir until the computer restarts.
                        _Logger.Warn(target + " is in use: " + ex.Message);
                        RebootNeeded = true;
                    }
                    installed.Add(target);
                    done++;
                }
            }

            if (Network && !IsWorkstationInstall)
                CopyToWorkstationRepository(inventories);

            var uninstall = new UninstallRegWriter("Patch");
            uninstall.SetStringValues("File", installed);
            uninstall.Save();
            ReportProgress(100, "Installed " + string.Join(", ", inventories.Keys));
        }

        /// <summary>
        /// Copies or downloads a repository file ("product/sub/file" or "product.inv") to path.
        /// False only for a missing file that may be missing.
        /// </summary>
        private bool Fetch(string relative, string path, bool mayBeMissing)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A folder repository may be named without a closing separator, as "Inst" is.
            string source = Path.Combine(Repository, relative.Replace('\\', '/'));
            if (Repository.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || Repository.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    using (var client = new WebClient())
                        client.DownloadFile(source, path);
                    return true;
                }
                catch (WebException ex) when (mayBeMissing && (ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                {
                    return false;
                }
                catch (WebException ex)
                {
                    throw new InstallerWebException("Unable to download " + source, ex);
                }
            }

            if (mayBeMissing && !File.Exists(source))
                return false;
            try
            {
                File.Copy(source, path, true);
                return true;
            }
            catch (Exception ex)
            {
                throw new InstallerException("Unable to copy " + source + ": " + ex.Message, ex);
            }
        }

        /// <summary>
        /// The workstation package installs from "Inst\" beside it, so a network install copies
        /// each installed product's inventory and files there.
        /// </summary>
        private void CopyToWorkstationRepository(Dictionary<string, string[]> inventories)
        {
            string inst = Path.Combine(WorkStationInstallDir, "Inst");
            foreach (var inventory in inventories)
            {
                ReportProgress(100, "Copying " + inventory.Key + " to " + inst);
                Directory.CreateDirectory(inst);
                File.Copy(Path.Combine(UpdatesDir, inventory.Key + ".inv"), Path.Combine(inst, inventory.Key + ".inv"), true);
                foreach (string file in inventory.Value)
                {
                    string target = Path.Combine(inst, inventory.Key, file);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(Path.Combine(InstallDir, file), target, true);
                }
            }
        }
    }
}
