/*
 * Serializes one telemetry event with Newtonsoft.Json into a string of the form
 * {"event":{...,"payload":{...}}}. The event object holds appname, every basic-data pair, then
 * scenario, message and messagetype, and the payload object holds the additional-data pairs; a
 * null dictionary simply adds nothing. On any exception the error is logged and an empty string is
 * returned.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    using CLSCLientLibrary;
    using Interfaces;
    using Newtonsoft.Json;

    public class JsonFormatter
    {

        #region [FormatData]
        public static string FormatData(string scenario, string message, string appName, MessageType type, IDictionary<string, string> basicdata, IDictionary<string, string> additionalData)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter stringWriter = new StringWriter(sb);
            try
            {
                // Disposing the writer closes it, and Newtonsoft's writer then writes the ends of
                // the still-open payload, event and outer objects, which is why no WriteEndObject
                // appears; the text is read only after this block.
                using (var jsonWriter = new JsonTextWriter(stringWriter))
                {
                    jsonWriter.WriteStartObject();
                    jsonWriter.WritePropertyName("event");
                    jsonWriter.WriteStartObject();

                    jsonWriter.WritePropertyName("appname");
                    jsonWriter.WriteValue(appName);

                    if (basicdata != null)
                    {
                        foreach (var keyValue in basicdata)
                        {
                            jsonWriter.WritePropertyName(keyValue.Key);
                            jsonWriter.WriteValue(keyValue.Value);
                        }
                    }

                    jsonWriter.WritePropertyName("scenario");
                    jsonWriter.WriteValue(scenario);

                    jsonWriter.WritePropertyName("message");
                    jsonWriter.WriteValue(message);

                    jsonWriter.WritePropertyName("messagetype");
                    // The text is the ToString form of type.
                    jsonWriter.WriteValue(type.ToString());

                    jsonWriter.WritePropertyName("payload");
                    jsonWriter.WriteStartObject();

                    if (additionalData != null)
                    {
                        foreach (var keyValue in additionalData)
                        {
                            jsonWriter.WritePropertyName(keyValue.Key);
                            jsonWriter.WriteValue(keyValue.Value);
                        }
                    }
                }
                // The StringWriter still returns its buffered text after the JSON writer has
                // closed it.
                return stringWriter.ToString();
            }
            catch (Exception ex)
            {
                ILogger logger = Factory.GetInstance<ILogger>();
                logger.LogError("exception occured while formatting msg to json format", ex.Message);
                return string.Empty;
            }
        }
        #endregion

    }
}
