/*
 * On a background thread, opens the configured data path with the DirInfoExtension helpers and
 * records in a telemetry payload how that path is stored; the payload uses scenario "diagnostics"
 * and identifier "serverinfo". A path on a ready drive letter is reported with its drive type and
 * format. Otherwise the remote protocol query supplies the protocol name, version and flags. An
 * open or query failure reports only the Win32 error code. The helpers share one static handle, so
 * the open, the queries and the close run in order on that one thread, and the payload is
 * dispatched once per run unless an exception is thrown.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.IO;
    using System.Threading;
    using FENRIZA.Selrirex.Telemetry.Interfaces;

    /// <summary>
    ///  ServerInfo reports the drive and protocol details of the data path.
    /// </summary>

    public class ServerInfo: IServerInfo
    {
        #region [Private Fields]

        private ITelemetryPayload payload;
        /// <summary>
        /// Resolved once, when the instance is created.
        /// </summary>
        private readonly ILogger logger = Factory.GetInstance<ILogger>();

        #endregion

        #region [Constructor]

        public ServerInfo()
        {
            payload = new TelemetryPayload()
                .WithScenario("diagnostics")
                .WithMessageIdentifier("serverinfo");
        }

        #endregion

        #region AppendAdditionalInfo

        /// <summary>
        /// Keeps the returned payload, so entries accumulate until Dispatch.
        /// </summary>
        public void AppendAdditionalInfo(string key, string value)
        {
            payload = payload.WithKeyAndValue(key, value);
        }

        #endregion

        #region [GetPath]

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

        #region [ReportServerProtocolDetailsToServiceAsync]

        public void ReportServerProtocolDetailsToServiceAsync()
        {
            // The method returns at once; results appear only in the dispatched payload and the
            // log.
            Thread backgroundThread = new Thread(
                new ThreadStart(() =>
                {
                    try
                    {
                        int iError = 0;
                        string dataPath = GetPath("datapath");
                        var dirInfo = new DirectoryInfo(dataPath);
                        // 0 means the directory handle is open; any other value is the Win32
                        // error.
                        iError = dirInfo.OpenDirectory();
                        if (iError == 0)
                        {
                            DriveInfo drive = dirInfo.GetDriveInfo();

                            // A null drive means the final path had no drive letter, as with a UNC
                            // share. That case and a drive that is not ready both go to the remote
                            // protocol query.
                            if (drive != null && drive.IsReady)
                            {
                                AppendAdditionalInfo("datapathtype", drive.DriveType.ToString());
                                AppendAdditionalInfo("protocol", "NotApplicable");
                                AppendAdditionalInfo("flags", "NotApplicable");
                                AppendAdditionalInfo("windowserror", "NoError");
                                AppendAdditionalInfo("driveformat", drive.DriveFormat);
                                logger.LogDebug("SERVERINFO", "Local drive is used as datapath");
                            }
                            else
                            {
                                iError = dirInfo.TryGetRemoteProtocolInformation(out var info);
                                if (iError == 0)
                                {
                                    // Example: major version 3 and minor version 1 give the
                                    // protocol enum name followed by " 3.1". The flags are written
                                    // as a decimal number whose bits include loopback (1) and
                                    // offline (2).
                                    AppendAdditionalInfo("protocol", $"{info.Protocol} {info.ProtocolMajorVersion}.{info.ProtocolMinorVersion}");
                                    AppendAdditionalInfo("flags", $"{info.Flags}");
                                    AppendAdditionalInfo("windowserror", "NoError");
                                    AppendAdditionalInfo("driveformat", "NotApplicable");
                                    AppendAdditionalInfo("datapathtype", "Network");
                                    logger.LogDebug("SERVERINFO", "Network drive is used as datapath");
                                }
                                else
                                {
                                    //iError indicates the win32 error occured
                                    AppendAdditionalInfo("windowserror", $"{iError}");
                                    logger.LogError("SERVERINFO", "Win32 Error occured while trying to get remote protocol");
                                }
                            }
                            // Reached only after a successful open; the return value is not
                            // checked.
                            iError = dirInfo.CloseDirectory();
                        }
                        else
                        {
                            //iError indicates the win32 error occured
                            AppendAdditionalInfo("windowserror", $"{iError}");
                            logger.LogError("SERVERINFO", "Win32 Error occured while trying to open datapath");
                        }

                        // Reached after success and after Win32 errors alike, so every run that
                        // does not throw sends one payload.
                        payload = payload.Dispatch();
                    }
                    catch (Exception ex)
                    {
                        LogError("Error while adding server information payload", ex);
                    }
                })
            );
            // The apartment state must be set before Start; IsBackground lets the process exit
            // without waiting for this thread.
            backgroundThread.SetApartmentState(ApartmentState.STA);
            backgroundThread.IsBackground = true;
            backgroundThread.Start();
        }

        #endregion

        #region [LogError]

        private static void LogError(string msg, Exception ex)
        {
            ILogger logger = Factory.GetInstance<ILogger>();
            logger.LogError("SERVERINFO", "{0}{1}", msg, ex.ToString());
        }
        #endregion
    }   

    
}
