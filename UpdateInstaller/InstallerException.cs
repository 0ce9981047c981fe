using System;

namespace UpdateInstaller
{
    /// <summary>
    /// A failure of the install that is not a download.
    /// </summary>
    public class InstallerException : Exception
    {
        public InstallerException(string message) : base(message)
        {
        }

        public InstallerException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// A failed download; the WebException is the InnerException.
    /// </summary>
    public class InstallerWebException : InstallerException
    {
        public InstallerWebException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
