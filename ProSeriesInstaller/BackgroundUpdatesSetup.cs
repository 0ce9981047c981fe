using System;
using System.Diagnostics;
using System.IO;
using log4net;
using UpdateInstaller;
using UpdateInstaller.Utilities;
using ProSeriesInstaller.WindowsTaskScheduler;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Creates a scheduled task that runs the background updater, with one task per workstation,
    /// product line and tax year. It then enables or disables the task to match the user's choice.
    /// </summary>
    class BackgroundUpdatesSetup
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(BackgroundUpdatesSetup));
        private readonly InstallContext _Context;
        internal IWindowsTaskSchedulerWrapper _TaskScheduler { get; set; }
        private static readonly string kBackgroundUpdaterTaskNamePrefix = @"\ProSeries\BackgroundUpdater";

        internal BackgroundUpdatesSetup(InstallContext context)
        {
            _Context = context;

            // The scheduler wrapper is given the same 32bit folder that holds the updater
            // executable.
            _TaskScheduler = new WindowsTaskSchedulerWrapper(Path.Combine(_Context.TargetDir, @"32bit"));
        }

        /// <summary>
        /// Builds the background updater task name. If no workstation ID is given, it is read from the network.
        /// </summary>
        public string GetBackgroundUpdaterTaskName(string workstationId = null)
        {
            // There is no way to get the true workstation ID at this point since we havent loaded datapath yet.
            if (workstationId == null)
            {
                workstationId = ProgramINI.GetWorkstationIDFromNetwork();
            }

            string suffix = "";
            if (_Context.TDInstall)
                suffix = "ReleaseTaxDebug";
            else if (_Context.Debug)
                suffix = "Debug";

            // Example: workstation "3", Core, no debug, TaxYearShort "22" gives
            // "\ProSeries\BackgroundUpdater3Core22". There are no separators. TDInstall wins over
            // Debug.
            return kBackgroundUpdaterTaskNamePrefix + workstationId + (_Context.Basic ? "Basic" : "Core") + suffix + _Context.TaxYearShort;
        }

        public string BackgroundUpdaterExePath
        {
            get
            {
                return Path.Combine(_Context.TargetDir, @"32bit",
                               @"ProSeriesBackgroundUpdater.exe");
            }
        }

        private string GetBackgroundUpdaterArguments()
        {
            // Trailing backslashes are trimmed, so "C:\ProSeries\" is passed as "C:\ProSeries".
            string dataPath = Path.GetFullPath(_Context.TargetDir).TrimEnd(new[] { '\\' });

            string productLine = _Context.Basic ? "Basic" : "Core";

            // Example: -p 'C:\ProSeries' -y 22 -s Core. The path is quoted because it may contain
            // spaces.
            return @"-p '" + dataPath + @"' -y " + _Context.TaxYearShort + @" -s " + productLine;
        }

        /// <summary>
        /// 1. Check for existing task. If it exists, delete it.
        /// 2. Create task. 
        /// 3. Check status of task and compare against shouldBeEnabled flag
        /// 4. If task status does not match expectations, either enable or disable currently
        ///    task in an attempt to get it into the correct state.
        /// </summary>
        public bool SetupBackgroundUpdater(bool shouldBeEnabled)
        {
            try
            {
                // remove left over devices, but only for an install on the network
                if (_Context.NetworkInstall && !_Context.AdminInstall && int.TryParse(ProgramINI.GetWorkstationIDFromNetwork(), out int wsID))
                {
                    // Deletes tasks named for workstation IDs 2 up to one below this workstation's
                    // ID. A non-numeric ID skips this step.
                    for (int i = 2; i < wsID; i++)
                        _TaskScheduler.DeleteTask(GetBackgroundUpdaterTaskName(i.ToString()));
                }
                // The task is deleted before it is created, so an existing task of this name is
                // replaced. The delete result is not checked.
                _TaskScheduler.DeleteTask(GetBackgroundUpdaterTaskName());
                // Create.
                WindowsTaskSchedulerStatus taskStatus = CreateBackgroundUpdaterTask();
                if (taskStatus != WindowsTaskSchedulerStatus.eReady)
                {
                    // A task that is not Ready after creation counts as a failure, and no enable
                    // or disable is tried.
                    return false;
                }

                // Set.
                string onOff = shouldBeEnabled ? "Enabling" : "disabling";
                _Logger.Info(onOff + " background updater task");
                return EnableOrDisableIfNeeded(taskStatus, shouldBeEnabled);
            }
            catch (Exception e)
            {
                // Exceptions are logged, sent to telemetry and turned into false, so the caller's
                // install continues.
                _Logger.Error("Unexpected exception while creating background updater task", e);
                WebTelemetryWrapper.Instance.CreatePayload("FailedToCreateBackgroundUpdaterTask-Exception", "diagnostics", "appinfo")
                    .WithKeyAndValue("ExceptionMessage", e.Message)
                    .WithKeyAndValue("StackTrace", e.StackTrace)
                    .Dispatch();
                return false;
            }
        }

        private WindowsTaskSchedulerStatus CreateBackgroundUpdaterTask()
        {
            string wrappedExePath = @"'" + BackgroundUpdaterExePath + @"' " + GetBackgroundUpdaterArguments();

            _Logger.Info("Creating BackgroundUpdater task: " + wrappedExePath);

            // This only warns. Creation is still attempted with the long command.
            if (wrappedExePath.Length > 255)
            {
                _Logger.Warn(@"If the path to the updater / proseries is too long, task creation will fail");
            }

            // Success is judged by reading the status back. The scheduler output is used only for
            // the log and telemetry.
            string output = _TaskScheduler.CreateMinutelyTask(GetBackgroundUpdaterTaskName(), wrappedExePath, 30);
            WindowsTaskSchedulerStatus createStatus = _TaskScheduler.GetStatus(GetBackgroundUpdaterTaskName());

            if (createStatus != WindowsTaskSchedulerStatus.eReady)
            {
                _Logger.Warn("Failed to create the BackgroundUpdater Task: " + output);
                WebTelemetryWrapper.Instance.CreatePayload("FailedToCreateBackgroundUpdaterTask", "diagnostics", "appinfo")
                    .WithKeyAndValue("Output", output)
                    .Dispatch();
            }

            return createStatus;
        }

        /// <summary>
        /// Depending on whether or not we need the task to be enabled, check its status and possibly update it.
        /// </summary>
        private bool EnableOrDisableIfNeeded(WindowsTaskSchedulerStatus status, bool bShouldBeEnabled)
        {
            // A change is needed only for Disabled when the task should run, or for Ready or
            // Running when it should not. Any other status returns true unchanged.
            bool bNeedsChange = (status == WindowsTaskSchedulerStatus.eDisabled && bShouldBeEnabled) ||
                                (status == WindowsTaskSchedulerStatus.eReady && !bShouldBeEnabled) ||
                                (status == WindowsTaskSchedulerStatus.eRunning && !bShouldBeEnabled);
            if (!bNeedsChange)
            {
                _Logger.Debug("No need to update the task");
                return true;
            }
            else
            {
                _TaskScheduler.EnableTask(GetBackgroundUpdaterTaskName(), bShouldBeEnabled);

                // After enabling, a task is expected to be Ready, not Running.
                WindowsTaskSchedulerStatus expectedTaskState = bShouldBeEnabled ? WindowsTaskSchedulerStatus.eReady : WindowsTaskSchedulerStatus.eDisabled;
                if (_TaskScheduler.GetStatus(GetBackgroundUpdaterTaskName()) != expectedTaskState)
                {
                    // unable to enable or disable as expected
                    string onOff = bShouldBeEnabled ? "enable" : "disable";
                    _Logger.Warn("Failed to " + onOff + " the BackgroundUpdater task");
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
