/*
 * Configures log4net in code instead of from a config file. It attaches one size-based rolling
 * file appender to the root logger at Debug level, writing under the user's LocalAppData folder
 * with the tax year in the file name. Setup must run before logging is used, and each call adds
 * one more appender to the root.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using System;
using System.IO;

namespace ProSeriesInstaller
{
    public class Logger
    {
        public static void Setup(string taxYear)
        {
            Hierarchy hierarchy = (Hierarchy)LogManager.GetRepository();

            // Pattern for the log lines
            PatternLayout patternLayout = new PatternLayout();
            // %M and %C add the calling method and class, and %-5level pads the level to five
            // characters.
            patternLayout.ConversionPattern = "%date [%thread] %-5level [%M %C] - %message%newline";
            patternLayout.ActivateOptions();

            // A rolling pattern for the log file
            RollingFileAppender roller = new RollingFileAppender();
            roller.AppendToFile = true;
            roller.File = GetLogFileName(taxYear);
            roller.Layout = patternLayout;
            // When the file reaches 1MB it is rolled to numbered backups, keeping at most five.
            // StaticLogFileName keeps writing to the same base name.
            roller.MaxSizeRollBackups = 5;
            roller.MaximumFileSize = "1MB";
            roller.RollingStyle = RollingFileAppender.RollingMode.Size;
            roller.StaticLogFileName = true;
            roller.ActivateOptions();
            hierarchy.Root.AddAppender(roller);

            // Debug lets messages of every level from Debug upward through.
            hierarchy.Root.Level = Level.Debug;
            hierarchy.Configured = true;
        }

        internal static string GetLogFileName(string taxYear)
        {
            // A null or empty year just drops the year from the file name.
            if (string.IsNullOrEmpty(taxYear))
            {
                taxYear = "";
            }
            // If LocalAppData is unset, the null variable concatenates as empty, leaving a
            // root-relative path.
            return Environment.GetEnvironmentVariable("LocalAppData") + @"\IntuitProSeriesTY" + taxYear + "Installer.log";
        }
    }
}
