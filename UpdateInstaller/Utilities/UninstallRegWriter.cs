using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UpdateInstaller.Utilities
{
    /// <summary>
    /// Records what the uninstaller removes: under the section [tag] of Uninstall.log, one
    /// "kind=value" line per value (kinds File, Reg, Shell, Directory).
    /// </summary>
    public class UninstallRegWriter
    {
        private static string uninstallLog;
        private readonly string tag;
        private readonly List<string> lines = new List<string>();

        /// <summary>
        /// The log is Uninstall.log in the target folder, which ends with a separator.
        /// </summary>
        public static void InitalizeUninstallReg(string targetDir)
        {
            uninstallLog = targetDir + "Uninstall.log";
        }

        public UninstallRegWriter(string tag)
        {
            this.tag = tag;
        }

        public void SetStringValues(string kind, IEnumerable<string> values)
        {
            lines.AddRange(values.Select(value => kind + "=" + value));
        }

        /// <summary>
        /// Appends the lines at the end of the tag's section, which is added when missing; the
        /// rest of the file stays as it is.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(uninstallLog));
            var content = File.Exists(uninstallLog) ? File.ReadAllLines(uninstallLog).ToList() : new List<string>();
            string header = "[" + tag + "]";
            int start = content.FindIndex(line => line.Trim().Equals(header, StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                content.Add(header);
                content.AddRange(lines);
            }
            else
            {
                int end = content.FindIndex(start + 1, line => line.TrimStart().StartsWith("["));
                content.InsertRange(end < 0 ? content.Count : end, lines);
            }
            File.WriteAllLines(uninstallLog, content);
            lines.Clear();
        }
    }
}
