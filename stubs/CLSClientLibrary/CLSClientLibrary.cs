// Stand-in for the cloud logging client library, which cannot be had here: only the types and
// members that the telemetry library (FENRIZA.Selrirex.Telemetry) uses.
using System;
using System.Collections.Generic;

namespace CLSCLientLibrary
{
    public enum Status
    {
        SUCCESS,
        FAILURE
    }

    public enum MessageType
    {
        Info
    }

    public class CLSResponse
    {
        public Status CLSStatus { get; set; } = Status.FAILURE;
    }
}

namespace CLSCLientLibrary.Interface
{
    public interface ICloudLoggingService
    {
        void LogAsync(string scenario, string message, MessageType type, IDictionary<string, string> basicLogData, IDictionary<string, string> additionalLogData, Action<CLSResponse> callBack = null);

        void LogAsync(string message, MessageType type, IDictionary<string, string> basicLogData, IDictionary<string, string> additionalLogData, Action<CLSResponse> callBack = null);

        CLSResponse LogSync(string scenario, string message, MessageType type, IDictionary<string, string> basicLogData, IDictionary<string, string> additionalLogData);

        CLSResponse LogSync(string message, MessageType type, IDictionary<string, string> basicLogData, IDictionary<string, string> additionalLogData);
    }
}
