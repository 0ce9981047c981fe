/*
 * Declares the contracts for a telemetry component: configuration, a fluent payload builder,
 * stores for user and PII data, reporting of server and network details, a telemetry level
 * preference, and key-value config storage. A payload is obtained from the factory with an app
 * context and message identifier, then built up through chained calls that each return the
 * payload, ending in Dispatch. Interfaces with Guid, ComVisible and IUnknown attributes are
 * callable from COM clients.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FENRIZA.Selrirex.Telemetry.Interfaces
{
    /// <summary>
    /// Interfaces declared with no access modifier are internal, so only code in this assembly can
    /// use them.
    /// </summary>
    interface ITelemetryConfiguration
    {
        int AllowedBuckets { get; }
        int TotalBuckets { get; }
        string TrinityUrl { get; }
        ThrottleConfigValue GetMessageThrottle(string message);
    }

    /// <summary>
    /// COM clients bind to this fixed GUID and to the member order in the vtable, so changing
    /// either, or inserting a member, breaks existing callers.
    /// </summary>
    [Guid("AE6E6EC7-ADD2-44B5-AAFB-0718523C8A09")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITelemetryPayloadFactory
    {
        ITelemetryPayload CreateTelemetryPayload(string appContext, string messageIdentifier);
    }

    [Guid("CE89B791-DB73-43B2-AD70-2F2366950EBB")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITelemetryPayload
    {
        /// <summary>
        /// Each With method returns ITelemetryPayload, so a caller can chain scenario, identifier
        /// and key-value pairs before calling Dispatch.
        /// </summary>
        ITelemetryPayload WithScenario(string scenario);

        ITelemetryPayload WithMessageIdentifier(string messageIdentifier);

        ITelemetryPayload WithKeyAndValue(string key, string value);

        ITelemetryPayload WithKeyAndHashedValue(string key, string value);

        ITelemetryPayload Dispatch();
    }

    interface IUserStore
    {
        void AddUserInfo(string key, string value);
        string GetUserInfo(string key);
    }

    interface IPIIStore
    {
        IDictionary<string, string> GetPIIInfo();
        void AddPIIInfo(string key, string value);
    }

    interface IServerInfo
    {
        void ReportServerProtocolDetailsToServiceAsync();
        void AppendAdditionalInfo(string key, string value);
    }

    [Guid("004FE8AB-B6B4-4285-89B8-C8B2E989E74D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetworkAdapterInfo
    {
        void ReportNetworkInfoToService();
    }

    [Guid("2DF5A051-C685-4002-958A-6BFC5A1DF026")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUserInfo
    {
        void AddUserInfo(string key, string value);

        void AddUserLoginStatus(string key, LoginStatus value);
    }

    [Guid("F4DF142A-F7CC-461B-B859-A8F4684AA0B2")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPIIInfo
    {
        void AddPII(string key, string value);
    }

    [Guid("CEB0E1B3-A510-4BB6-A1FD-50BCB38C8A73")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITelemetryPreferences
    {
        /// <summary>
        /// The numeric values rise with how much data may be sent: None is 0, NonPII is 1 and PII
        /// is 2.
        /// </summary>
        TelemetryLevel CurrentTelemetryLevel { get; }

        void SetTelemetryLevel(TelemetryLevel level);
    }

    public interface ITelemetryStorage
    {
        string GetConfigValue(string parameterName);

        void SetConfigValue(string paramaterName, string parameterValue);
    }

    /// <summary>
    /// Because LoggedIn is 0, an uninitialised LoginStatus reads as LoggedIn.
    /// </summary>
    public enum LoginStatus
    {
        LoggedIn = 0,

        NotLoggedIn = 1
    }

    public enum TelemetryLevel
    {
        None = 0,

        NonPII = 1,

        PII = 2
    }

    [Flags]
    public enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }
}
