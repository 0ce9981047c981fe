/*
 * Gathers application facts when constructed: the folder of the running assembly, two per-user
 * persistence folders, the application version and an identifier from the application data store,
 * and the host name with a domain flag. The version-dependent folder is a subfolder named after
 * the version, so the version must be read before that path is built. Failures in folder creation,
 * the identifier lookup and the host lookup are logged or ignored and leave empty or false values.
 * A failure reading the version escapes the constructor.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using Interfaces;
    using System;
    using System.IO;
    using System.Net;
    using System.Reflection;

    public class SelrirexApplication : IApplicationInfo
    {

        #region [Properties]
        public string ApplicationPath { get; private set; }

        public string PersistPathVersionIndependent { get; private set; }

        public string PersistPathVersionDependent { get; private set; }
        public string AppVersion { get; private set; }

        public bool IsInCorpDomain
        {
            get;
            private set;
        }
        public string MachineName
        {
            get;
            private set;
        }
        public string HfId
        {
            get;
            private set;
        }
        #endregion

        #region [Constructor]
        public SelrirexApplication()
        {
            // These defaults remain when the host lookup in Init fails.
            this.IsInCorpDomain = false;
            this.MachineName = string.Empty;
            this.HfId = string.Empty;
            this.Init();
        }
        #endregion

        #region [Init]
        private void Init()
        {


            // ApplicationPath is the folder of the executing assembly
            this.ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Path setup
            // PersistPathVersionIndependent can be used for files that is common for all years.
            this.PersistPathVersionIndependent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Intuit", "Selrirex");
            // A creation failure is only logged, so the path property is set even if the folder
            // does not exist.
            this.CreateDirectoryForPersist(this.PersistPathVersionIndependent);

            // Must run before the next path is built; a null version from the data store would
            // make Path.Combine throw and end construction.
            this.InitializeAppVersion();

            // PersistPathVersionDependent can be used for files that are year specific.
            this.PersistPathVersionDependent = Path.Combine(this.PersistPathVersionIndependent, this.AppVersion);
            this.CreateDirectoryForPersist(this.PersistPathVersionDependent);

            this.SetParametersForIntuitInternalUsers();

            this.HfId = this.InitializeHfId();
        }

        /// <summary>
        /// Returns the "hfid" value from the data store, or an empty string after logging if the
        /// lookup throws.
        /// </summary>
        private string InitializeHfId()
        {
            string val = string.Empty;
            try
            {
                IApplicationDataStore appInfoDataStore = Factory.GetInstance<IApplicationDataStore>();
                val = appInfoDataStore.GetAppInfoValueByKey("hfid");
            }
            catch (Exception ex)
            {
                ILogger logger = Factory.GetInstance<ILogger>();
                logger.LogError("SelrirexApplication", "Error while getting the HFID from appStore {0}", ex.ToString());
            }

            return val;
        }
        #endregion

        #region [InitializeAppVersion]

        private void InitializeAppVersion()
        {
            IApplicationDataStore appInfoDataStore = Factory.GetInstance<IApplicationDataStore>();
            // Unlike the hfid lookup, this call has no exception handling, so data store errors
            // propagate out of the constructor.
            this.AppVersion = appInfoDataStore.GetAppInfoValueByKey("applicationversion");
        }
        #endregion

        #region [CreateDirectoryForPersist]
        /// <summary>
        /// CreateDirectoryForPersist
        /// </summary>
        /// <param name="path">path string</param>
        private void CreateDirectoryForPersist(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception ex)
            {
                ILogger logger = Factory.GetInstance<ILogger>();
                logger.LogError("SelrirexApplication", "Error while creating directory for Persist {0}", ex.ToString());
            }
        }
        #endregion

        #region [SetParametersForIntuitInternalUsers]
        /// <summary>
        /// SetParametersForIntuitInternalUsers
        /// </summary>
        private void SetParametersForIntuitInternalUsers()
        {
            this.IsInCorpDomain = false;
            this.MachineName = string.Empty;
            try
            {
                // get host name
                this.MachineName = Dns.GetHostEntry(string.Empty).HostName;
                // An empty host name asks Dns.GetHostEntry for the local machine, and HostName is
                // its full DNS name; the flag is true only when that name ends with the fixed
                // corporate suffix, compared without regard to case.
                this.IsInCorpDomain = this.MachineName.EndsWith("corp.intuit.net", StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception)
            {
                // tons of things can go wrong with DNS, no need to do something in particular when we fail.
                // we will simply assume we are not in a corp env.
            }
        }
        #endregion
    }
}
