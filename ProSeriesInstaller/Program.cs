/*
 * Installer entry point: parses the command line into the shared context, reads the config file
 * and starts logging. It then runs one of three paths: a silent install, the -td progress window,
 * or the interactive wizard. Exit code 1 means the user stopped at the conflicting-apps dialog or
 * the -td run failed; 0 otherwise.
 */
using System;
using System.Windows.Forms;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Install.exe [-AI] [-silent] [-mock] [-td name...] [config file]; the config file defaults
    /// to Config.dat in the current folder.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Shared by all pages and helpers; filled first from the arguments, then from the config
        /// file.
        /// </summary>
        public static InstallContext context = new InstallContext();

        [STAThread]
        public static int Main(string[] args)
        {
            string configFile = "Config.dat";
            bool silent = false;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg.Equals("-AI", StringComparison.OrdinalIgnoreCase))
                    context.AdminInstall = true;
                else if (arg.Equals("-silent", StringComparison.OrdinalIgnoreCase))
                    silent = true;
                else if (arg.Equals("-mock", StringComparison.OrdinalIgnoreCase))
                    context.MockInstall = true;
                else if (arg.Equals("-td", StringComparison.OrdinalIgnoreCase))
                {
                    // For example "-td a b Config.dat" adds a and b to TDInv and still takes
                    // Config.dat as the config file, because an argument ending in .dat stops the
                    // loop.
                    context.TDInstall = true;
                    // The inventory names follow -td up to the next option.
                    while (i + 1 < args.Length && !args[i + 1].StartsWith("-") && !args[i + 1].EndsWith(".dat", StringComparison.OrdinalIgnoreCase))
                        context.TDInv.Add(args[++i]);
                }
                else
                    configFile = arg;
            }

            // Must run before Logger.Setup, which is passed the TaxYearLong that the config sets.
            Utilities.ReadConfig(configFile);
            Logger.Setup(context.TaxYearLong);
            Utilities.Log("Starting the installer with " + string.Join(" ", args));

            if (!silent)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                using (var conflictingApps = new ConflictingApps(context.TaxYearShort))
                {
                    // Stops only when a conflicting app is running and the user closes the dialog
                    // other than with OK; silent installs skip this check.
                    if (conflictingApps.HasConflictingAppsRunning() && conflictingApps.ShowDialog() != DialogResult.OK)
                        return 1;
                }
            }

            if (silent)
            {
                new SilentInstallController(configFile).Install();
            }
            else if (context.TDInstall)
            {
                var progress = new TDProgress("Installing " + context.Title);
                progress.Show();
                if (!progress.run())
                    return 1;
                progress.ApplyProgramSettings();
                progress.InstallEntitlementClient();
                progress.RegisterFAMExportExe();
                progress.ShowFinishButton();
                Application.Run(progress);
            }
            else
            {
                Application.Run(new InstallWizard());
            }
            return 0;
        }
    }
}
