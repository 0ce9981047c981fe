using System;
using System.Configuration;
using System.Net;

namespace UpdateInstaller.Utilities
{
    public static class CheckInternet
    {
        private const string HelpAddress = "https://proconnect.intuit.com/proseries/training/";

        /// <summary>
        /// True when the address of the setting InternetCheckUrl (appSettings, overridden by an
        /// environment variable of the same name) answers.
        /// </summary>
        public static bool CheckInternetProSeries()
        {
            string url = Environment.GetEnvironmentVariable("InternetCheckUrl")
                ?? ConfigurationManager.AppSettings["InternetCheckUrl"]
                ?? HelpAddress;
            try
            {
                var request = WebRequest.Create(url);
                request.Timeout = 15000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex)
            {
                // A server that answers with an error status is still reachable.
                return ex.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetHelpLink()
        {
            return "The installer could not connect to the internet. Please check that:\n" +
                   "  -your computer is connected to the internet\n" +
                   "  -your firewall or proxy settings allow the installer to connect\n" +
                   "For more help, visit " + HelpAddress;
        }
    }
}
