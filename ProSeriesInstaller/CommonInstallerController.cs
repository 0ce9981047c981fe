using log4net;

namespace ProSeriesInstaller
{
    internal class CommonInstallerController
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(CommonInstallerController));

        internal void ApplyProgramSettings(InstallContext context)
        {
            // Fixed Asset Manager installs and hosted installs (HOSTING_PROVIDER_NAME set) get no
            // background updater task.
            if (!context.Fam && !context.IsHosted)
            {
                SetupBackgroundUpdaterTask(context);
            }
        }
        private void SetupBackgroundUpdaterTask(InstallContext context)
        {
            _Logger.Info("Setup Background Updates");
            var backgroundUpdatesSetup = new BackgroundUpdatesSetup(context);

            // By default, background updates are enabled for this user's workstation. If they have
            // disabled it, leave background updates setup as disabled.
            bool disableBackgroundUpdates = ProgramINI.GetLastYearValue("Updates", "BGUpdatesUserSetting") == "0";
            // Only an explicit "0" disables updates; a missing or other value enables them. A
            // failed setup is ignored and does not stop the install.
            backgroundUpdatesSetup.SetupBackgroundUpdater(!disableBackgroundUpdates);
        }
        
    }
}
