namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.Configuration;
    using Interfaces;

    /// <summary>
    /// TrinityUrl comes from the appSettings key TrinityUrl, which an environment variable of the
    /// same name overrides. No throttling is configured.
    /// </summary>
    internal class TelemetryConfiguration : ITelemetryConfiguration
    {
        private const string DefaultTrinityUrl = "https://logging.example/Supportability/MilestoneLoggerServlet";

        public int AllowedBuckets => 100;

        public int TotalBuckets => 100;

        public string TrinityUrl =>
            Environment.GetEnvironmentVariable("TrinityUrl")
            ?? ConfigurationManager.AppSettings["TrinityUrl"]
            ?? DefaultTrinityUrl;

        public ThrottleConfigValue GetMessageThrottle(string message)
        {
            return new ThrottleConfigValue();
        }
    }

    public class ThrottleConfigValue
    {
    }
}
