using FENRIZA.Selrirex.Telemetry;
using FENRIZA.Selrirex.Telemetry.Interfaces;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Creates the installer's telemetry payloads; the telemetry library reads the application
    /// version and data path from the install context.
    /// </summary>
    public class WebTelemetryWrapper
    {
        public static WebTelemetryWrapper Instance { get; } = new WebTelemetryWrapper();

        private readonly ITelemetryPayloadFactory factory = new TelemetryPayloadFactory();

        private WebTelemetryWrapper()
        {
            Factory.Register<IApplicationDataStore>(new ContextDataStore());
        }

        public ITelemetryPayload CreatePayload(string messageIdentifier, string scenario, string appContext)
        {
            return factory.CreateTelemetryPayload(appContext, messageIdentifier).WithScenario(scenario);
        }

        private class ContextDataStore : IApplicationDataStore
        {
            public string GetAppInfoValueByKey(string key)
            {
                switch (key)
                {
                    case "applicationversion": return Program.context.TaxYearLong;
                    case "datapath": return Program.context.NetworkTargetDir;
                    default: return string.Empty;
                }
            }
        }
    }
}
