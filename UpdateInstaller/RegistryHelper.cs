using Microsoft.Win32;

namespace UpdateInstaller
{
    /// <summary>
    /// Writes and reads keys under HKEY_LOCAL_MACHINE in the registry view that each name gives.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// A value name and its text, written as a string value by the params overloads.
        /// </summary>
        public class SubKeyEntry
        {
            public string Name { get; }
            public string Value { get; }

            public SubKeyEntry(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }

        public static void Write64bitHiveKeys(string key, string valueName, string value, RegistryValueKind kind)
        {
            Write(RegistryView.Registry64, key, valueName, value, kind);
        }

        public static void Write32bitHiveKeys(string key, string valueName, string value, RegistryValueKind kind)
        {
            Write(RegistryView.Registry32, key, valueName, value, kind);
        }

        /// <summary>
        /// Each entry becomes a string value under the same key; an empty array writes nothing.
        /// </summary>
        public static void Write64bitHiveKeys(string key, params SubKeyEntry[] entries)
        {
            foreach (var entry in entries)
                Write(RegistryView.Registry64, key, entry.Name, entry.Value, RegistryValueKind.String);
        }

        public static void Write32bitHiveKeys(string key, params SubKeyEntry[] entries)
        {
            foreach (var entry in entries)
                Write(RegistryView.Registry32, key, entry.Name, entry.Value, RegistryValueKind.String);
        }

        /// <summary>
        /// The value as text, or defaultValue when the key or the value is missing.
        /// </summary>
        public static string Read64bitHiveKey(string key, string valueName, string defaultValue)
        {
            // Reads only the 64-bit view, so values written through Write32bitHiveKeys under a
            // redirected key are not seen here.
            using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var subKey = hklm.OpenSubKey(key))
            {
                return subKey?.GetValue(valueName)?.ToString() ?? defaultValue;
            }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it with any missing parents, and SetValue
        /// overwrites an existing value; writing under HKEY_LOCAL_MACHINE needs administrator
        /// rights.
        /// </summary>
        private static void Write(RegistryView view, string key, string valueName, string value, RegistryValueKind kind)
        {
            using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
            using (var subKey = hklm.CreateSubKey(key))
            {
                subKey.SetValue(valueName, value, kind);
            }
        }
    }
}
