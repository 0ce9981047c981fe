/*
 * Runs a tax-program install from a small Windows Forms progress window. run() copies settings
 * from the global Program.context into its PatchInstaller, starts it, and blocks in a
 * message-pumping loop until the completion callback clears a flag. Installer progress reaches the
 * bar through a callback that marshals onto the form's thread. ApplyProgramSettings then writes
 * INI files, shortcuts, registry keys, uninstall records, fonts and folders, and
 * InstallEntitlementClient and RegisterFAMExportExe launch external processes. CreateFolders reads
 * the NetworkTargetDir that run() sets, and ShowFinishButton swaps the bar for a button that
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms; 
using System.Diagnostics; 
using System.Threading; 
using System.Runtime.InteropServices;
using IWshRuntimeLibrary;
using System.IO;
using UpdateInstaller.Utilities;
using UpdateInstaller;
using System.Windows.Threading;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Progress form that also carries the install and post-install steps; every step reads and
    /// writes the shared Program.context.
    /// </summary>
    public class TDProgress : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills lpszPath with the folder for the given CSIDL; callers pass a 260-character buffer,
        /// the MAX_PATH size this API writes into.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);
        private const int CSIDL_COMMON_STARTMENU = 0x0016;
        private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar TDProg1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button FinishButton;

        /// <summary>
        /// Used only at the end of ApplyProgramSettings for the setup steps shared with the other
        /// install flavour.
        /// </summary>
        private readonly CommonInstallerController _CommonController = new CommonInstallerController();
        private string[] InstallerFiles = { "Setup.exe",
                                            "Install.exe",
                                            "Installer.ini", 
                                            "InternalUser.ini", 
                                            "InternalUser.reg",
                                            "Inventory.dll", 
                                            "patchw32.dll", 
                                            "UpdateInstaller.dll",
                                            "Wizard.Controls.dll", 
                                            "Wizard.UI.dll" 
                                             };
        
    /// <summary>
    /// Cleared by worker_RunWorkerCompleted; while true, the loop in run() keeps waiting.
    /// </summary>
    private bool notfinished=true;
    /// <summary>
    /// Set from the completion event's Error; after the wait loop, a non-null value makes run()
    /// rethrow it so the catch block logs it and shows the dialog.
    /// </summary>
    private Exception installError;


	
		public TDProgress(string _text)
		{
			InitializeComponent(); 
            // The button shares space with the progress bar, so it stays hidden until
            // ShowFinishButton hides the bar.
            FinishButton.Visible = false;
			// SetLabelText also pumps messages, so the new text paints even if the caller then
			// blocks the UI thread.
			SetLabelText(_text); 
		}

		public void doStep()
		{
            // Advances by the designer's Step of 5; with the default range of 0 to 100, twenty
            // calls fill the bar.
            TDProg1.PerformStep();
		}
		/*------------------------------------------------------*/
		public void SetLabelText(string _text)
		{
			this.label1.Text = _text;
			// Callers update the label from the blocked UI thread, and without this pump the new
			// text would not repaint until the thread returned to its message loop.
			Application.DoEvents();
		}
        /*------------------------------------------------------*/
        public void ShowFinishButton()
        {
            // The form and label were created with UseWaitCursor on, so both must be cleared or
            // the busy cursor stays over the Finish button.
            this.UseWaitCursor = false;
            label1.UseWaitCursor = false;
            // The bar runs from y=160 to 189 and the button from y=128 to 177, so they overlap;
            // hiding the bar keeps it from showing through.
            TDProg1.Visible = false;
            FinishButton.Visible = true;
        }

        /*------------------------------------------------------*/
        /// <summary>
        /// False when the install failed; the failure has then been shown and logged.
        /// </summary>
        public bool run()
        {
            try
                {
                    // Every option is copied onto PatchInstaller before StartInstalling, which is
                    // called only after this whole block has run.
                    Program.context.PatchInstaller.TaxYearShort = Program.context.TaxYearShort;
                    Program.context.PatchInstaller.Basic = Program.context.Basic;
                    Program.context.PatchInstaller.Network = Program.context.NetworkInstall;
                    Program.context.PatchInstaller.Admin = Program.context.AdminInstall;
                    Program.context.PatchInstaller.Debug = Program.context.Debug;
                    Program.context.PatchInstaller.TaxDev = true; 
                
                    // CreateFolders later builds the shared data folder from NetworkTargetDir, so
                    // it has to be set here even though it equals TargetDir.
                    Program.context.NetworkTargetDir = Program.context.TargetDir;
                    UninstallRegWriter.InitalizeUninstallReg(Program.context.TargetDir); 

                    Program.context.PatchInstaller.InstallDir = Program.context.TargetDir;

                    Program.context.PatchInstaller.ProductName = Program.context.ProductName + " " + Program.context.TaxYearLong;
                        
                    Program.context.PatchInstaller.ProductList = Program.context.TDInv.ToArray();
                
                    // Repository 
                    if (Program.context.Repository == null || Program.context.Repository == "")
                    {
                        // With no Repository set, both null and "" fall back to an Updates folder
                        // under the process's current directory, so the result depends on where
                        // the installer was started.
                        Program.context.PatchInstaller.Repository = Path.Combine(Directory.GetCurrentDirectory(), "Updates\\");
                    }
                    else
                    {
                        Program.context.PatchInstaller.Repository = Program.context.Repository;
                    }

                    Program.context.PatchInstaller.DataDepotDir = Program.context.TargetDir;

                    string temp = Program.context.TargetDir;
                    // Normalises the trailing backslash before appending: "C:\App" and "C:\App\"
                    // both give "C:\App\Updates".
                    if (!temp.EndsWith("\\"))
                        temp += "\\";
                
                    Program.context.PatchInstaller.UpdatesDir = temp + "Updates";
                
                    // Use the following link to track file installation progress
                    Program.context.PatchInstaller.ProgressDelegate = new ProgressChangedEventHandler(worker_ProgressChanged);
                    Program.context.PatchInstaller.WorkerCompleteDelegate = new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

                    Program.context.PatchInstaller.StartInstalling();
                    // run() is called on the UI thread and blocks it until the installer reports
                    // completion. Sleeping 250 ms and then pumping messages keeps the window
                    // painting. It also lets progress callbacks marshalled to the form's thread get
                    // through.
                    while (notfinished)
                    {
                        System.Threading.Thread.Sleep(250); 
                        Application.DoEvents(); 
                    }
                    // The installer's own failure arrives in worker_RunWorkerCompleted.
                    if (installError != null)
                        throw installError;
                    return true;
                }
                catch (Exception ex)
                {
                    // Errors from the setup lines above and the installer's own error rethrown
                    // after the loop both end here; the caller only sees false.
                    Utilities.LogException(ex, "TDInstall");
                    ErrorHandling.ErrorDetailDialog.Show(main: "A problem occurred during installation.", more: "Please try restarting your computer and rerunning the ProSeries installer.", detail: ex.Message, WinHandle: this.Handle);
                    return false;
                }
        }

        // Triggered by Installer when it is finished.
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The error is stored before the flag is cleared, so once the loop in run() exits it
            // already sees installError.
            installError = e.Error;
            notfinished = false;
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Invoke runs the update on the form's thread. When called from another thread, it
            // waits until that thread pumps messages, which the loop in run() does through
            // DoEvents.
            // The form's own Invoke, as Mono's WPF dispatcher lacks Invoke(Action).
            this.Invoke((Action)(() => {
                // ProgressBar.Value throws ArgumentOutOfRangeException outside 0 to 100, so the
                // reported percentage has to stay in that range.
                TDProg1.Value = e.ProgressPercentage;
            }));
        }

        private string GetStartMenuFolder()
        {
            // If the P/Invoke throws, the empty catch leaves the buffer empty and an empty string
            // is returned.
            StringBuilder allpath = new StringBuilder(260);
            try
            {
                SHGetSpecialFolderPath(IntPtr.Zero, allpath, CSIDL_COMMON_STARTMENU, false);
            }
            catch { }            
            return allpath.ToString(); 
        }

        private string GetDesktopFolder()
        {
            // Same as GetStartMenuFolder but for the all-users desktop; a failed call gives an
            // empty string.
            StringBuilder allpath = new StringBuilder(260);
            try
            {
                SHGetSpecialFolderPath(IntPtr.Zero, allpath, CSIDL_COMMON_DESKTOPDIRECTORY, false);
            }
            catch { }
            return allpath.ToString();
        }
        public void ApplyProgramSettings()
        {
            // From here on only the label shows status; the bar stays hidden for the rest of the
            // window's life.
            TDProg1.Visible = false;

            string SMDir = GetStartMenuFolder();
            // An empty folder from a failed lookup becomes just "\", and shortcuts are then built
            // under that path.
            if (!SMDir.EndsWith("\\")) SMDir += "\\";

            string DTDir = GetDesktopFolder();
            if (!DTDir.EndsWith("\\")) DTDir += "\\";

            // Only feeds the year check before the repair shortcut; a non-numeric TaxYearLong
            // throws here, before any INI, shortcut or key is written.
            int tyi = Convert.ToInt32(Program.context.TaxYearLong);

            // ini file info
            ProgramINI progINI = new ProgramINI();
            // The INI files are written before any shortcut because every later path comes from
            // progINI.Translate.
            progINI.Write(); 
            progINI.WriteUninstallINI();

            SMDir += progINI.Translate("Programs\\[ProductName] [TaxYearLong]") ;

            // Make Shortcuts
            CreateShortcut(SMDir, progINI.Translate("[Title]"), progINI.Translate("[Target]32bit\\ProSeriesLauncher.exe"), "", true);
            // The second launcher shortcut, with the "connectedcustomer" argument, is made only
            // when this is not a workstation install.
            if( !Program.context.WorkstationInstall )
                CreateShortcut(SMDir, "Connected Customer", progINI.Translate("[Target]32bit\\ProSeriesLauncher.exe"), "connectedcustomer", true);
            CreateShortcut(DTDir, progINI.Translate("[Title]"), progINI.Translate("[Target]32bit\\ProSeriesLauncher.exe"), "", true);
            // CreateShortcut wraps the argument in quotes, so the uninstaller gets the log path
            // quoted even if it has spaces.
            CreateShortcut(SMDir, "Uninstall", progINI.Translate("[Target]TaxUnst.exe "), progINI.Translate("[Target]\\Uninstall.log"), true);
            CreateShortcut(SMDir, "ProSeries Update", progINI.Translate("[Target]32bit\\ProSeriesUpdateStub.exe"), "", true);
            // A year of 2019 or later adds the repair shortcut; its argument " -RefreshUpdates "
            // is quoted with its spaces by CreateShortcut.
            if (tyi > 2018)
                CreateShortcut(SMDir, "Tools - Repair Updates", progINI.Translate("[Target]32bit\\ProSeriesUpdateStub.exe"), " -RefreshUpdates ", true);
            // Write Reg Keys 
            try
            {
                if (Program.context.Eval)
                {
                    // Any " Edition" in the translated key is removed, so the eval key uses the
                    // product name without that word.
                    string ProKey = progINI.Translate("SOFTWARE\\Intuit\\[TaxYearLong] [ProductName]\\Eval_[TaxYearLong]").Replace(" Edition", "");
                    string SubKey = "";
                    string Value = "1";
                    // Each key is written to both the 64-bit and 32-bit registry views, so it can
                    // be found from either view.
                    RegistryHelper.Write64bitHiveKeys(ProKey, SubKey, Value, Microsoft.Win32.RegistryValueKind.String);
                    RegistryHelper.Write32bitHiveKeys(ProKey, SubKey, Value, Microsoft.Win32.RegistryValueKind.String);
                }
            }
            catch { }

            try
            {
                string ProKey1 = progINI.Translate("SOFTWARE\\Intuit\\[ProductName] [TaxYearLong]\\Engine");
                // The engine Path value ends in a backslash so readers can append file names to it
                // directly.
                RegistryHelper.SubKeyEntry sk1= new RegistryHelper.SubKeyEntry("Path", progINI.Translate("[Target]32bit") + "\\");
                RegistryHelper.SubKeyEntry sk2 = new RegistryHelper.SubKeyEntry("Context", Program.context.ProductContext);
                RegistryHelper.Write64bitHiveKeys(ProKey1, sk1, sk2);
                RegistryHelper.Write32bitHiveKeys(ProKey1, sk1, sk2);
            }
            catch { }

            // Uninstall - generic (File, Reg, and Shell), app and Patch tags have already been saved these are just the extra bits
            // The tags may be written multiple times, which shouldn't be an issue as all that happens is that we delete the item
            // one more time.  Just make sure the Save() happens at the end.
            try
            {
                // Adds file patterns, including wildcards, to the "File" list of the Application
                // uninstall record; each shortcut made earlier has already added its own "Shell"
                // entry.
                UninstallRegWriter w = new UninstallRegWriter("Application");

                // Files
                List<string> FileList = new List<string>(new string[] {
                        progINI.Translate("[Target]inventory.dat"), 
                        progINI.Translate("[Target]group.ver"),
                        progINI.Translate("[Target]forms\\*.hefs"),
                        progINI.Translate("[Target]forms\\*.dggn"),
                        progINI.Translate("[Target]forms\\cache.fdfi"),
                        progINI.Translate("[Target]forms\\RNCACHE"),
                        progINI.Translate("[Target]Qry\\qry.ini"),
                        progINI.Translate("[Target]Qry\\ResetQRY.bat"),
                        progINI.Translate("[Target]Qry\\*.qry.bak"),
                        progINI.Translate("[Target]Updates\\*.inv"),
                        progINI.Translate("[Target]Updates\\*.ver"),
                        progINI.Translate("[Target]Updates\\*.rtp"),
                        progINI.Translate("[NetTarget]Common\\users.net"),
                        progINI.Translate("[Target]32bit\\pdfdrvr\\install.log"),
                        progINI.Translate("[Target]32bit\\*.rss"),
                        progINI.Translate("[Target]32bit\\*.ini.bak"),
                        progINI.Translate("[Target]32bit\\EvalTracking.xd"),
                        progINI.Translate("[Target]32bit\\PrdVersion.ini")
                    }
                 );
                // Nothing is recorded until Save runs; an exception while building the list skips
                // Save and silently loses all these entries.
                w.SetStringValues("File", FileList);

                w.Save();
            }
            catch { }

            // Registry - activex already saved
            try 
            {
                UninstallRegWriter wrw = new UninstallRegWriter("Application");

                // Reg
                List<string> RegList =  new List<string>(new string[] {
                        progINI.Translate("KeyWSub\\HKEY_LOCAL_MACHINE\\Software\\Intuit\\[TaxYearLong] [ProductName]").Replace(" Edition", ""),
                        progINI.Translate("KeyWSub\\HKEY_LOCAL_MACHINE\\Software\\Intuit\\[ProductName] [TaxYearLong]\\Engine"),
                        progINI.Translate("KeyWSub\\HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\ProTax[TaxYearShort].exe"),
                        progINI.Translate("KeyWSub\\HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\[ProductName] [TaxYearLong]")
                    }
                 );
                wrw.SetStringValues("Reg", RegList);

                wrw.Save();
            }
            catch { }

            // Install reg keys after having removed reg tag above 
            try
            {
                // App Paths 
                RegistryHelper.Write64bitHiveKeys(progINI.Translate("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\ProTax[TaxYearShort].exe"), "", progINI.Translate("[Target]32bit\\ProTax[TaxYearShort].exe"), Microsoft.Win32.RegistryValueKind.String);

                // Uninstall keys
                string keypath = progINI.Translate("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\[ProductName] [TaxYearLong]");
                RegistryHelper.SubKeyEntry sk1 = new RegistryHelper.SubKeyEntry("DisplayName", progINI.Translate("[ProductName] [TaxYearLong]"));
                RegistryHelper.SubKeyEntry sk2 = new RegistryHelper.SubKeyEntry("DisplayIcon", progINI.Translate("[Target]32bit\\ProTax[TaxYearShort].exe"));
                // The log path is quoted inside UninstallString so a target folder with spaces
                // still reaches the uninstaller as one argument.
                RegistryHelper.SubKeyEntry sk3 = new RegistryHelper.SubKeyEntry("UninstallString", progINI.Translate("[Target]TaxUnst.exe \"[Target]Uninstall.log\""));
                RegistryHelper.SubKeyEntry sk4 = new RegistryHelper.SubKeyEntry("Publisher", "Intuit Inc.");

                RegistryHelper.Write64bitHiveKeys(keypath, sk1, sk2, sk3, sk4);
            }
            catch
            {
            }				

            // FONTS
            Fonts f = new Fonts(progINI.Translate("[Target]fonts"));
            // Unlike the steps around it, fonts and everything after are not wrapped in try, so a
            // failure here ends ApplyProgramSettings early.
            f.InstallFonts();

            // DO NOT REMOVE - MAY BREAK UPDATES
            CreateFolders();

            // Common Setup actions between TD and ESA (except Registering ESA)
            _CommonController.ApplyProgramSettings(Program.context); 
         }

        // Logging should have already been ensured in the folder for where the link lives.
        private void CreateShortcut( string folder, string linkName, string commandLine, string arguments, bool logForUninstall )
        {
            try
            {
                // Callers may pass the folder with or without a trailing backslash; the link name
                // is appended after it with ".lnk".
                if (!folder.EndsWith("\\")) folder += "\\";
                string linkPath = folder + linkName + ".lnk";
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
                // Any old link is deleted first, so Save below writes a new shortcut rather than
                // changing an existing one.
                if (System.IO.File.Exists(linkPath)) System.IO.File.Delete(linkPath);

                // Creates the COM object from its CLSID and casts it to WshShell, the type whose
                // CreateShortcut gives an IWshShortcut.
                Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
                WshShell shell = (WshShell)Activator.CreateInstance(t);
                IWshShortcut link = (IWshShortcut)shell.CreateShortcut(linkPath);

                link.TargetPath = commandLine;
                // A non-empty argument is always wrapped in double quotes, so a caller must not
                // quote it again; "" leaves Arguments empty.
                if (arguments != "") link.Arguments = "\"" + arguments + "\"";
                else link.Arguments = "";

                link.Save();
                if (logForUninstall)
                {
                    // Each shortcut opens its own writer and saves one "Shell" entry; an exception
                    // at any step before this skips the entry without notice.
                    UninstallRegWriter w = new UninstallRegWriter("Application");
                    List<string> ShellList = new List<string>(new string[] { linkPath });
                    w.SetStringValues("Shell", ShellList);

                    w.Save();
                }             
            }
            catch { }
        }

        private void CreateFolders()
        {

            try
            {
                // Workstation installs skip the shared data folder, e.g. TaxYearShort "19" would
                // give "<NetworkTargetDir>\19Data".
                if (!Program.context.WorkstationInstall)
                {
                    // Create Protax Folder - if it does not exist.  so that updates can write ini values
                    Directory.CreateDirectory(Path.Combine(Program.context.NetworkTargetDir, Program.context.TaxYearShort + "Data"));
                }

                //32 bit update for the extension manager to always find this directory.
                Directory.CreateDirectory(Path.Combine(Program.context.TargetDir, "HomeBase"));

                //Set PDF folder 
                var PDFFolder = Utilities.GetPDFFolder();
                // The PDF folder is written to the INI for every install, but is created on disk
                // only for non-workstation installs.
                ProgramINI.WriteValue("GlobalOptions", "PDFFileDirectory", PDFFolder);

                if (!Program.context.WorkstationInstall)
                {
                    Directory.CreateDirectory(PDFFolder);
                }

            }
            catch
            {
            }
        }

        public void InstallEntitlementClient()
        {
            try
            {
                // TargetDir is joined by plain concatenation here, so it must end in a backslash
                // for the path to be correct.
                string srcFile = Program.context.TargetDir + "msiupdates\\EntlClnt.msi";
                TDProg1.Visible = false;

                // A missing MSI is skipped silently, unlike RegisterFAMExportExe, which reports
                // its missing file.
                if (System.IO.File.Exists(srcFile))
                {
                    // cmd's start /wait blocks until msiexec ends, and /qn runs it with no UI; the
                    // exit code checked below is cmd.exe's.
                    var proc = Process.Start(new System.Diagnostics.ProcessStartInfo("cmd.exe", "/c start /MIN /wait msiexec.exe /i \"" + srcFile + "\" /qn") { WindowStyle = ProcessWindowStyle.Hidden });
                    proc.WaitForExit();

                    // 3010 is the standard Windows Installer code for success with a restart
                    // required, so it only sets the reboot flag; any other non-zero code is shown
                    // as an error.
                    if (proc.ExitCode == 3010)
                    {
                        Program.context.Reboot = true;
                    }
                    else if (proc.ExitCode != 0)
                    {
                        ErrorHandling.ErrorDetailDialog.Show(main: "There was a problem installing Entitlement Client.", more: "Please try restarting your computer and rerunning the ProSeries installer.", detail: "Error code returned was: " + proc.ExitCode.ToString(), WinHandle: this.Handle);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.ErrorDetailDialog.Show(main: "There was a problem installing Entitlement Client.", more: "Please try restarting your computer and rerunning the ProSeries installer.", detail: ex.Message, WinHandle: this.Handle);
                Utilities.LogException(ex, "InstallEntitlementClient");
            }
        }

        public void RegisterFAMExportExe()
        {
            try
            {
                // Path.Combine inserts the separator here, but the missing-file message below
                // concatenates and relies on TargetDir ending in a backslash.
                string srcFile = System.IO.Path.Combine(Program.context.TargetDir, "32bit\\FAMExport.exe");
                TDProg1.Visible = false;

                if (System.IO.File.Exists(srcFile))
                {
                    string arguments = "/regserver";
                    // UseShellExecute must be false for CreateNoWindow to take effect; the working
                    // directory is the executable's own folder.
                    var proc = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(srcFile, arguments)
                    {
                        WindowStyle = ProcessWindowStyle.Hidden,
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        WorkingDirectory = System.IO.Path.Combine(Program.context.TargetDir, "32bit")
                    });

                    // The method blocks the UI thread until the registration ends, and nothing
                    // pumps messages during that wait.
                    proc.WaitForExit();

                    if (proc.ExitCode != 0)
                    {
                        ErrorHandling.ErrorDetailDialog.Show(main: "There was a problem registering FAMExport.exe.", more: "Please try restarting your computer and rerunning the ProSeries installer.", detail: "Error code returned was: " + proc.ExitCode.ToString(), WinHandle: this.Handle);
                    }
                }
                else
                {
                    string errorDetail = "FAMExport.exe is missing in " + Program.context.TargetDir + "32bit folder.";
                    ErrorHandling.ErrorDetailDialog.Show(main: "There was a problem registering FAMExport.exe.", more: "Please try restarting your computer and rerunning the ProSeries installer.", detail: errorDetail, WinHandle: this.Handle);
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.ErrorDetailDialog.Show(main: "There was a problem registering FAMExport.exe.", more: "Please try restarting your computer and rerunning the ProSeries installer.", detail: ex.Message, WinHandle: this.Handle);
                Utilities.LogException(ex, "RegisterFAMExportExe");
            }
        }

        private void FinishButton_Click(object sender, EventArgs e)
        {
            // Closing disposes the form, so no member may be called after the user clicks Finish.
            this.Close(); 
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null because the designer code here never creates it; the child
            // controls are disposed by the base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Bar, label and form start with UseWaitCursor on; only ShowFinishButton turns it off. The
        /// form is TopMost and centred on the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.TDProg1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.FinishButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TDProg1
            // 
            this.TDProg1.Location = new System.Drawing.Point(41, 160);
            this.TDProg1.Margin = new System.Windows.Forms.Padding(4);
            this.TDProg1.Name = "TDProg1";
            this.TDProg1.Size = new System.Drawing.Size(526, 29);
            this.TDProg1.Step = 5;
            this.TDProg1.TabIndex = 0;
            this.TDProg1.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(36, 62);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.UseWaitCursor = true;
            // 
            // FinishButton
            // 
            this.FinishButton.Location = new System.Drawing.Point(399, 128);
            this.FinishButton.Name = "FinishButton";
            this.FinishButton.Size = new System.Drawing.Size(134, 49);
            this.FinishButton.TabIndex = 2;
            this.FinishButton.Text = "Finish!";
            this.FinishButton.UseVisualStyleBackColor = true;
            this.FinishButton.Click += new System.EventHandler(this.FinishButton_Click);
            // 
            // TDProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(617, 204);
            this.Controls.Add(this.FinishButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TDProg1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TDProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "APD Tax Dev ProSeries Installer";
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
