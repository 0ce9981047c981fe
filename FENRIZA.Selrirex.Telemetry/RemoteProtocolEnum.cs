namespace FENRIZA.Selrirex.Telemetry
{
    /// <summary>
    /// The Protocol field of FILE_REMOTE_PROTOCOL_INFORMATION: a four-byte network provider type.
    /// </summary>
    public enum RemoteProtocolEnum : int
    {
        Smb = 0x00020000
    }
}
