/*
 * Collects network facts into a telemetry payload with scenario "diagnostics" and identifier
 * "networkinfo", then dispatches it. A WMI query picks one connected adapter; its speed becomes
 * whole megabits per second and its connection name becomes the network type. When the configured
 * data path lies on a network drive, a 5 MB file is written there, and the time to copy it back
 * locally gives the shared-folder speed in MB/s. Lookup and timing failures are logged and leave
 * defaults such as "Offline", "unknown" or "NA"; a dispatch failure is only logged. The class is
 * exposed to COM through INetworkAdapterInfo.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Runtime.InteropServices;
    using FENRIZA.Selrirex.Telemetry.Interfaces;

    /// <summary>
    /// Reports the active network adapter and the speed to the shared data folder.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("A9A64E95-8454-410A-BA27-FFB99BEB5976")]
    [ComDefaultInterface(typeof(INetworkAdapterInfo))]
    public class NetworkAdapterInfo : INetworkAdapterInfo
    {
        #region [Private Fields]

        /// <summary>
        /// These are the keys of the dictionary built by GetNetworkInfo; networkType also names its
        /// payload entry.
        /// </summary>
        private const string speed = "speed";
        private const string networkType = "networktype";
        private const int bytesPerKb = 1024;

        /// <summary>
        /// Replaced by the result of Dispatch after each report, so a second report builds on
        /// whatever Dispatch returned.
        /// </summary>
        private ITelemetryPayload payload;

        #endregion

        #region [Constructor]

        public NetworkAdapterInfo()
        {
            payload = new TelemetryPayload()
                .WithScenario("diagnostics")
                .WithMessageIdentifier("networkinfo");
        }

        #endregion

        #region [ReportNetworkInfoToService]

        public void ReportNetworkInfoToService()
        {
            // The adapter is looked up here and again inside GetSharedNetworkSpeed, so the WMI
            // query runs twice per report.
            ManagementObject activeNetwork = GetActiveNetwork();
            IDictionary<string, string> networkInfo = GetNetworkInfo(activeNetwork);
            try
            {
                payload = payload
                    .WithKeyAndValue("networkspeedinmbps", networkInfo[speed])
                    .WithKeyAndValue(networkType, networkInfo[networkType])
                    .WithKeyAndValue("sharednetworkspeed", GetSharedNetworkSpeed())
                    .Dispatch();
            }
            catch (Exception ex)
            {
                LogError("Error while despatching network adapter details.", ex);
            }
        }

        #endregion

        #region [GetActiveNetwork]

        private ManagementObject GetActiveNetwork()
        {
            ManagementObject activeNetwork = null;
            string query = @"SELECT * 
                                     FROM   Win32_NetworkAdapter 
                                     WHERE  Manufacturer != 'Microsoft' 
                                     AND ConfigManagerErrorCode = 0 
                                     AND NetConnectionStatus = 2
                                     AND NOT PNPDeviceID LIKE 'ROOT\\%'";
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(query))
                using (ManagementObjectCollection adapters = searcher.Get())
                {
                    // Among the matching adapters, the one with the lowest WMI Index wins; no
                    // match or a failed query leaves null.
                    activeNetwork = adapters
                        .Cast<ManagementObject>()
                        .OrderBy(adapter => Convert.ToUInt32(adapter.Properties["Index"].Value))
                        .ToList()
                        .FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                LogError("Error while retrieving active network connection", ex);
            }

            return activeNetwork;
        }

        #endregion

        #region [GetNetworkInfo]

        private IDictionary<string, string> GetNetworkInfo(ManagementObject managementObject)
        {
            // These defaults are reported when no adapter was found.
            var networkInfo = new Dictionary<string, string>
            {
                { speed, "Offline" },
                { networkType, "unknown" }
            };

            if (managementObject != null)
            {
                foreach (PropertyData property in managementObject.Properties)
                {
                    if (property.Name.Equals("Speed", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Speed is in bits per second, and long division by 1,000,000 truncates:
                        // 866,700,000 gives "866" and 1,000,000,000 gives "1000"; a null Speed
                        // converts to 0.
                        networkInfo[speed] = ((long)Convert.ToDouble(property.Value) / 1000000L).ToString();
                    }
                    else if (property.Name.Equals("NetConnectionID", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The connection's name is what gets reported as the network type.
                        networkInfo[networkType] = property.Value.ToString();
                    }
                }
            }

            return networkInfo;
        }

        #endregion

        #region [GetSharedNetworkSpeed]

        private string GetSharedNetworkSpeed()
        {
            // "NA" is returned when there is no active adapter, when the data path is not on a
            // network drive, or when anything throws, including a failed copy.
            string sharedSpeed = "NA";
            try
            {
                if (GetActiveNetwork() == null)
                {
                    return sharedSpeed;
                }

                string dataPath = GetPath("datapath");
                if (!IsNetworkDrive(dataPath))
                {
                    return sharedSpeed;
                }

                // 5120 KB, which becomes a 5,242,880-byte file once multiplied by bytesPerKb.
                int dataInKb = 5120;
                TimeSpan copyTime = GetTimeToCopyFile(dataPath, dataInKb);
                sharedSpeed = CalculateSpeed(dataInKb, copyTime);
            }
            catch (Exception ex)
            {
                LogError("Error while calculating network speed", ex);
            }

            return sharedSpeed;
        }

        #endregion

        #region [CalculateSpeed]

        private string CalculateSpeed(int dataInKb, TimeSpan timeSpan)
        {
            // Example: a copy taking 2000 ms gives 5120 / 2 = 2560 KB/s, and 2560 / 1024 rounds to
            // 2.5, so "2.5" MB/s is returned. Rates of 1 KB/s or less give "NA", and the text
            // follows the current culture's number format.
            double kbPerSecond = dataInKb / (timeSpan.TotalMilliseconds / 1000d);
            string result = "NA";
            if (kbPerSecond > 1d)
            {
                result = Math.Round(kbPerSecond / 1024d, 2).ToString();
            }

            return result;
        }

        #endregion

        #region [GetTimeToCopyFile]

        private TimeSpan GetTimeToCopyFile(string networkPath, int dataInKb)
        {
            // The file name is appended directly, so the data path must already end with a
            // directory separator; the local copy goes to the process's current directory.
            string networkFile = networkPath + "lansize.txt";
            string localFile = "lansize.txt";
            using (FileStream stream = File.Create(networkFile))
            {
                // The file is sized before the stopwatch starts, so creating it is not part of the
                // measured time.
                stream.SetLength(dataInKb * bytesPerKb);
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            try
            {
                File.Copy(networkFile, localFile, true);
            }
            catch (Exception ex)
            {
                // A failed copy has no speed: the caller reports "NA".
                LogError("Error while copying file from network folder", ex);
                throw;
            }
            finally
            {
                // Stopping here keeps the deletes out of the measurement; both files are removed
                // whether or not the copy succeeded.
                stopwatch.Stop();
                File.Delete(networkFile);
                File.Delete(localFile);
            }

            return stopwatch.Elapsed;
        }

        #endregion

        #region [IsNetworkDrive]

        private bool IsNetworkDrive(string networkPath)
        {
            bool isNetwork;
            // A leading backslash is taken as a UNC path and counted as network without further
            // checks.
            if (networkPath.StartsWith(@"\"))
            {
                isNetwork = true;
            }
            else
            {
                // The first three characters, such as "D:\", name the drive root. A shorter path,
                // including the empty string GetPath returns on failure, throws here, and the
                // caller ends with "NA".
                string root = networkPath.Substring(0, 3);
                DriveInfo drive = new DriveInfo(root);
                isNetwork = drive.DriveType == DriveType.Network;
            }

            return isNetwork;
        }

        #endregion

        #region [GetPath]

        /// <summary>
        /// Reads a value from the application data store; any failure is logged and leaves an empty
        /// string.
        /// </summary>
        private static string GetPath(string key)
        {
            string val = string.Empty;
            try
            {
                IApplicationDataStore appInfoDataStore = Factory.GetInstance<IApplicationDataStore>();
                val = appInfoDataStore.GetAppInfoValueByKey(key);
            }
            catch (Exception ex)
            {
                LogError("Error while getting the path from appStore", ex);
            }

            return val;
        }

        #endregion

        #region [LogError]

        private static void LogError(string msg, Exception ex)
        {
            ILogger logger = Factory.GetInstance<ILogger>();
            // Logged under "NETWORKINFO", with the message followed directly by the full exception
            // text.
            logger.LogError("NETWORKINFO", "{0}{1}", msg, ex.ToString());
        }

        #endregion
    }
}
