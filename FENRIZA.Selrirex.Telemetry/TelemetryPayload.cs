/*
 * Collects one telemetry event through chained calls, each of which changes this object and
 * returns it. Dispatch then hands the scenario, message identifier and key/value pairs to the
 * logging service. The app id and version are looked up through Factory only at Dispatch time, so
 * the host's registrations must be in place by then, not when the payload is built.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using CLSCLientLibrary;
    using Interfaces;

    /// <summary>
    /// Builds one event; Dispatch sends it to the logging service without waiting.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("5C0F4E0B-2A57-4C8B-9E3D-6B1E4A7D2F90")]
    [ComDefaultInterface(typeof(ITelemetryPayload))]
    public class TelemetryPayload : ITelemetryPayload
    {
        private readonly string appContext;
        /// <summary>
        /// Keys are compared case-sensitively, so "Id" and "id" are sent as two entries.
        /// </summary>
        private readonly IDictionary<string, string> values = new Dictionary<string, string>();
        private string scenario;
        private string messageIdentifier;

        /// <summary>
        /// COM creation needs this parameterless constructor; the app context is then empty.
        /// </summary>
        public TelemetryPayload() : this(string.Empty)
        {
        }

        public TelemetryPayload(string appContext)
        {
            this.appContext = appContext;
        }

        public ITelemetryPayload WithScenario(string scenario)
        {
            this.scenario = scenario;
            return this;
        }

        public ITelemetryPayload WithMessageIdentifier(string messageIdentifier)
        {
            this.messageIdentifier = messageIdentifier;
            return this;
        }

        /// <summary>
        /// A repeated key keeps only the last value.
        /// </summary>
        public ITelemetryPayload WithKeyAndValue(string key, string value)
        {
            this.values[key] = value;
            return this;
        }

        /// <summary>
        /// Keeps only the SHA-256 of the value, as lowercase hex.
        /// </summary>
        public ITelemetryPayload WithKeyAndHashedValue(string key, string value)
        {
            using (var sha = SHA256.Create())
            {
                // A null value hashes like an empty string; the stored result is always 64 hex
                // digits.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                this.values[key] = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }

            return this;
        }

        /// <summary>
        /// Values are not cleared, so a second Dispatch sends the same event again.
        /// </summary>
        public ITelemetryPayload Dispatch()
        {
            var basicData = new Dictionary<string, string>
            {
                { "appid", Factory.GetInstance<IApplicationUidProvider>().GetUid() },
                { "appversion", Factory.GetInstance<IApplicationInfo>().AppVersion }
            };

            TrinityServiceFactory.GetTrinityLoggingService(string.Empty, ApplicationUid.AppName, this.appContext)
                .LogAsync(this.scenario, this.messageIdentifier, MessageType.Info, basicData, this.values);

            return this;
        }
    }
}
