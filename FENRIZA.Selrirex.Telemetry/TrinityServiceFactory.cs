/*
 * Hands out a new TrinityLoggingService on each call, built from the app name alone; the token and
 * app context do not reach the service.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using CLSCLientLibrary.Interface;
    using FENRIZA.Selrirex.Telemetry.Interfaces;

    public class TrinityServiceFactory
    {
        #region [GetTrinityLoggingService]

        public static ICloudLoggingService GetTrinityLoggingService(string token, string appname, string appcontext)
        {
            return GetTrinityService(token, appname, appcontext);
        }
        #endregion

        private static ICloudLoggingService GetTrinityService(string token, string appname, string appcontext)
        {
            return new TrinityLoggingService(appname);
        }
    }
}
