/*
 * Sends telemetry events as HTTP POST requests to the URL read from the telemetry configuration;
 * JsonFormatter formats each event as JSON with the app name given at construction. LogAsync
 * starts a WebClient upload and returns; when the upload ends, UploadDataCallback maps the result
 * to SUCCESS or FAILURE and calls the callback that SendDataAsync saved in a field. LogSync posts
 * with HttpWebRequest and blocks for the response, returning a CLSResponse marked SUCCESS only for
 * HTTP 200. Overloads without a scenario use "diagnostics", and exceptions on both paths are
 * logged rather than thrown.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using CLSCLientLibrary;
    using CLSCLientLibrary.Interface;
    using FENRIZA.Selrirex.Telemetry.Interfaces;

    public class TrinityLoggingService : ICloudLoggingService
    {
        #region Private Fields

        private const string Method = "POST";
        ////  Callback function to which the response will be sent
        private Action<CLSCLientLibrary.Status> responseCallBack;

        private readonly string selrirexAppName;
        private readonly ILogger logger;

        #endregion

        #region [Constructor]

        public TrinityLoggingService(string appName)
        {
            ITelemetryConfiguration configuration = Factory.GetInstance<ITelemetryConfiguration>();
            // new Uri throws for a null or malformed configured URL, so construction fails rather
            // than a later post.
            this.CurrentCloudLoggingServiceUrl = new Uri(configuration.TrinityUrl);
            this.selrirexAppName = appName;
            this.logger = Factory.GetInstance<ILogger>();
        }
        #endregion

        #region [LogAsync]

        /// <summary>
        /// Returns as soon as the upload starts; UploadDataCallback hands the outcome to callBack,
        /// when one is given. If formatting fails, an empty body is posted.
        /// </summary>
        public void LogAsync(
            string scenario,
            string message,
            MessageType type,
            IDictionary<string, string> basicLogData,
            IDictionary<string, string> additionalLogData,
            Action<CLSResponse> callBack = null)
        {
            string data = JsonFormatter.FormatData(
                scenario,
                message,
                this.selrirexAppName,
                type,
                basicLogData,
                additionalLogData);

            try
            {
                // A null callBack passes null, so no callback runs; otherwise the upload's Status
                // is wrapped in a new CLSResponse.
                this.SendDataAsync(data, callBack == null ? null : (Action<Status>)(status => callBack(new CLSResponse { CLSStatus = status })));
            }
            catch (Exception ex)
            {
                ILogger logger = Factory.GetInstance<ILogger>();
                logger.LogError("exception occured while posting data to trinity", ex.Message);
            }
        }

        public void LogAsync(
            string message,
            MessageType type,
            IDictionary<string, string> basicLogData,
            IDictionary<string, string> additionalLogData,
            Action<CLSResponse> callBack = null)
        {
            // Same as the full overload, with the scenario fixed to "diagnostics".
            this.LogAsync("diagnostics", message, type, basicLogData, additionalLogData, callBack);
        }


        #endregion

        #region [LogSync]
        public CLSResponse LogSync(
            string scenario,
            string message,
            MessageType type,
            IDictionary<string, string> basicLogData,
            IDictionary<string, string> additionalLogData)
        {
            string data = JsonFormatter.FormatData(
                scenario,
                message,
                this.selrirexAppName,
                type,
                basicLogData,
                additionalLogData);

            // Its status stays at the default unless the response is 200 OK.
            CLSResponse response = new CLSResponse();

            HttpWebResponse httpResponse = null;
            try
            {
                httpResponse = this.SendDataSync(data);
                // HttpStatusCode.OK's name is "OK", so only status 200 counts and other 2xx codes
                // leave the default. Error codes make GetResponse throw a WebException, which the
                // catch logs.
                if (httpResponse.StatusCode.ToString().ToLower().Equals("OK".ToLower()))
                {
                    response.CLSStatus = Status.SUCCESS;
                }
            }
            catch (Exception ex)
            {
                ILogger logger = Factory.GetInstance<ILogger>();
                logger.LogError("exception occured while posting data to trinity", ex.Message);
            }
            finally
            {
                // Closing the response releases its connection; the response is null when the post
                // threw.
                httpResponse?.Close();
            }

            return response;
        }

        public CLSResponse LogSync(
            string message,
            MessageType type,
            IDictionary<string, string> basicLogData,
            IDictionary<string, string> additionalLogData)
        {
            // Same as the full overload, with the scenario fixed to "diagnostics".
            return this.LogSync("diagnostics", message, type, basicLogData, additionalLogData);
        }
        #endregion

        #region [SendDataAsync]

        private void SendDataAsync(
            string data,
            Action<CLSCLientLibrary.Status> responseCallBack = null)
        {
            // To keep it simple putting the call back in a local veriable
            this.responseCallBack = responseCallBack;

            // Passing to a local method with the call back and full log data
            this.PostToTrinityServiceAsync(data, responseCallBack);
        }
        #endregion

        #region [SendDataSync]

        private HttpWebResponse SendDataSync(string data)
        {
            return this.PostToTrinityServiceSync(data);
        }
        #endregion

        #region [PostToTrinityServiceAsync]

        private void PostToTrinityServiceAsync(string data, Action<Status> responseCallBack = null)
        {
            using (var client = new WebClient())
            {
                client.Headers.Add("Content-Type", "application/json");
                // Subscribed before the upload starts, so the completion of this upload reaches
                // the handler.
                client.UploadDataCompleted += this.UploadDataCallback;
                try
                {
                    // UTF-8, the encoding of JSON, as the synchronous post writes it.
                    byte[] dataInBytes = Encoding.UTF8.GetBytes(data);
                    client.UploadDataAsync(this.CurrentCloudLoggingServiceUrl, Method, dataInBytes);
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion

        #region [PostToTrinityServiceSync]

        private HttpWebResponse PostToTrinityServiceSync(string data)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(this.CurrentCloudLoggingServiceUrl);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = Method;

            HttpWebResponse httpResponse = null;

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                try
                {
                    streamWriter.Write(data);
                    streamWriter.Flush();
                    // The request stream must be closed before GetResponse so the body is
                    // complete; StreamWriter's default encoding here is UTF-8 without a byte order
                    // mark.
                    streamWriter.Close();
                    httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    streamWriter?.Dispose();
                    httpWebRequest = null;
                }
            }

            return httpResponse;
        }

        #endregion

        #region [GetUrlDecodedMessage]

        private string GetUrlDecodedMessage(string input)
        {
            // Decodes percent escapes and turns '+' into spaces.
            return System.Web.HttpUtility.UrlDecode(input);
        }
        #endregion

        /// <summary>
        /// Returns the URL where messages will be posted
        /// </summary>
        public System.Uri CurrentCloudLoggingServiceUrl
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the configuration file path.
        /// </summary>
        public string ConfigurationFilepath
        {
            get
            {
                // Always the empty string.
                return string.Empty;
            }
        }

        #region [UploadDataCallback]
        private void UploadDataCallback(object sender, UploadDataCompletedEventArgs e)
        {
            // WebClient reports a failed connection or an HTTP error status through e.Error;
            // either way the callback receives FAILURE.
            if (e.Error != null)
            {
                this.logger.LogError("Telemetry", "error doing a post {0}", e.Error);
                this.InvokeResponseCallBackFailure();
            }
            else
            {
                this.InvokeResponseCallBack(CLSCLientLibrary.Status.SUCCESS);
            }
        }
        #endregion

        #region [InvokeResponseCallBack]

        private void InvokeResponseCallBack(CLSCLientLibrary.Status status)
        {
            // Nothing runs when LogAsync was called without a callback.
            if (this.responseCallBack != null)
            {
                this.responseCallBack(status);
            }
        }

        private void InvokeResponseCallBackFailure()
        {
            this.InvokeResponseCallBack(CLSCLientLibrary.Status.FAILURE);
        }

        #endregion
    }
}
