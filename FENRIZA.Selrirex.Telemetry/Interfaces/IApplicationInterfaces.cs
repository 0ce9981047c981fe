namespace FENRIZA.Selrirex.Telemetry.Interfaces
{
    /// <summary>
    /// Writes the library's diagnostics; the arguments fill the format's placeholders.
    /// </summary>
    public interface ILogger
    {
        void LogDebug(string tag, string format, params object[] args);

        void LogError(string tag, string format, params object[] args);
    }

    public interface IApplicationInfo
    {
        string PersistPathVersionIndependent { get; }

        string AppVersion { get; }
    }

    public interface IApplicationUidProvider
    {
        string GetUid();
    }

    /// <summary>
    /// Handed in by the host program through Factory.Register; keys such as "applicationversion",
    /// "datapath" and "hfid".
    /// </summary>
    public interface IApplicationDataStore
    {
        string GetAppInfoValueByKey(string key);
    }
}
