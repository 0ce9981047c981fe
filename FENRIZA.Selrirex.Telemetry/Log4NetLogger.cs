/*
 * Sends the library's ILogger calls to log4net, prefixing each message with its tag.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using Interfaces;
    using log4net;

    internal class Log4NetLogger : ILogger
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Log4NetLogger));

        public void LogDebug(string tag, string format, params object[] args)
        {
            Log.Debug(tag + ": " + Format(format, args));
        }

        public void LogError(string tag, string format, params object[] args)
        {
            Log.Error(tag + ": " + Format(format, args));
        }

        /// <summary>
        /// With no arguments the format is kept as is, so LogDebug("Net", "{0} ok") logs "Net: {0}
        /// ok" instead of throwing on the unmatched placeholder.
        /// </summary>
        private static string Format(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
