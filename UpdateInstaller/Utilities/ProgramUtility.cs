using System;
using System.Net;

namespace UpdateInstaller.Utilities
{
    public static class ProgramUtility
    {
        /// <summary>
        /// True on a machine of the company network, inferred from the host name suffix; a DNS
        /// failure counts as not internal.
        /// </summary>
        public static bool CheckInternalUser()
        {
            try
            {
                return Dns.GetHostEntry(string.Empty).HostName.EndsWith("corp.intuit.net", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
