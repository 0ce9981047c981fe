/*
 * Lets COM clients start a payload with its app context and message identifier already set; the
 * scenario stays null until WithScenario is called.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System.Runtime.InteropServices;
    using Interfaces;

    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8E2B6D3A-41C7-4F0E-A9B5-37D2C8F16E04")]
    [ComDefaultInterface(typeof(ITelemetryPayloadFactory))]
    public class TelemetryPayloadFactory : ITelemetryPayloadFactory
    {
        public ITelemetryPayload CreateTelemetryPayload(string appContext, string messageIdentifier)
        {
            return new TelemetryPayload(appContext).WithMessageIdentifier(messageIdentifier);
        }
    }
}
