/*
 * Runs the configuration phase of an installer after its files are in place. It sets up an
 * entitlement client, INI and registry entries, shortcuts, uninstall records, fonts, folders, a
 * workstation installer kit and a check of the target folder's integrity level. StartInstalling
 * either calls DoWork directly when IsSilentInstall is set, printing progress to the console, or
 * runs it on a BackgroundWorker that passes progress and completion to the caller's delegates.
 * Almost every step reads, and some write, the shared Program.context, whose Fam, NetworkInstall
 * and WorkstationInstall flags choose the branches. Paths and key names are written as templates
 * with bracketed placeholders such as [Target] and passed through ProgramINI.Translate, and what
 * is created is recorded through UninstallRegWriter instances for later removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows;
using UpdateInstaller;
using UpdateInstaller.Utilities;
using static UpdateInstaller.RegistryHelper;

namespace ProSeriesInstaller
{
    /// <summary>
    /// One instance drives one run. The worker field is only assigned by StartInstalling in
    /// non-silent mode, and ReportProgress depends on it then, so progress may only be reported
    /// after StartInstalling has begun the run.
    /// </summary>
    public class ApplicationSettingsController
    {
        #region Fields
        /// <summary>
        /// Its ApplyProgramSettings is called last in this class's ApplyProgramSettings, after all
        /// steps specific to Fam or to the main product have finished.
        /// </summary>
        private readonly CommonInstallerController _CommonController = new CommonInstallerController();
        /// <summary>
        /// Null until StartInstalling runs in non-silent mode, and replaced on each such call.
        /// </summary>
        private System.ComponentModel.BackgroundWorker worker;
        /// <summary>
        /// Shell CSIDL values for the all-users Start Menu and the all-users desktop, passed as
        /// nFolder to SHGetSpecialFolderPath.
        /// </summary>
        private const int CSIDL_COMMON_STARTMENU = 0x0016;
        private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;

        /// <summary>
        /// Writes the folder path into the caller's StringBuilder, which must hold at least
        /// MAX_PATH (260) characters. Passing false for fCreate means a missing folder is not
        /// created.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// Matches the dwFlags values of the Win32 CreateSymbolicLink: Directory is needed when the
        /// target is a folder, and AllowUnprivilegedCreate lets creation succeed without elevation
        /// where Windows allows it.
        /// </summary>
        [Flags]
        private enum SYMBOLIC_LINK_FLAG
        {
            File = 0,
            Directory = 1,
            AllowUnprivilegedCreate = 2
        }

        /// <summary>
        /// The native function returns a one-byte BOOLEAN rather than a four-byte BOOL, hence the
        /// I1 return marshaling. SetLastError lets Marshal.GetLastWin32Error report why a failing
        /// call failed.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CreateSymbolicLink(string lpSymlinkFileName, string lpTargetFileName, SYMBOLIC_LINK_FLAG dwFlags);

        /// <summary>
        /// File names looked up in the process's current directory and copied into the wkstn folder
        /// by CreateWorkstationInstaller. Names not found there are skipped without error.
        /// </summary>
        private string[] InstallerFiles = new string[]
        {
            "Setup.exe",
            "Install.exe",
            "Installer.ini",
            "InternalUser.ini",
            "InternalUser.reg",
            "Inventory.dll",
            "patchw64.dll",
            "UpdateInstaller.dll",
            "Wizard.Controls.dll",
            "Wizard.UI.dll",
            "winver.dll",
            "Checksum.dll",
            "CLSClientLibrary.dll",
            "log4net.dll",
            "Newtonsoft.Json.dll",
            "FENRIZA.Selrirex.RemoteConfiguration.dll",
            "FENRIZA.Selrirex.Telemetry.dll",
            "Interop.IWshRuntimeLibrary.dll",
            "QBCloser.dll",
            "LSCMetrics.xml"
        };
        #endregion

        #region Properties
        /// <summary>
        /// Attached to the worker's ProgressChanged only in non-silent mode, so it must be set
        /// before StartInstalling. BackgroundWorker raises the event through the starting thread's
        /// synchronization context, so a UI caller receives it on its UI thread.
        /// </summary>
        public System.ComponentModel.ProgressChangedEventHandler ProgressDelegate { get; set; }
        /// <summary>
        /// Attached before RunWorkerAsync. An exception thrown by DoWork reaches this handler
        /// through RunWorkerCompletedEventArgs.Error instead of being thrown to StartInstalling's
        /// caller.
        /// </summary>
        public System.ComponentModel.RunWorkerCompletedEventHandler WorkerCompleteDelegate { get; set; }
        /// <summary>
        /// When true, StartInstalling runs DoWork on the calling thread and ReportProgress writes
        /// to the console instead of using the worker.
        /// </summary>
        public bool IsSilentInstall { get; internal set; }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns an empty string if the shell call fails, since the buffer is then left
        /// untouched. Exceptions such as a missing entry point are swallowed the same way.
        /// </summary>
        private string GetStartMenuFolder()
        {
            StringBuilder sbStartMenu = new StringBuilder(260);
            try
            {
                SHGetSpecialFolderPath(IntPtr.Zero, sbStartMenu, CSIDL_COMMON_STARTMENU, false);
            }
            catch { }
            return sbStartMenu.ToString();
        }

        /// <summary>
        /// Same pattern as GetStartMenuFolder: an empty string comes back when the shell cannot
        /// supply the common desktop path.
        /// </summary>
        private string GetDesktopFolder()
        {
            StringBuilder sbDesktop = new StringBuilder(260);
            try
            {
                SHGetSpecialFolderPath(IntPtr.Zero, sbDesktop, CSIDL_COMMON_DESKTOPDIRECTORY, false);
            }
            catch { }
            return sbDesktop.ToString();
        }

        /// <summary>
        /// Worker for configuring Application
        /// </summary>
        public void StartInstalling()
        {
            // Set up background worker
            if (this.IsSilentInstall)
            {
                // If silent install, run synchronously
                this.DoWork();
            }
            else
            {
                // A fresh worker is built on every call, so handlers from an earlier run are not
                // attached twice.
                this.worker = new System.ComponentModel.BackgroundWorker();
                // Required: without it, the worker's ReportProgress call in this class's
                // ReportProgress would throw InvalidOperationException.
                this.worker.WorkerReportsProgress = true;
                this.worker.DoWork += new DoWorkEventHandler(worker_DoWork);
                if (this.ProgressDelegate != null)
                {
                    this.worker.ProgressChanged += this.ProgressDelegate;
                }
                if (this.WorkerCompleteDelegate != null)
                {
                    this.worker.RunWorkerCompleted += this.WorkerCompleteDelegate;
                }                
                // Returns at once. DoWork continues on a thread-pool thread, and the caller learns
                // of the end only through WorkerCompleteDelegate.
                this.worker.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Runs on the worker's thread-pool thread. Any exception DoWork throws is caught by
        /// BackgroundWorker and handed to the completion event.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DoWork();
        }

        /// <summary>
        /// In silent mode the number and message are joined with a colon, so (70, "Applying Program
        /// Settings") prints "70:Applying Program Settings".
        /// </summary>
        private void ReportProgress(int number, string message)
        {
            if (this.IsSilentInstall)
            {
                Console.WriteLine(number.ToString() + ":" + message);
            }
            else
            {
                // Only valid in non-silent mode, after StartInstalling has assigned worker and
                // enabled progress reporting.
                this.worker.ReportProgress(number, message);
            }
        }

        /// <summary>
        /// Steps run in a fixed order, and the later ones read the context values set by the
        /// earlier ones, such as DeskTopFolder. InstallEntitlementClient throws on a failing
        /// installer exit code and parts of ApplyProgramSettings are not wrapped in try blocks.
        /// Either one ends DoWork and skips every later step. The other steps log or swallow their
        /// own exceptions.
        /// </summary>
        private void DoWork()
        {
            if (!Program.context.Fam)
            {
                ReportProgress(40, "Installing EntitlementClient");
                this.InstallEntitlementClient();
                // Runs only in non-Fam mode, and the method itself also returns at once for Basic
                // installs.
                this.RegisterFAMExportExe();
            }

            this.ReportProgress(70, "Applying Program Settings");
            this.ApplyProgramSettings();

            if (!Program.context.Fam)
            {
                this.InstallFirewallRules();
            }

            // Only the server side of a network install builds the workstation kit. A workstation
            // install or a standalone install skips it.
            if (Program.context.NetworkInstall && !Program.context.WorkstationInstall)
            {
                this.ReportProgress(90, "Creating Workstation Installer");
                this.CreateWorkstationInstaller();
            }

            this.ReportProgress(85, "Applying Folder Settings");
            this.ApplyFolderSettings();

            // Ends with 99 and an empty message; reaching 100 is left to the caller's completion
            // handling.
            ReportProgress(99, "");
            Thread.Sleep(100);
        }

        /// <summary>
        /// Runs a bundled installer from the target's 32bit folder, hidden, and waits for it. The
        /// argument line names the product (chosen by the Basic flag), TaxYearLong and that 32bit
        /// folder, each quoted so paths with spaces survive. Its exit code is not inspected. A
        /// missing file is only logged, and any exception is logged and not rethrown.
        /// </summary>
        private void InstallFirewallRules()
        {
            try
            {
                string cefSharpInstallDirectory = Path.Combine(Program.context.TargetDir, @"32bit");
                string authInstallerPath = Path.Combine(cefSharpInstallDirectory, @"IntuitAuthorizationInstaller.exe");

                if (File.Exists(authInstallerPath))
                {
                    string productName = Program.context.Basic ? "ProSeries Tax Basic" : "ProSeries Tax Professional";

                    string commandLineArgs = " install" +
                        " --appDisplayName \"" + productName + "\"" +
                        " --majorVersionIdentifier \"" + Program.context.TaxYearLong + "\"" +
                        " --cefSharpInstallDirectory \"" + cefSharpInstallDirectory + "\" ";

                    ProcessStartInfo info = new ProcessStartInfo(authInstallerPath, commandLineArgs)
                    {
                        WindowStyle = ProcessWindowStyle.Hidden,
                    };
                    Process proc = Process.Start(info);
                    proc.WaitForExit();
                }
                else
                {
                    Utilities.Log("File does not exist: " + authInstallerPath);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogException(ex, nameof(InstallFirewallRules));
            }
        }

        /// <summary>
        /// TargetDir is joined by plain concatenation, so it must already end in a backslash:
        /// "C:\App\" yields "C:\App\msiupdates\EntlClnt.msi". The package is installed silently
        /// through msiexec /qn, and nothing happens if the file is absent.
        /// </summary>
        private void InstallEntitlementClient()
        {
            string entlClient = Program.context.TargetDir + @"msiupdates\" + @"EntlClnt.msi";

            if (File.Exists(entlClient))
            {
                ProcessStartInfo info = new ProcessStartInfo(@"msiexec.exe", @"/i " + "\"" + entlClient + "\"" + " /qn")
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                };
                Process msiexec = Process.Start(info);
                msiexec.WaitForExit();
                // 3010 is the Windows Installer code for success that needs a restart. It only
                // sets Program.context.Reboot, and any other non-zero code aborts the run through
                // InstallerException.
                if (msiexec.ExitCode == 3010)
                {
                    Program.context.Reboot = true;
                }
                else if (msiexec.ExitCode != 0)
                {
                    throw new InstallerException("Error code returned was: " + msiexec.ExitCode.ToString());
                }
            }
        }

        /// <summary>
        /// Registers the 32bit FAMExport.exe with /regserver, hidden and with the 32bit folder as
        /// its working directory. Skipped for Basic. The InstallerException raised on a non-zero
        /// exit code is caught by this method's own handler and only logged, so it never reaches
        /// DoWork.
        /// </summary>
        private void RegisterFAMExportExe()
        {
            try
            {
                if (Program.context.Basic)
                {
                    return;
                }

                string famExportPath = Path.Combine(Program.context.TargetDir, @"32bit\FAMExport.exe");
                if (File.Exists(famExportPath))
                {
                    string arguments = "/regserver";
                    ProcessStartInfo info = new ProcessStartInfo(famExportPath, arguments)
                    {
                        WindowStyle = ProcessWindowStyle.Hidden,
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        WorkingDirectory = Path.Combine(Program.context.TargetDir, @"32bit"),
                    };
                    Process proc = Process.Start(info);
                    proc.WaitForExit();
                    if (proc.ExitCode != 0)
                    {
                        throw new InstallerException("Failed to register FAMExport.exe. Error code returned was: " + proc.ExitCode.ToString());
                    }
                }
                else
                {
                    Utilities.Log("File does not exist: " + famExportPath);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogException(ex, nameof(RegisterFAMExportExe));
            }
        }

        /// <summary>
        /// Builds shell folder paths, writes the INI files, telemetry config, shortcuts, eval
        /// marker and uninstall records, then fonts, folders and the common settings. Each registry
        /// or uninstall block sits in its own try with an empty catch, so one failing block does
        /// not stop the next. Font installation and folder creation are outside those blocks.
        /// </summary>
        private void ApplyProgramSettings()
        {
            string startMenu = this.GetStartMenuFolder();
            // Ensures a trailing backslash so later appends such as "Programs\..." form a child
            // path. An empty result from GetStartMenuFolder becomes just "\".
            if (!startMenu.EndsWith(@"\")) { startMenu = startMenu + @"\"; }
            string desktop = GetDesktopFolder();
            if (!desktop.EndsWith(@"\")) { desktop = desktop + @"\"; }
            // Stored on the shared context with its trailing backslash for use outside this
            // method.
            Program.context.DeskTopFolder = desktop;

            ProgramINI ini = new ProgramINI();
            // The INI content depends on the mode: WriteFam for Fam installs, Write otherwise. The
            // uninstall INI is written in both cases.
            if (Program.context.Fam) { ini.WriteFam(); }
            else { ini.Write(); }
            ini.WriteUninstallINI();

            this.UpdateTelemetryConfig();

            if (Program.context.Fam)
            {
                ini.WriteFam();

                // Update FAM for Network support.
                if (Program.context.NetworkInstall)
                {
                    // Passes the translated path of the LAN settings file in Depr_sys, whose
                    // extension is built from TaxYearMini.
                    SetFAMToNetworkMode(ini.Translate(@"[Target]Depr_sys\strlan.x[TaxYearMini]0"));
                }

                // Remove FAM indexes.
                RemoveFAMIndexes();
            }

            // Shortcuts need the trailing-backslash folder paths computed above. The Fam variant
            // may also swap TargetDir for a moment while it runs.
            if (!Program.context.Fam)
            {
                // ProSeries shortcuts
                CreateProSeriesShortcuts(desktop, ini, startMenu);
            }
            else
            {
                // FAM shortcuts
                CreateFAMShortcuts(startMenu, ini, desktop);
            }

            try
            {
              // Eval installs get a default value of "1" under a key named year-first, written to
              // both the 64-bit and 32-bit registry views. Replace strips " Edition" anywhere in
              // the key, so a product name "X Edition" leaves just "X".
              if (Program.context.Eval)
              {
                string hive = ini.Translate(@"SOFTWARE\Intuit\[TaxYearLong] [ProductName]\Eval_[TaxYearLong]").Replace(" Edition","");
                string subkey = "";
                string value = "1";
                RegistryHelper.Write64bitHiveKeys(hive, subkey, value, Microsoft.Win32.RegistryValueKind.String);
                RegistryHelper.Write32bitHiveKeys(hive, subkey, value, Microsoft.Win32.RegistryValueKind.String);
              }
            }
            catch { }

            try
            {
                // Records extra files, and for non-Fam also extra directories, for deletion at
                // uninstall. The directory list uses a writer of its own.
                UninstallRegWriter uninstallRegWriter = new UninstallRegWriter("Application");
                if (Program.context.Fam)
                {
                    RegisterAdditionalFilesForFAMUninstall(uninstallRegWriter, ini);
                }
                else
                {
                    RegisterAdditionalFilesForProSeriesUninstall(uninstallRegWriter, ini);
                    RegisterAdditionalDirectoriesForProSeriesUninstall(ini);
                }
            }
            catch { }

            // Writes the App Paths and Add/Remove Programs entries. A failure here is swallowed so
            // uninstall bookkeeping below still runs.
            try
            {
                if (Program.context.Fam)
                {
                    RegisterWindowsRegistryForFAMUninstall(ini);
                }
                else
                {
                    RegisterWindowsRegistryForProSeriesUninstall(ini);
                }
            }
            catch { }

            try
            {
                // A separate writer from the one above. The registry keys are recorded under "Reg"
                // and saved explicitly before the block ends.
                UninstallRegWriter uninstallRegWriter = new UninstallRegWriter("Application");
                if (Program.context.Fam)
                {
                    RegisterRegistryKeysForFAMUninstall(uninstallRegWriter, ini);
                }
                else
                {
                    RegisterRegistryKeysForProSeriesUninstall(uninstallRegWriter, ini);
                }
                uninstallRegWriter.Save();
            }
            catch { }

            // Fonts are installed from the target's fonts folder. An exception here is not caught
            // in this method and ends DoWork.
            Fonts fonts = new Fonts(ini.Translate("[Target]fonts"));
            fonts.InstallFonts();

            CreateFolders();

            // common activities
            _CommonController.ApplyProgramSettings(Program.context);
        }

        /// <summary>
        /// The Engine key gets Path (the 32bit folder with a trailing backslash) and Context in
        /// both registry views. App Paths and Uninstall are written only to the 64-bit view.
        /// Exceptions from the first block are swallowed, but later ones propagate to
        /// ApplyProgramSettings, which ignores them.
        /// </summary>
        private static void RegisterWindowsRegistryForProSeriesUninstall(ProgramINI ini)
        {
            try
            {
                string hive = ini.Translate("SOFTWARE\\Intuit\\[ProductName] [TaxYearLong]\\Engine");
                var productPathSubKey = new SubKeyEntry("Path", ini.Translate(@"[Target]32bit") + "\\");
                var productContextSubKey = new SubKeyEntry("Context", Program.context.ProductContext);
                RegistryHelper.Write64bitHiveKeys(hive, productPathSubKey, productContextSubKey);
                RegistryHelper.Write32bitHiveKeys(hive, productPathSubKey, productContextSubKey);
            }
            catch { }

            // Write out the path of the exe for right click context menu "Open with..."
            // The part after "App Paths\\" must match the exe name exactly
            string appPathsHive = ini.Translate("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\ProTax[TaxYearShort].exe");
            // An empty value name writes the key's default value. Windows reads an App Paths key's
            // default value as the executable's full path.
            var appPathsSubkey = "";
            var appPathsValue = ini.Translate("[Target]32bit\\ProTax[TaxYearShort].exe");
            RegistryHelper.Write64bitHiveKeys(appPathsHive, appPathsSubkey, appPathsValue, Microsoft.Win32.RegistryValueKind.String);

            string uninstallHive = ini.Translate("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\[ProductName] [TaxYearLong]");
            var displayName = new SubKeyEntry("DisplayName", ini.Translate("[ProductName] [TaxYearLong]"));
            var displayIcon = new SubKeyEntry("DisplayIcon", ini.Translate(@"[Target]32bit\ProTax[TaxYearShort].exe"));
            // The uninstaller gets the uninstall log path as a quoted argument, so a target path
            // containing spaces stays one argument.
            var uninstallString = new SubKeyEntry("UninstallString", ini.Translate(@"[Target]TaxUnst.exe ""[Target]Uninstall.log"""));
            var publisher = new SubKeyEntry("Publisher", "Intuit Inc.");
            RegistryHelper.Write64bitHiveKeys(uninstallHive, displayName, displayIcon, uninstallString, publisher);
        }

        /// <summary>
        /// Nothing is written for workstation installs. Otherwise it matches the non-Fam method,
        /// but the entries point at famw32 with the short tax year, and the uninstall command adds
        /// -NoGui.
        /// </summary>
        private static void RegisterWindowsRegistryForFAMUninstall(ProgramINI ini)
        {
            if (!Program.context.WorkstationInstall)
            {
                // Write out the path of the exe for right click context menu "Open with..."
                // The part after "App Paths\\" must match the exe name exactly
                string appPathsHive = ini.Translate("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\famw32[TaxYearShort].exe");
                var appPathsSubkey = "";
                var appPathsValue = ini.Translate("[Target]famw32[TaxYearShort].exe");
                RegistryHelper.Write64bitHiveKeys(appPathsHive, appPathsSubkey, appPathsValue, Microsoft.Win32.RegistryValueKind.String);

                string uninstallHive = ini.Translate("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\[ProductName] [TaxYearLong]");
                var displayName = new SubKeyEntry("DisplayName", ini.Translate("[ProductName] [TaxYearLong]"));
                var displayIcon = new SubKeyEntry("DisplayIcon", ini.Translate(@"[Target]famw32[TaxYearShort].exe"));
                var uninstallString = new SubKeyEntry("UninstallString", ini.Translate(@"[Target]TaxUnst.exe ""[Target]Uninstall.log"" -NoGui"));
                var publisher = new SubKeyEntry("Publisher", "Intuit Inc.");
                RegistryHelper.Write64bitHiveKeys(uninstallHive, displayName, displayIcon, uninstallString, publisher);
            }
        }

        /// <summary>
        /// Each entry is prefixed with a kind tag: KeyWSub for whole keys, and Value for the single
        /// Context value under Engine. All are stored as the "Reg" list for the uninstaller.
        /// </summary>
        private static void RegisterRegistryKeysForProSeriesUninstall(UpdateInstaller.Utilities.UninstallRegWriter regWriter, ProgramINI ini)
        {
            List<string> regWriterKeys = new List<string>
            {
                ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Intuit\\[ProductName] [TaxYearLong]"),
                ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Intuit\\[ProductName] [TaxYearLong]\\Engine"),
                ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\ProTax[TaxYearShort].exe"),
                ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\[ProductName] [TaxYearLong]"),
                ini.Translate("Value" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Intuit\\[ProductName] [TaxYearLong]\\Engine\\Context")
            };

            regWriter.SetStringValues("Reg", regWriterKeys);
        }

        /// <summary>
        /// Nothing is recorded for workstation installs. The first key uses the year-first name
        /// with " Edition" removed, matching the key that ApplyProgramSettings writes for Eval
        /// installs.
        /// </summary>
        private static void RegisterRegistryKeysForFAMUninstall(UpdateInstaller.Utilities.UninstallRegWriter regWriter, ProgramINI ini)
        {
            if (!Program.context.WorkstationInstall)
            {
                List<string> regWriterKeys = new List<string>
                {
                    ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Intuit\\[TaxYearLong] [ProductName]").Replace(" Edition",""),
                    ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\famw32[TaxYearShort].exe"),
                    ini.Translate("KeyWSub" + "\\" + "HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\[ProductName] [TaxYearLong]")
                };
                regWriter.SetStringValues("Reg", regWriterKeys);
            }
        }

        /// <summary>
        /// Entries may contain wildcards such as "*.hefs". Most are relative to [Target], while
        /// users.net lives under [NetTarget]. This method saves the writer it is given, and
        /// ApplyProgramSettings later creates new writers for the registry lists.
        /// </summary>
        private static void RegisterAdditionalFilesForProSeriesUninstall(UpdateInstaller.Utilities.UninstallRegWriter regWriter, ProgramINI ini)
        {
            // Setting additional non-ProSeries files and directories to be deleted during uninstall
            IEnumerable<string> fileValues = new List<string>
            {
                // Delete info stored on shared repository during first time setup
                ini.Translate("[Target]inventory.dat"),
                ini.Translate("[Target]group.ver"),
                ini.Translate("[Target]proseriestelemetryinfo.json"),
                ini.Translate("[Target]backgroundupdater.ini"),
                // Delete *.hefs, *.dggn, cache.fdfi, RNCACHE created automatically in the forms directory
                ini.Translate("[Target]forms\\*.hefs"),
                ini.Translate("[Target]forms\\*.dggn"),
                ini.Translate("[Target]forms\\cache.fdfi"),
                ini.Translate("[Target]forms\\RNCACHE"),
                // Empty the Qry folder
                ini.Translate("[Target]Qry\\qry.ini"),
                ini.Translate("[Target]Qry\\ResetQRY.bat"),
                ini.Translate("[Target]Qry\\*.qry.bak"),
                ini.Translate("[Target]Qry\\QRY.DB"),
                // Delete *.inv and *.ver files created in Updates
                ini.Translate("[Target]Updates\\*.inv"),
                ini.Translate("[Target]Updates\\*.ver"),
                ini.Translate("[Target]Updates\\*.rtp"),
                ini.Translate("[Target]Updates\\*.htm"),
                // Delete Users.net in Shared
                ini.Translate("[NetTarget]Common\\users.net"),
                //Delete additional files created in 32bit directory
                ini.Translate("[Target]32bit\\pdfdrvr\\install.log"),
                ini.Translate("[Target]32bit\\*.rss"),
                ini.Translate("[Target]32bit\\*.ini.bak"),
                ini.Translate("[Target]32bit\\*.col"),
                ini.Translate("[Target]32bit\\Categories.ini"),
                ini.Translate("[Target]32bit\\Categories.json"),
                ini.Translate("[Target]32bit\\debug.log"),
                ini.Translate("[Target]32bit\\EvalTracking.xd"),
                ini.Translate("[Target]32bit\\PrdVersion.ini"),
                ini.Translate("[Target]32bit\\ProTSKSCH*.ini"),
                ini.Translate("[Target]32bit\\ProSeriesUpdate.inf"),
                ini.Translate("[Target]appdata\\licenselog.txt"),
                ini.Translate("[Target]appdata\\updateLog.txt"),
                ini.Translate("[Target]appdata\\PSLOG.DB")
            };

            regWriter.SetStringValues("File", fileValues);
            regWriter.Save();
        }

        /// <summary>
        /// Uses its own writer, so the "Directory" list is saved independently of the file list
        /// recorded just before it.
        /// </summary>
        private static void RegisterAdditionalDirectoriesForProSeriesUninstall(ProgramINI ini)
        {
            UninstallRegWriter uninstallRegWriter = new UninstallRegWriter("Application");
            IEnumerable<string> directoryValues = new List<string>
            {
                ini.Translate("[Target]bgupdate"),
                ini.Translate("[Target]32bit\\sentry-db"),
                ini.Translate("[Target]32bit\\logs"),
                ini.Translate("[Target]32bit\\performancelogfiles")
            };

            uninstallRegWriter.SetStringValues("Directory", directoryValues);
            uninstallRegWriter.Save();
        }

        /// <summary>
        /// Only non-workstation installs record files. The list covers Depr_sys indexes and sample
        /// returns whose extensions are built from TaxYearMini, alongside the same Updates patterns
        /// the non-Fam list uses.
        /// </summary>
        private static void RegisterAdditionalFilesForFAMUninstall(UpdateInstaller.Utilities.UninstallRegWriter regWriter, ProgramINI ini)
        {
            if (!Program.context.WorkstationInstall)
            {
                // Setting additional non-FAM files and directories to be deleted during uninstall
                IEnumerable<string> fileValues = new List<string>
                {
                    // Delete info stored on shared repository during first time setup
                    ini.Translate("[Target]inventory.dat"),
                    ini.Translate("[Target]group.ver"),
                    // Delete *.gid, *.ini files created automatically in root directory along with depr_sys files
                    ini.Translate("[Target]*.gid"),
                    ini.Translate("[Target]famsys*.ini"),
                    ini.Translate("[Target]Depr_sys\\*.dix"),
                    ini.Translate("[Target]Depr_sys\\*.x[TaxYearMini]1"),
                    // Delete error logs
                    ini.Translate("[Target]Errorlog\\*.fxr"),
                    // Delete *.inv and *.ver files created in Updates
                    ini.Translate("[Target]Updates\\*.inv"),
                    ini.Translate("[Target]Updates\\*.ver"),
                    ini.Translate("[Target]Updates\\*.rtp"),
                    ini.Translate("[Target]Updates\\*.htm"),
                    // Delete example tax returns
                    ini.Translate("[Target]Samples\\{106500_\\*.f[TaxYearMini]1"),
                    ini.Translate("[Target]Samples\\{112000_\\*.f[TaxYearMini]1"),
                    ini.Translate("[Target]Samples\\{1120500_\\*.f[TaxYearMini]1")
                };

                regWriter.SetStringValues("File", fileValues);
                regWriter.Save();
            }
        }

        /// <summary>
        /// For network installs with a symbolic Fam folder, TargetDir is temporarily pointed at
        /// that link so every [Target] in these shortcuts resolves through it. For example, a
        /// target "D:\Data\" with link "\\srv\RepAccess" gives shortcuts to
        /// "\\srv\RepAccess\famw32...exe". The finally block restores it only when a swap happened,
        /// since previousPath stays null otherwise.
        /// </summary>
        private void CreateFAMShortcuts(string startMenu, ProgramINI ini, string desktop)
        {
            string previousPath = null;
            try
            {
                //RepAccess folder is symbolic path to the FAM folder
                if (Program.context.NetworkInstall)
                {
                    string symbolicPath = ini.GetSymbolicFAMFolder();
                    if (!string.IsNullOrEmpty(symbolicPath))
                    {
                        previousPath = Program.context.TargetDir;
                        Program.context.TargetDir = symbolicPath + @"\";
                    }
                }

                // Shortcuts go into a subfolder named by [Title] under the common Programs folder.
                // CreateShortcut creates the folder if it is missing.
                startMenu += ini.Translate(@"Programs\[Title]");
                CreateShortcut(startMenu, ini.Translate(@"[Title]"), ini.Translate(@"[Target]famw32[TaxYearShort].exe"), "", true);
                CreateShortcut(desktop, ini.Translate(@"[Title]"), ini.Translate(@"[Target]famw32[TaxYearShort].exe"), "", true);
                if (!Program.context.WorkstationInstall)
                {
                    // Help, readme and uninstall shortcuts are created only on the server or
                    // standalone install. Workstations get just the two launch shortcuts.
                    CreateShortcut(startMenu, "Uninstall", ini.Translate(@"[Target]TaxUnst.exe "), "\"" + ini.Translate(@"[Target]Uninstall.log") + "\" -NoGui", true);
                    CreateShortcut(startMenu, ini.Translate(@"Fixed Asset Manager [TaxYearLong] Help"), ini.Translate(@"[Target]famw[TaxYearShort].chm "), "", true);
                    CreateShortcut(startMenu, ini.Translate(@"Fixed Asset Manager [TaxYearLong] ReadMe"), ini.Translate(@"[Target]readme.chm "), "", true);
                }
            }
            finally
            {
                if (!string.IsNullOrEmpty(previousPath))
                {
                    Program.context.TargetDir = previousPath;
                }
            }
        }

        /// <summary>
        /// Places a launcher shortcut on the common desktop and a Start Menu group named by product
        /// and year with launch, update, uninstall and tool entries. The connected-customer tool is
        /// left out on workstations.
        /// </summary>
        private void CreateProSeriesShortcuts(string desktop, ProgramINI ini, string startMenu)
        {
            // Current User Desktop
            CreateShortcut(desktop, ini.Translate(@"[Title]"), ini.Translate(@"[Target]32bit\ProSeriesLauncher.exe"), "", true);
            // Current User Programs
            startMenu += ini.Translate(@"Programs\[ProductName] [TaxYearLong]");
            CreateShortcut(startMenu, ini.Translate(@"[Title]"), ini.Translate(@"[Target]32bit\ProSeriesLauncher.exe"), "", true);
            CreateShortcut(startMenu, @"ProSeries Update", ini.Translate(@"[Target]32bit\ProSeriesUpdateStub.exe"), "", true);
            CreateShortcut(startMenu, "Uninstall", ini.Translate(@"[Target]TaxUnst.exe "), "\"" + ini.Translate(@"[Target]Uninstall.log") + "\"", true);
            if (!Program.context.WorkstationInstall)
            {
                CreateShortcut(startMenu, "Tools - Connected Customer", ini.Translate(@"[Target]32bit\ProTax[TaxYearShort].exe"), "connectedcustomer", true);
            }
            // The target is a web address rather than a file. The WSH shortcut object accepts it
            // as the target path.
            CreateShortcut(startMenu, "Tools - Remote Assist", "http://www.taxsoftware.example/remote.aspx", "", true);

            // Repair Updates
            if (Convert.ToInt32(Program.context.TaxYearLong) > 2018)
            {
                // Convert.ToInt32 throws FormatException if TaxYearLong is not numeric, and that
                // exception leaves through ApplyProgramSettings. Only years after 2018 get the
                // repair shortcut.
                CreateShortcut(startMenu, "Tools - Repair Updates", ini.Translate(@"[Target]32bit\ProSeriesUpdateStub.exe"), " -RefreshUpdates ", true);
            }
        }

        /// <summary>
        /// Only when CheckInternalUser is true, rewrites one logging endpoint address inside the
        /// 32bit config file by plain text replacement. A missing file is logged, and any error is
        /// ignored.
        /// </summary>
        private void UpdateTelemetryConfig()
        {
            try
            {
                Utilities.Log("Updating telemetry config");
                if (ProgramUtility.CheckInternalUser())
                {
                    string filePath = Program.context.TargetDir + "32bit\\CLSLibraryConfig.xml";
                    if (File.Exists(filePath))
                    {
                        string text = File.ReadAllText(filePath);
                        text = text.Replace("https://logging.example/Supportability/MilestoneLoggerServlet", "https://logging-e2e.example/cloud-logging-service/MilestoneLoggerServlet");
                        File.WriteAllText(filePath, text);
                    }
                    else
                    {
                        Utilities.Log("Unable to find " + filePath);
                    }
                }
            }
            catch {}
        }

        private void SetFAMToNetworkMode(String strLanFile)
        {

            // Network mode is set only on the server side. Workstations share the server's file.
            if (Program.context.WorkstationInstall)
            {
                return;
            }

            // The check is case-insensitive, so "StrLan.xy0" qualifies. Any failure in the rename
            // is swallowed.
            if (strLanFile.ToLower().Contains("strlan"))
            {
                try
                {
                    // Only the file name is lowered before the replace, so
                    // "D:\FAM\Depr_sys\StrLan.xy0" becomes "D:\FAM\Depr_sys\strnet.xy0", and the
                    // move lands in the same folder on a case-sensitive file system too.
                    int nameStart = strLanFile.LastIndexOfAny(new[] { '\\', '/' }) + 1;
                    string strNetFile = strLanFile.Substring(0, nameStart) + strLanFile.Substring(nameStart).ToLower().Replace("strlan", "strnet");
                    // File.Move throws when the destination exists, so an older strnet file is
                    // removed first. The move then overwrites it in effect.
                    if (File.Exists(strNetFile))
                    {
                        File.Delete(strNetFile);
                    }
                    File.Move(strLanFile, strNetFile);
                }
                catch { }
            }

        }

        /// <summary>
        /// Deletes every Depr_sys file matching the translated index pattern. A missing folder
        /// makes GetFiles throw, and that is swallowed like every other error here.
        /// </summary>
        private void RemoveFAMIndexes()
        {
            try
            {
                ProgramINI ini = new ProgramINI();
                string deprSysDir = ini.Translate(@"[Target]Depr_sys\");
                string deprSysPattern = ini.Translate(@"*.x[TaxYearMini]1");

                string[] files = Directory.GetFiles(deprSysDir, deprSysPattern);
                foreach (string file in files)
                {
                    // File.Delete fails on read-only files, so the attributes are reset first.
                    File.SetAttributes(file, FileAttributes.Normal); //Remove any Readonly, hidden, system bits. 
                    File.Delete(file);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Any existing .lnk of the same name is replaced. The shortcut is built through the WSH
        /// COM object and, when logForUninstall is set, its path is saved under "Shell" with a new
        /// writer per shortcut. Every failure is swallowed, so one bad shortcut does not stop the
        /// rest.
        /// </summary>
        private void CreateShortcut(string folder, string linkName, string commandLine, string arguments, bool logForUninstall)
        {
            try
            {
                // linkName is appended directly, so the folder needs a trailing backslash:
                // "C:\Menu" plus "App" gives "C:\Menu\App.lnk".
                if (!folder.EndsWith(@"\")) { folder = folder + @"\"; }

                string path = folder + linkName + ".lnk";

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(path);
                shortcut.TargetPath = commandLine;
                if (arguments != "")
                {
                    shortcut.Arguments = arguments;
                }
                else
                {
                    shortcut.Arguments = "";
                }
                shortcut.Save();
                if (logForUninstall)
                {
                    UninstallRegWriter uninstallRegWriter = new UninstallRegWriter("Application");
                    uninstallRegWriter.SetStringValues("Shell", new List<string> { path });
                    uninstallRegWriter.Save();
                }
            }
            catch { }
        }

        /// <summary>
        /// Workstations get no data folders. Fam creates four folders under TargetDir, while
        /// non-Fam creates a folder named TaxYearShort followed by "Data" under NetworkTargetDir,
        /// plus HomeBase. CreateDirectory does nothing for folders that already exist.
        /// </summary>
        private void CreateFolders()
        {
            try
            {
                if (!Program.context.WorkstationInstall)
                {
                    if (Program.context.Fam)
                    {
                        Directory.CreateDirectory(Path.Combine(Program.context.TargetDir, "CLIENTS"));
                        Directory.CreateDirectory(Path.Combine(Program.context.TargetDir, "ERRORLOG"));
                        Directory.CreateDirectory(Path.Combine(Program.context.TargetDir, "EXPORT"));
                        Directory.CreateDirectory(Path.Combine(Program.context.TargetDir, "REPORTS"));
                    }
                    else
                    {
                        Directory.CreateDirectory(Path.Combine(Program.context.NetworkTargetDir, Program.context.TaxYearShort + @"Data"));
                        Directory.CreateDirectory(Path.Combine(Program.context.TargetDir, "HomeBase"));
                    }
                }

                // Next section of code takes care of PDF file folder creation
                string pdfDocPath = Utilities.GetPDFFolder();
                if (!Program.context.Fam)
                {
                    // Non-Fam installs record the PDF folder in GlobalOptions even on
                    // workstations. The folder itself is created only off workstations.
                    ProgramINI.WriteValue("GlobalOptions", @"PDFFileDirectory", pdfDocPath);

                    if (!Program.context.WorkstationInstall)
                    {
                        Directory.CreateDirectory(pdfDocPath);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Repeats DoWork's guard so it is a no-op unless this is the server side of a network
        /// install. The kit goes to a wkstn folder, under TargetDir for Fam or NetworkTargetDir
        /// otherwise, and holds a Config.dat, the NET settings folder and the listed installer
        /// files. Errors only reach the console.
        /// </summary>
        private void CreateWorkstationInstaller()
        {
            if (!Program.context.NetworkInstall || Program.context.WorkstationInstall)
            {
                return;
            }

            try
            {
                string wkstnPath = Path.Combine(Program.context.NetworkTargetDir, "wkstn");
                if (Program.context.Fam)
                {
                    wkstnPath = Path.Combine(Program.context.TargetDir, "wkstn");
                }

                if (!Directory.Exists(wkstnPath))
                {
                    Directory.CreateDirectory(wkstnPath);
                }

                if (Program.context.Fam)
                {
                    if (!Program.context.WorkstationInstall)
                    {
                        // StreamWriter opened on a path overwrites any earlier Config.dat, just as
                        // File.Create does in the other branch.
                        using (StreamWriter sw = new StreamWriter(Path.Combine(wkstnPath, "Config.dat")))
                        {
                            sw.WriteLine(@"Title=Fixed Asset Manager Workstation " + Program.context.TaxYearLong);
                            sw.WriteLine("Target=" + Program.context.TargetDir);
                            sw.WriteLine(@"ProductName=ProSeries/Fixed Asset Manager");
                            sw.WriteLine("INI=FamW" + Program.context.TaxYearShort + ".ini");
                            sw.WriteLine("ProductContext=" + Program.context.ProductContext);
                            sw.WriteLine("TaxYear=" + Program.context.TaxYearLong);
                            sw.WriteLine(@"Repository=Inst");
                        }
                    }
                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(File.Create(Path.Combine(wkstnPath, "Config.dat"))))
                    {
                        sw.WriteLine(@"Title=ProSeries Workstation " + Program.context.TaxYearLong + (Program.context.Debug ? @" Debug" : ""));
                        // The workstation target is a fixed local folder built from TaxYearShort,
                        // not the server's own TargetDir.
                        sw.WriteLine(@"Target=C:\ProWin" + Program.context.TaxYearShort);
                        sw.WriteLine(@"ProductName=ProSeries");
                        sw.WriteLine("INI=ProWin" + Program.context.TaxYearShort + ".ini");
                        sw.WriteLine("ProductContext=" + Program.context.ProductContext);
                        sw.WriteLine("TaxYear=" + Program.context.TaxYearLong);
                        sw.WriteLine(@"Repository=Inst");
                    }
                }

                // Relative to the process's current directory, so the copy depends on where the
                // installer was started.
                string networkSettingsPath = Path.Combine(Directory.GetCurrentDirectory(), "NET");
                if (Directory.Exists(networkSettingsPath))
                {
                    string wkstnNetSettingsPath = Path.Combine(wkstnPath, "NET");
                    Directory.CreateDirectory(wkstnNetSettingsPath);
                    foreach (string file in Directory.GetFiles(networkSettingsPath))
                    {
                        // Overwrite is true, so rerunning the install refreshes files copied
                        // earlier.
                        File.Copy(file, Path.Combine(wkstnNetSettingsPath, Path.GetFileName(file)), true);
                    }
                }

                foreach (string file in InstallerFiles)
                {
                    if (File.Exists(Path.Combine(Directory.GetCurrentDirectory(), file)))
                        File.Copy(Path.Combine(Directory.GetCurrentDirectory(), file), Path.Combine(wkstnPath, file), true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        private void ApplyFolderSettings()
        {
            try
            {
                Utilities.Log("Checking Mandatory Integrity Level");
                // The trailing separator is removed because, in Windows command-line parsing, a
                // backslash right before the closing quote would escape the quote: "C:\App\" would
                // arrive as C:\App" .
                var targetDir = Program.context.TargetDir.TrimEnd(Path.DirectorySeparatorChar);
                if (IsIntegrityLevelLow(targetDir))
                {
                    Utilities.Log("Updating Mandatory Integrity Level");
                    SetIntegrityLevelToMedium(targetDir);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogException(ex, nameof(ApplyFolderSettings));
            }

        }

        /// <summary>
        /// Runs icacls on the folder alone, which lists its ACL including any mandatory label
        /// entry. Returns true only if that text mentions a low mandatory level. ReadToEnd returns
        /// when icacls closes its output, before the process is disposed.
        /// </summary>
        private bool IsIntegrityLevelLow(string directory)
        {
            using Process process = CreateSilentICACLSProcess();

            // The path is quoted so folders with spaces reach icacls as one argument.
            process.StartInfo.Arguments = @"""" + directory + @"""";
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            Utilities.Log(output);
            return !string.IsNullOrEmpty(output) && output.Contains("Low Mandatory Level");
        }

        private void SetIntegrityLevelToMedium(string directory)
        {
            using Process process = CreateSilentICACLSProcess();
            // Sets the label to medium with container inheritance (CI), so subfolders inherit it.
            process.StartInfo.Arguments = $"\"{directory}\" /setintegritylevel (CI)M";
            process.Start();
            string output = process.StandardOutput.ReadToEnd();
            Utilities.Log(output);
        }

        /// <summary>
        /// Output redirection requires UseShellExecute to be false, and CreateNoWindow keeps a
        /// console window from appearing. Each caller sets Arguments and starts the process itself.
        /// </summary>
        private System.Diagnostics.Process CreateSilentICACLSProcess()
        {
            return new System.Diagnostics.Process()
            {
                StartInfo =
                                {
                                    RedirectStandardOutput = true,
                                    RedirectStandardInput = true,
                                    UseShellExecute = false,
                                    WindowStyle = ProcessWindowStyle.Minimized,
                                    CreateNoWindow = true,
                                    FileName = @"icacls.exe"
                                }
            };
        }
        #endregion
    }
}
