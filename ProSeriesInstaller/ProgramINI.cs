/*
 * Reads and writes Windows INI files through the kernel32 profile-string API to set up a product
 * install. It covers the program INI (in TargetDir, or its 32bit subfolder for non-FAM installs),
 * an Uninstall.log in INI form, the shared ProSeriesData.ini on network installs, and the FAM
 * famsys and famw files. Paths and values come from the shared Program.context, and most values
 * pass through Translate, which swaps bracketed tokens such as [Target] for context values. Write
 * copies Installer.ini, plus InternalUser.ini for internal users, into the program INI, then adds
 * network, update, eval and install-date entries. The static readers and WriteValue find the INI
 * from the detected install path, not from TargetDir.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using UpdateInstaller.Utilities;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Manipulate the product INI file during the installation process
    /// </summary>
    internal class ProgramINI
    {
        // File name of INI
        private string INIFile;
        /// <summary>
        /// Path of Uninstall.log directly under TargetDir; despite the .log name it is written with
        /// the profile API, so it holds INI sections and keys.
        /// </summary>
        internal string UninstallINIFile;

        // Helper values for translating INI keys
        private string SrcDir;
        /// <summary>
        /// Parent folder of TargetDir with a trailing backslash, set in the constructor and used
        /// for the [TargetRoot] token.
        /// </summary>
        private string TargetRoot;

        // Set by the program (only once) so that it can be passed between the two installer installs
        private string _SymbolicFAMFolder;

        #region Import from Kernel32.dll
        /// <summary>
        /// The write call creates the file, section or key as needed; the read call copies at most
        /// size characters into the buffer and falls back to defval when the key is absent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32", SetLastError = false)]
        private static extern long WritePrivateProfileString(string section,string key, string val,string filePath);
        [System.Runtime.InteropServices.DllImport("kernel32" , SetLastError = false)]
        private static extern long GetPrivateProfileString(string section, string key, string defval, System.Text.StringBuilder val, int size, string filePath);
        #endregion
        #region Import from Shell32.dll
        /// <summary>
        /// Shell folder id of the all-users Start Menu, passed to SHGetSpecialFolderPath.
        /// </summary>
        private const int CSIDL_COMMON_STARTMENU = 0x0016; // All Users\Start Menu

        // Retrieves the path of a special folder.
        [System.Runtime.InteropServices.DllImport("shell32.dll", SetLastError = false)]
        static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, 
            [System.Runtime.InteropServices.Out]System.Text.StringBuilder lpszPath,
            int nFolder, 
            bool fCreate);
        #endregion
        #region Symlink Creations
        /// <summary>
        /// Flags for CreateSymbolicLink; only Directory is used, since GetSymbolicFAMFolder links a
        /// folder.
        /// </summary>
        [Flags]
        private enum SYMBOLIC_LINK_FLAG
        {
            File = 0,
            Directory = 1,
            AllowUnprivilegedCreate = 2
        }
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        private static extern bool CreateSymbolicLink(string lpSymlinkFileName, string lpTargetFileName, SYMBOLIC_LINK_FLAG dwFlags);
        #endregion
        /// <summary>
        /// Returns the path to the Start Menu folder for All Users OR an empty string if unable to determine
        /// </summary>
        /// <returns></returns>
        private string GetStartMenuFolder()
        {
            // 260 characters is the path buffer the shell call fills; if the call fails or throws,
            // the buffer stays empty and an empty string is returned.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(260);
            try
            {
                SHGetSpecialFolderPath(System.IntPtr.Zero, sb, CSIDL_COMMON_STARTMENU, false);
            }
            catch { }
            return sb.ToString();
        }
        /// <summary>
        /// Returns the base path for the public folder (the common application data folder)
        /// </summary>
        /// <returns></returns>
        internal string GetPublicFolder()
        {
            // CommonApplicationData is the machine-wide data folder, not a per-user one.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
        /// <summary>
        /// Creates a symbolic link in the public folder pointing to the install target so that a FAM install can use the same paths.
        /// The result is stored in _SymbolicFAMFolder so that it is only created once per execution.
        /// </summary>
        /// <returns>The path of the symbolic link, or null if it could not be created.</returns>
        internal string GetSymbolicFAMFolder()
        {
            // Only run the check once per execution
            if(_SymbolicFAMFolder != null)
            {
                // A null result is not cached, so after a failure the next call tries again.
                return _SymbolicFAMFolder;
            }
            try
            {
                // Return the link back
                string Public = GetPublicFolder();
                string yr = Program.context.TaxYearShort;
                // For example, TaxYearShort 24 gives Famwin24 under the common application data
                // folder.
                string FAM = "Famwin" + yr;
                string FAMPathLink = Path.Combine(Public, FAM);

                if (Directory.Exists(FAMPathLink))
                {
                    // An existing folder or earlier link at that path must be removed before the
                    // name can be reused. Directory.Delete is non-recursive, so a non-empty real
                    // folder throws and the method returns null.
                    Directory.Delete(FAMPathLink);
                }
                // Create the symbolic link from the FAM path to the install target; a link that
                // cannot be made ends in the catch below.
                if (!CreateSymbolicLink(FAMPathLink, Program.context.TargetDir, SYMBOLIC_LINK_FLAG.Directory))
                    throw new System.ComponentModel.Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
                // Store it for use elsewhere
                _SymbolicFAMFolder = FAMPathLink;
                return _SymbolicFAMFolder;
            }
            catch (Exception ex)
            {
                // Failures are reported to telemetry with message and stack trace and not
                // rethrown, so callers must handle a null result.
                WebTelemetryWrapper.Instance.CreatePayload("FailedToCreateSymbolicLink", "diagnostics", "appinfo")
                    .WithKeyAndValue("ExceptionMessage", ex.Message)
                    .WithKeyAndValue("StackTrace", ex.StackTrace)
                    .Dispatch();
                return null;
            }
        }

        /// <summary>
        /// Creates a new ProgramINI object
        /// </summary>
        public ProgramINI()
        {
            // Store INI file path, uninstall path and helper paths
            if(Program.context.Fam)
            {
                // TargetDir is joined by plain concatenation, so it must already end in a
                // backslash; FAM installs keep the INI at the top of TargetDir, others under
                // 32bit.
                INIFile = Program.context.TargetDir + Program.context.INIFile;
            }
            else
            {
                INIFile = Program.context.TargetDir + @"32bit\"+ Program.context.INIFile;
            }
            UninstallINIFile = Program.context.TargetDir + "Uninstall.log";
            // The installer's own folder, always ending in a backslash, fills the [SourceDir]
            // token.
            SrcDir = Application.StartupPath;
            if(!SrcDir.EndsWith(@"\"))
            {
                SrcDir += @"\";
            }
            // Drops TargetDir's last character (its trailing backslash), then cuts after the
            // previous backslash: C:\Prog\App\ becomes C:\Prog\App and then C:\Prog\. With no
            // backslash left, pos is -1 and TargetRoot becomes empty.
            TargetRoot = Program.context.TargetDir.Substring(0, Program.context.TargetDir.Length - 1);
            int pos = TargetRoot.LastIndexOf('\\');
            TargetRoot = TargetRoot.Substring(0, pos+1);
        }

        /// <summary>
        /// Retrieve data from prior year INI
        /// </summary>
        /// <param name="section">Section of INI to look in</param>
        /// <param name="key">The key to get a value from</param>
        /// <returns></returns>
        public static string GetLastYearValue(string section, string key)
        {
            // Reads from the prior year's install as located by the helper; returns null when none
            // is found.
            string PriorPath = Utilities.GetPriorYearProSeriesInstallPath();
            if (PriorPath == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(255);
            string INIFile = "";
            if (Program.context.Fam)
            {
                // The prior INI name is the current name with TaxYearShort replaced by that year
                // minus one, so a name containing 24 gets 23 instead.
                INIFile = System.IO.Path.Combine(PriorPath, Program.context.INIFile.Replace(Program.context.TaxYearShort, (Convert.ToInt32(Program.context.TaxYearShort) - 1).ToString()));
            }
            else
            {
                INIFile = System.IO.Path.Combine(PriorPath, @"32bit\" +Program.context.INIFile.Replace(Program.context.TaxYearShort, (Convert.ToInt32(Program.context.TaxYearShort) - 1).ToString()));
            }
            // An empty default makes a missing key and a blank value look the same; the
            // 255-character buffer cuts values after 254 characters.
            GetPrivateProfileString(section, key, "", sb, 255, INIFile);

            // Missing and whitespace-only values both return null; other values come back trimmed.
            if (sb.ToString().Trim().Length > 0)
            {
                return sb.ToString().Trim();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Retrieve data from program INI
        /// </summary>
        /// <param name="section">Section of INI to look in</param>
        /// <param name="key">The key to get a value from</param>
        /// <returns></returns>
        public static string GetValue(string section, string key)
        {
            // Unlike the instance methods, this uses the detected installed product path rather
            // than Program.context.TargetDir; it returns null when no install is found.
            string ProSeriesPath = Utilities.GetProSeriesInstallPath();
            if (ProSeriesPath == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(255);
            string INIFile;
            if (Program.context.Fam)
            {
                INIFile = System.IO.Path.Combine(ProSeriesPath, Program.context.INIFile);
            }
            else
            {
                INIFile = System.IO.Path.Combine(ProSeriesPath, @"32bit\"+Program.context.INIFile);
            }
            GetPrivateProfileString(section, key, "", sb, 255, INIFile);

            if (sb.ToString().Trim().Length > 0)
            {
                return sb.ToString().Trim();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes one key into the installed program INI, found the same way as in GetValue; it
        /// does nothing when no install path is found, and the API result is not checked.
        /// </summary>
        public static void WriteValue(string section, string key, string value)
        {
            string ProSeriesPath = Utilities.GetProSeriesInstallPath();
            if (ProSeriesPath == null)
            {
                return;
            }
            string INIFile;
            if (Program.context.Fam)
            {
                INIFile = System.IO.Path.Combine(ProSeriesPath, Program.context.INIFile);
            }
            else
            {
                INIFile = System.IO.Path.Combine(ProSeriesPath, @"32bit\"+Program.context.INIFile);
            }
            WritePrivateProfileString(section, key, value, INIFile);
        }

        #region Write Settings Routines
        /// <summary>
        /// Write networking preference to Program INI
        /// </summary>
        public void WriteNetworkSettings()
        {
            // Only network installs get Networking entries; GetNextWorkstationID runs here, so
            // each call of this method can take a new ID from the shared counter.
            if (Program.context.NetworkInstall)
            {
                WritePrivateProfileString(Sec_Networking, "WorkStationID", GetNextWorkstationID(), INIFile);
                WritePrivateProfileString(Sec_Networking, "WorkStationName", Program.context.WorkstationName, INIFile);
                // The data depot path is stored without its trailing backslash.
                WritePrivateProfileString(Sec_Networking, "DataDepot", Program.context.NetworkTargetDir.TrimEnd('\\'), INIFile);
                // Only the admin install seeds ProSeriesData.ini in the network folder with data
                // paths relative to that folder.
                if (Program.context.AdminInstall)
                {
                    string DataPaths = System.IO.Path.Combine(Program.context.NetworkTargetDir, "ProSeriesData.ini");
                    WritePrivateProfileString(Sec_DataPaths, "CommonFiles", @".\Common", DataPaths);
                    // Translate turns .\[TaxYearShort]Data into, for example, .\24Data.
                    WritePrivateProfileString(Sec_DataPaths, "CurrYearDirectory", Translate(@".\[TaxYearShort]Data"), DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "QBTempFileDir", Translate(@".\[TaxYearShort]QBData"), DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "ConversionDirectory", Translate(@".\[TaxYearShort]EFILE"), DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "AckDataDirectory", Translate(@".\[TaxYearShort]ACKDAT"), DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "DownloadsDirectory", @".\Downloads", DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "PatchesDirectory", @".\Updates", DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "WorkStationDir", @".\WKSTN", DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "MediaPath", @".\Videos", DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "EFAttachmentsDir", Translate(@".\[TaxYearShort]EFATTACH"), DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "UsersGuideBrowse",@".\guide\index.htm", DataPaths);
                    // Records the workstation name and machine name of the admin install.
                    WritePrivateProfileString(Sec_DataPaths, "AdminWorkStationName", Program.context.WorkstationName, DataPaths);
                    WritePrivateProfileString(Sec_DataPaths, "AdminMachineName", Environment.MachineName, DataPaths);
                }
            }
        }

        /// <summary>
        /// Write wether associated products need updated after install
        /// </summary>
        public void WriteUpdateAfterInstallSetting()
        {
            // Only a true flag is written; false leaves any existing UpdateAfterInstall entry
            // untouched.
            if(Program.context.AdditionalProductsToInstall)
            {
                WritePrivateProfileString(Sec_Updates, "UpdateAfterInstall", "1", INIFile);
            }
        }

        public static string GetWorkstationIDFromNetwork()
        {
            // Returns null for non-network installs and 1 for the admin install without reading
            // the file. Otherwise it returns the stored counter from ProSeriesData.ini, or an
            // empty string when none is stored.
            if (!Program.context.NetworkInstall)
            {
                return null;
            }
            if (Program.context.AdminInstall)
            {
                return "1";
            }
            StringBuilder sb = new StringBuilder(255);
            string DataPaths = System.IO.Path.Combine(Program.context.NetworkTargetDir, "ProSeriesData.ini");
            GetPrivateProfileString(Sec_WorkStation, "WorkStationID", "", sb, 255, DataPaths);

            return sb.ToString().Trim();
        }

        public static string GetNextWorkstationID()
        {
            if (!Program.context.NetworkInstall)
            {
                return null;
            }
            if (Program.context.AdminInstall)
            {
                return "1";
            }
            string DataPaths = System.IO.Path.Combine(Program.context.NetworkTargetDir, "ProSeriesData.ini");
            string CurrentLocalID = GetWorkstationIDFromNetwork();
            // Every non-admin call advances the counter: a stored 3 becomes 4, which is written
            // back and returned. The admin install stores no counter, so the first workstation
            // gets 2. A value Convert.ToInt32 cannot parse throws FormatException.
            if (CurrentLocalID.Length > 0)
            {
                int nextID = Convert.ToInt32(CurrentLocalID);
                ++nextID;
                // Profile API key names are case-insensitive, so WorkstationID here updates the
                // WorkStationID entry read above.
                WritePrivateProfileString(Sec_WorkStation, "WorkstationID", nextID.ToString(), DataPaths);
                return nextID.ToString();
            }
            else
            {
                // Default to 2=not admin
                WritePrivateProfileString(Sec_WorkStation, "WorkstationID", "2", DataPaths);
                return "2";
            }
        }

        /// <summary>
        /// Write uninstall INI
        /// </summary>
        public void WriteUninstallINI()
        {
            // An empty Start Menu result becomes a lone backslash here, which then prefixes
            // ProgramShellDir.
            string StartMenuFolder = GetStartMenuFolder();
            if(!StartMenuFolder.EndsWith(@"\"))
            {
                StartMenuFolder += @"\";
            }
            #region Initialization

            WritePrivateProfileString(Sec_Initialization, "ProductINI", INIFile, UninstallINIFile);
            if(Program.context.Fam)
            {
                // FAM backups sit in TargetDir; others go in the 32bit folder under TargetRoot,
                // for example C:\Prog\32bit\Prowty24.ini.
                WritePrivateProfileString(Sec_Initialization, "BackupINI", Translate(@"[Target]Famty[TaxYearShort].ini"), UninstallINIFile);
            }
            else
            {
                WritePrivateProfileString(Sec_Initialization, "BackupINI", Translate(@"[TargetRoot]32bit\Prowty[TaxYearShort].ini"), UninstallINIFile);
            }
            WritePrivateProfileString(Sec_Initialization, "ProductName", Translate(@"[ProductName] [TaxYearLong]"), UninstallINIFile);
            // Translate drops the trailing backslash, so a TargetDir of C:\Prog\App\ is stored as
            // C:\Prog\App.
            WritePrivateProfileString(Sec_Initialization, "TargetDir", Translate("[Target]"), UninstallINIFile);
            WritePrivateProfileString(Sec_Initialization, "RegLocation", Translate(@"[ProductName] [TaxYearLong]"), UninstallINIFile);
            if(Program.context.Debug)
            {
                // Written only for debug runs; the value is TDDebug when TDInstall is set,
                // otherwise Debug.
                WritePrivateProfileString(Sec_Initialization, "DebugContext", (Program.context.TDInstall ? "TDDebug" : "Debug"), UninstallINIFile);
            }

            string WinDir = System.Environment.GetEnvironmentVariable("windir");
            WritePrivateProfileString(Sec_Initialization, "WinDir", WinDir, UninstallINIFile);
            // Start Menu folder, layout file and background updater task name are recorded only
            // for non-FAM installs.
            if(!Program.context.Fam)
            {
                WritePrivateProfileString(Sec_Initialization, "ProgramShellDir", Translate(StartMenuFolder+ @"Programs\[ProductName] [TaxYearLong]"), UninstallINIFile);
                WritePrivateProfileString(Sec_Initialization, "ProdSelLyt", Translate(@"[Target]prodsel.lyt"), UninstallINIFile);
                // Add the background updates entry
                BackgroundUpdatesSetup Installer = new BackgroundUpdatesSetup(Program.context);
                string TaskName = Installer.GetBackgroundUpdaterTaskName(null);
                WritePrivateProfileString(Sec_Initialization, "BackgroundUpdaterTaskName", TaskName, UninstallINIFile);
            }
            #endregion
        }
        /// <summary>
        /// Write the FAM INI files
        /// </summary>
        public void WriteFam()
        {
            // Two FAM files are written: famsys<year>.ini for install and directory paths, then
            // famw<year>.ini for client, report and uninstall paths. Workstation installs write
            // only the networking entries.
            string personalINI = @"[Target]famsys[TaxYearShort].ini";
            if(!Program.context.WorkstationInstall)
            {
                WritePrivateProfileString(Sec_Install,"NewInstall", "1", Translate(personalINI));
                WritePrivateProfileString(Sec_Dirs,"Forms",        Translate(@"[Target]Forms"), Translate(personalINI));
                WritePrivateProfileString(Sec_Dirs,"System",       Translate(@"[Target]DEPR_SYS"), Translate(personalINI));
                WritePrivateProfileString(Sec_Dirs,"Import",       Translate(@"[Target]IMPORT"), Translate(personalINI));
                WritePrivateProfileString(Sec_Dirs,"Videos",       Translate(@"[Target]VIDEOS"), Translate(personalINI));
            }
            // Reassigning personalINI here also sends the network entries further down to the famw
            // file.
            personalINI = @"[Target]famw[TaxYearShort].ini";
            if (!Program.context.WorkstationInstall)
            {
                 WritePrivateProfileString(Sec_Dirs, "Clients", Translate(@"[Target]Clients"), Translate(personalINI));
                 WritePrivateProfileString(Sec_Dirs, "ReportDirectory", Translate(@"[Target]Reports"), Translate(personalINI));
                 WritePrivateProfileString(Sec_Dirs, "ExportDir", Translate(@"[Target]Export"), Translate(personalINI));
                 WritePrivateProfileString(Sec_Dirs, "System", Translate(@"[Target]Depr_Sys"), Translate(personalINI));
                 WritePrivateProfileString(Sec_Dirs, "ErrorLog", Translate(@"[Target]ErrorLog"), Translate(personalINI));
                 // DeskTopFolder is prepended before translation, so it must end in a separator
                 // for the shortcut path <desktop>\<Title> <TaxYearLong>.lnk to join correctly.
                 WritePrivateProfileString(Sec_UninstallInfo, "DesktopIcon1", Translate(Program.context.DeskTopFolder+@"[Title] [TaxYearLong].lnk"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "InstDir", Translate(@"[Target]"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "ProgramFolder", Translate(@"[Title] [TaxYearLong]"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "EngineDir", Translate(@"[Target]"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "Form1", Translate(@"[Title] [TaxYearLong]"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "FormPath1", Translate(@"[Target]"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "Icon1", Translate(@"[Title] [TaxYearLong]"), Translate(personalINI));
                 WritePrivateProfileString(Sec_UninstallInfo, "UpdateDir", Translate(@"[Target]Updates"), Translate(personalINI));
            }
            if(Program.context.NetworkInstall)
            {
                // FAM network installs store WorkStationID -1 here rather than a number taken from
                // the ProSeriesData.ini counter.
                WritePrivateProfileString(Sec_Networking, "WorkStationID", "-1", Translate(personalINI));
                WritePrivateProfileString(Sec_Networking, "WorkStationName", Program.context.WorkstationName, Translate(personalINI));
            }
                
        }


        /// <summary>
        /// Write the program INI file
        /// </summary>
        public void Write()
        {
            // Holds the last section header seen and is shared by both source files, so lines in
            // InternalUser.ini before its own first header go to the last section of
            // Installer.ini.
            string CurrSec = "";

            #region Source ini file
            // The Installer.ini file has keys that should be placed in the program ini file
            // The internal user ini file has keys that should only be placed there if the user is an internal user
            string[] INIFiles = new string[] { "Installer.ini", "InternalUser.ini" };

            // Any exception stops the remaining writes; it is logged and passed on to the caller.
            try
            {
                #region Write Source File Based INI Files
                // Iterate the two INI files (Internal user file is only written if the user is found to be an internal user)
                foreach (string SourceFile in INIFiles)
                {
                    // Installer.ini is always processed, while CheckInternalUser runs only for
                    // InternalUser.ini; a missing file is skipped without error.
                    if (!SourceFile.Contains("InternalUser") ||
                        UpdateInstaller.Utilities.ProgramUtility.CheckInternalUser())
                    {
                        // These relative file names resolve against the current directory, not
                        // SrcDir.
                        if (File.Exists(SourceFile))
                        {
                            FileInfo f = new FileInfo(SourceFile);
                            using StreamReader stream = new StreamReader(f.OpenRead());
                            while (stream.Peek() >= 0)
                            {
                                string line = stream.ReadLine().Trim();
                                if (line.StartsWith("[") && line.EndsWith("]"))
                                {
                                    // A line such as [Setup] becomes section Setup; lines before
                                    // the first header are ignored because CurrSec is still empty.
                                    CurrSec = line.Replace("[", "").Replace("]", "");
                                }
                                else if (CurrSec.Length > 0 &&
                                         line != null &&
                                         line.Length > 0 &&
                                         line.Contains("="))
                                {
                                    // Write out the line of the source file
                                    string[] key = line.Split(new char[] { '=' }, 2);
                                    // The split is at the first = only, so A=B=C writes key A with
                                    // value B=C; only the value is translated and the key is
                                    // written as is.
                                    if (key.Length == 2)
                                    {
                                        WritePrivateProfileString(CurrSec, key[0], Translate(key[1]), INIFile);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // These run after the source files, so their entries overwrite same-named keys
                // copied from Installer.ini.
                WriteNetworkSettings();
                WriteUpdateAfterInstallSetting();

                #region Modify for Eval
                WriteEvalSettings();
                #endregion

                // Runs last and keeps an existing InstallDate, so installing over an existing INI
                // leaves the first date in place.
                WriteInstallDate();
            }
            catch (Exception ex)
            {
                // The exception is logged, then rethrown with its original stack so the caller
                // still sees the failure.
                Utilities.LogException(ex, "ProgramINI.Write");
                throw;
            }
            #endregion
        }
        /// <summary>
        /// Translate INI values of weird keywords to compiled values
        /// </summary>
        /// <param name="line">The section or key line of a source INI file</param>
        /// <returns>the translated version of the line</returns>
        public string Translate(string line)
        {
            // Each token includes its brackets, so [TaxYearLong] does not match inside
            // [TaxYearLongNext]; text inserted by one replacement is still scanned by the
            // replacements after it.
            line = line.Replace("[Target]", Program.context.TargetDir);
            line = line.Replace("[FormsTarget]", Program.context.FormsTargetDir);
            line = line.Replace("[ProductName]", Program.context.ProductName);
            line = line.Replace("[TaxYearLong]", Program.context.TaxYearLong);
            line = line.Replace("[TaxYearLongNext]", Program.context.TaxYearLongNext);
            line = line.Replace("[NetTarget]", Program.context.NetworkTargetDir);
            line = line.Replace("[TaxYearMini]", Program.context.TaxYearMini);
            line = line.Replace("[TaxYearShort]", Program.context.TaxYearShort);
            line = line.Replace("[TaxYearShortPrior]", Program.context.TaxYearShortPrior);
            // The drive token is the first two characters of TargetDir, for example C: for
            // C:\Prog\.
            line = line.Replace("[TargetDrive]", Program.context.TargetDir.Substring(0, 2));
            line = line.Replace("[SourceDir]", SrcDir);
            // Flags become 1 or 0; [Admin] is 1 unless this is a workstation install.
            line = line.Replace("[Admin]", Program.context.WorkstationInstall ? "0" : "1");
            line = line.Replace("[TargetRoot]", TargetRoot);
            line = line.Replace("[Title]", Program.context.Title);
            line = line.Replace("[Eval]", Program.context.Eval ? "1" : "0");
            line = line.Replace("[NotEval]", !Program.context.Eval ? "1" : "0");
            line = line.Replace("[Basic]", Program.context.Basic ? "1" : "0");
            // One trailing backslash is removed, so [Target] on its own yields TargetDir without
            // its separator.
            if (line.EndsWith(@"\"))
            {
                line = line.Substring(0, line.Length - 1);
            }
            return line;
        }

        #region Eval settings
        /// <summary>
        /// Write eval setting to program INI
        /// </summary>
        private void WriteEvalSettings()
        {
            // Eval installs get TSJShowHowToEnable set to 0 under Preferences.
            if (Program.context.Eval)
            {
                // PRO-23006
                // turn off "how to enable" window for eval
                WritePrivateProfileString(Sec_Preferences, "TSJShowHowToEnable", "0", INIFile);
            }
        }
        #endregion

        /// <summary>
        /// Write an install date to program INI if none is present yet
        /// </summary>
        private void WriteInstallDate()
        {
            StringBuilder sb = new StringBuilder(255);
            // Reads at most 15 characters, which is enough for the MM-dd-yyyy date written below.
            GetPrivateProfileString(Sec_Install, "InstallDate", "", sb, 16, INIFile);
            if (sb.ToString().Trim().Length > 0)
            {
                return;
            }
            string thisdate = DateTime.Today.ToString("MM-dd-yyyy");
            WritePrivateProfileString(Sec_Install, "InstallDate", thisdate, INIFile);
        }
        #endregion
        #region INI Constants
        /// <summary>
        /// Section names shared by all writers; the profile API matches section names
        /// case-insensitively, so initialization and Initialization name the same section.
        /// </summary>
        private const string Sec_Updates       = "Updates";
        private const string Sec_Networking = "Networking";
        private const string Sec_DataPaths = "DataPaths";
        private const string Sec_WorkStation = "WorkStation";
        private const string Sec_Initialization = "initialization";
        private const string Sec_Install = "Install";
        private const string Sec_Dirs = "Dirs";
        private const string Sec_UninstallInfo = "UninstallInfo";
        private const string Sec_Preferences = "Preferences";
        #endregion
    }
}
