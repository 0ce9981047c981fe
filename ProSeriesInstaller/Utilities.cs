using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENRIZA.Selrirex.Telemetry.Interfaces;
using log4net;
using QBCloser;
using UpdateInstaller;

namespace ProSeriesInstaller
{
    internal static class Utilities
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(Utilities));

        /// <summary>
        /// Reads Key=Value lines (Title, Target, ProductName, INI, ProductContext, TaxYear,
        /// Repository) into the context. Target gives TargetDir, which always ends with a
        /// backslash, and TaxYear (e.g. 2023) the other tax year forms.
        /// </summary>
        public static void ReadConfig(string configFile)
        {
            foreach (string line in File.ReadAllLines(configFile))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (pair.Length != 2)
                    continue;
                string value = pair[1].Trim();
                switch (pair[0].Trim().ToLowerInvariant())
                {
                    case "title": Program.context.Title = value; break;
                    case "productname": Program.context.ProductName = value; break;
                    case "ini": Program.context.INIFile = value; break;
                    case "productcontext": Program.context.ProductContext = value; break;
                    case "repository": Program.context.Repository = value; break;
                    case "target":
                        Program.context.OriginalTarget = value;
                        Program.context.TargetDir = value.EndsWith("\\") ? value : value + "\\";
                        break;
                    case "taxyear":
                        int year = Convert.ToInt32(value);
                        Program.context.TaxYearLong = year.ToString();
                        Program.context.TaxYearShort = (year % 100).ToString("00");
                        Program.context.TaxYearShortPrior = ((year - 1) % 100).ToString("00");
                        Program.context.TaxYearLongNext = (year + 1).ToString();
                        break;
                }
            }
            Program.context.ProductContext = Program.context.ProductContext ?? "";
            Program.context.UpdatesDir = Path.Combine(Program.context.TargetDir, "Updates");
            Program.context.NetworkTargetDir = Program.context.NetworkTargetDir ?? "";
            // A workstation installs from the wkstn folder that the network install made in the
            // shared folder.
            if (Program.context.WorkstationInstall)
                Program.context.NetworkTargetDir = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(configFile))) + "\\";
            // A workstation installs from the network package, so it is a network install.
            Program.context.NetworkInstall = Program.context.WorkstationInstall;
        }

        /// <summary>
        /// The install folder that this program recorded in the registry on install (ending with
        /// a backslash), or null before a first install.
        /// </summary>
        public static string GetProSeriesInstallPath()
        {
            return GetInstallPath(Program.context.TaxYearLong, Program.context.TaxYearShort);
        }

        public static string GetPriorYearProSeriesInstallPath()
        {
            int prior = Convert.ToInt32(Program.context.TaxYearLong) - 1;
            return GetInstallPath(prior.ToString(), (prior % 100).ToString("00"));
        }

        private static string GetInstallPath(string taxYearLong, string taxYearShort)
        {
            string path;
            if (Program.context.Fam)
            {
                path = RegistryHelper.Read64bitHiveKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\famw32" + taxYearShort + ".exe", "", null);
                path = path?.Substring(0, path.LastIndexOf('\\') + 1);
            }
            else
            {
                path = RegistryHelper.Read64bitHiveKey(@"SOFTWARE\Intuit\" + Program.context.ProductName + " " + taxYearLong + @"\Engine", "Path", null);
                if (path != null && path.EndsWith(@"32bit\"))
                    path = path.Substring(0, path.Length - @"32bit\".Length);
            }
            return string.IsNullOrEmpty(path) ? null : path;
        }

        /// <summary>
        /// True when last year's program INI records a network install.
        /// </summary>
        public static bool ShouldInstallNetwork()
        {
            try
            {
                return ProgramINI.GetLastYearValue("Networking", "DataDepot") != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// False, after telling the user, when the folder's drive is missing or full.
        /// </summary>
        public static bool CheckDrive(bool network, string folder, IntPtr handle)
        {
            string message = null;
            try
            {
                string root = Path.GetPathRoot(Path.GetFullPath(folder));
                var drive = new DriveInfo(root);
                if (!drive.IsReady)
                    message = "The drive " + root + " is not available.";
                else if (drive.AvailableFreeSpace < RequiredFreeSpace)
                    message = "The drive " + root + " does not have enough free space for the installation.";
            }
            catch (Exception ex)
            {
                message = "The " + (network ? "network " : "") + "folder " + folder + " cannot be used: " + ex.Message;
            }
            if (message == null)
                return true;
            MessageBox.Show(Control.FromHandle(handle), message, Program.context.StandardCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private const long RequiredFreeSpace = 1024L * 1024 * 1024;

        /// <summary>
        /// The folder the user picks, or the one given when the dialog is cancelled.
        /// </summary>
        public static string ShowFolderSelection(string folder)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = folder, ShowNewFolderButton = true })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : folder;
            }
        }

        /// <summary>
        /// The products of the existing install (the inventories in its Updates folder), or null
        /// when there is no install or no inventory.
        /// </summary>
        public static string[] GetListOfSelectedProducts(bool installed)
        {
            string path = installed ? GetProSeriesInstallPath() : null;
            if (path == null || !Directory.Exists(path + "Updates"))
                return null;
            string[] products = Directory.GetFiles(path + "Updates", "*.inv").Select(Path.GetFileNameWithoutExtension).ToArray();
            return products.Length == 0 ? null : products;
        }

        public static string GetPDFFolder()
        {
            return Path.Combine(Program.context.NetworkTargetDir, Program.context.TaxYearShort + "Data", "PDF");
        }

        public static void Log(string message)
        {
            _Logger.Info(message);
        }

        /// <summary>
        /// Logs the exception and reports it, with the extra key/values, as a telemetry event
        /// named after the context.
        /// </summary>
        public static void LogException(Exception ex, string context, params Tuple<string, string>[] values)
        {
            _Logger.Error(context, ex);
            try
            {
                ITelemetryPayload payload = WebTelemetryWrapper.Instance.CreatePayload(context, "diagnostics", "appinfo")
                    .WithKeyAndValue("ExceptionMessage", ex.Message)
                    .WithKeyAndValue("StackTrace", ex.StackTrace);
                foreach (var value in values)
                    payload = payload.WithKeyAndValue(value.Item1, value.Item2);
                payload.Dispatch();
            }
            catch (Exception telemetryError)
            {
                _Logger.Error("Unable to report " + context, telemetryError);
            }
        }

        public static uint CloseAllRunningVersionsofQuickBooks()
        {
            return new QBCloserUtil().CloseQBInBackground();
        }
    }
}
