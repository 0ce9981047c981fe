/*
 * Opens a directory by path through Win32 and queries the open handle for its final normalized
 * path, its drive and the remote file-system protocol serving it. The handle lives in one static
 * field shared by every DirectoryInfo, so callers must run OpenDirectory, then the queries, then
 * CloseDirectory as one sequence. The query methods work on that field rather than on the
 * DirectoryInfo they extend. Open and protocol queries return 0 or a Win32 error code, while the
 * path and drive queries return an empty string or null instead. NativeMethods holds the P/Invoke
 * declarations, and NativeWrapped adds buffer handling for the path call.
 */
namespace FENRIZA.Selrirex.Telemetry
{
    using System.Runtime.InteropServices;
    using System.Text;
    using System;
    using System.IO;
    

    public static class DirInfoExtension
    {
        /// <summary>
        /// Starts as the invalid handle value, which every query checks to tell whether a directory
        /// is open; CloseDirectory puts it back.
        /// </summary>
        public static nint g_handle = (nint)NativeMethods.INVALID_HANDLE_VALUE;

        public static int OpenDirectory(this DirectoryInfo dirInfo)
        {
            int iError = 0;
            try
            {
                // Requests no access rights, which is enough for querying metadata, and uses
                // backup semantics, which CreateFileW needs to open a directory rather than a
                // file; the read and write share flags let other openers still read and write the
                // folder.
                g_handle = NativeMethods.CreateFileW(dirInfo.FullName, 0, NativeMethods.FILE_SHARE_READ | NativeMethods.FILE_SHARE_WRITE, IntPtr.Zero, NativeMethods.OPEN_EXISTING, NativeMethods.FILE_FLAG_BACKUP_SEMANTICS, IntPtr.Zero);
                if (g_handle == NativeMethods.INVALID_HANDLE_VALUE)
                    iError = Marshal.GetLastWin32Error();
            }
            catch (Exception)
            {
                iError = Marshal.GetLastWin32Error();
            }
            return iError;
        }

        public static int CloseDirectory(this DirectoryInfo dirInfo)
        {
            int iError = 0;
            try
            {
                // The result is CloseHandle's own value, nonzero on success and zero on failure,
                // which is the opposite sense to OpenDirectory's; once the call returns, the field
                // is reset so later queries see no open directory.
                iError = NativeMethods.CloseHandle(g_handle);
                g_handle = (nint)NativeMethods.INVALID_HANDLE_VALUE;
            }
            catch (Exception)
            {
                iError = Marshal.GetLastWin32Error();
            }
            return iError;
        }

        public static int TryGetRemoteProtocolInformation(this DirectoryInfo dirInfo, out FILE_REMOTE_PROTOCOL_INFORMATION info)
        {
            const int FileRemoteProtocolInfo = 0x0d;
            int iError = 0;
            info = new FILE_REMOTE_PROTOCOL_INFORMATION();
            if (g_handle != NativeMethods.INVALID_HANDLE_VALUE)
            {
                // Version 2 of the structure is requested only on 6.2 (Windows 8) or later, and
                // the SMB2 properties on the struct read data only for that version; older systems
                // get version 1.
                bool isWin8OrLater = Environment.OSVersion.Version >= new Version(6, 2);
                info.StructureVersion = isWin8OrLater ? (ushort)2 : (ushort)1;
                // The size comes from the marshaled layout, including the two fixed-size reserved
                // arrays, and is passed as the buffer size the call may fill.
                info.StructureSize = (ushort)Marshal.SizeOf(info);
                if (NativeMethods.GetFileInformationByHandleEx(g_handle, FileRemoteProtocolInfo, ref info, info.StructureSize) == 0)
                {
                    iError = Marshal.GetLastWin32Error();
                }
            }
            else
            {
                // Without an open handle no call is made, and the thread's last recorded Win32
                // error is returned, so the value depends on whichever P/Invoke call last failed
                // on this thread.
                iError = Marshal.GetLastWin32Error();
            }

            // After a failed query the Win32 error is returned; only version and size are set and
            // the protocol fields stay zero.
            return iError;
        }

        public static string FinalPathName(this DirectoryInfo dirInfo)
        {
            string filePath = "";
            int iError = 0;
            // Returns an empty string when no directory is open; the wrapper's error code is
            // dropped, and a failed call also gives an empty string because the buffer is left
            // untouched.
            if (g_handle != NativeMethods.INVALID_HANDLE_VALUE)        
                filePath = NativeWrapped.GetFinalPathNameByHandle(g_handle, ref iError);
            return filePath;
        }

        public static DriveInfo GetDriveInfo(this DirectoryInfo dirInfo)
        {
            string fullNtPathName = FinalPathName(dirInfo);
            if(!string.IsNullOrEmpty(fullNtPathName))
                fullNtPathName = NativeWrapped.RemoveVolumeIndicator(fullNtPathName);
            if (!string.IsNullOrEmpty(fullNtPathName))
            {
                // With flags 0 the path comes back in DOS form with the "\\?\" prefix. For
                // example, "\\?\C:\Data" becomes "C:\Data", whose second character is ':', so
                // DriveInfo("C") is returned. By contrast, "\\?\UNC\srv\share" becomes
                // "UNC\srv\share" and gives null, as does an empty path.
                if (fullNtPathName.Length > 1)
                {
                    if (fullNtPathName.Substring(1, 1).Equals(":"))
                    {
                        return new DriveInfo(fullNtPathName.Substring(0, 1));
                    }
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Mirrors the native remote protocol information layout field by field for marshaling, so the
    /// field order and the array sizes must stay as they are.
    /// </summary>
    public struct FILE_REMOTE_PROTOCOL_INFORMATION
    {
        public UInt16 StructureVersion;
        public UInt16 StructureSize;
        public RemoteProtocolEnum Protocol;
        public UInt16 ProtocolMajorVersion;
        public UInt16 ProtocolMinorVersion;
        public UInt16 ProtocolRevision;

        public UInt16 Reserved;
        public UInt32 Flags;

        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        public int[] GenericReserved;
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 16)]
        public int[] ProtocolSpecificReserved;

        /// <summary>
        /// These read the first three ints of the protocol-specific area only when version 2 was
        /// requested, and return 0 otherwise.
        /// </summary>
        public int SMB2ServerCapabilities { get { return (StructureVersion == 2) ? this.ProtocolSpecificReserved[0] : 0; } }
        public int SMB2ShareCapabilities { get { return (StructureVersion == 2) ? this.ProtocolSpecificReserved[1] : 0; } }
        public int SMB2ShareCachingFlags { get { return (StructureVersion == 2) ? this.ProtocolSpecificReserved[2] : 0; } }
    }
    /// <summary>
    /// SetLastError = true on each import is what lets Marshal.GetLastWin32Error report that call's
    /// error afterwards.
    /// </summary>
    class NativeMethods
    {
        internal const uint REMOTE_PROTOCOL_FLAG_LOOPBACK = 0x00000001;
        internal const uint REMOTE_PROTOCOL_FLAG_OFFLINE = 0x00000002;
        internal const uint ERROR_MORE_DATA = 234;


        /// <summary>
        /// Compared against nint handles, -1 matches the value CreateFileW returns on failure.
        /// </summary>
        internal const long INVALID_HANDLE_VALUE = -1;
        internal const uint FILE_SHARE_READ = 0x00000001;
        internal const uint FILE_SHARE_WRITE = 0x00000002;
        internal const uint OPEN_EXISTING = 3;
        internal const UInt32 FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;

        [DllImport("kernel32.dll", EntryPoint = "GetFinalPathNameByHandleW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal extern static int GetFinalPathNameByHandleW(nint hFile, StringBuilder filePath, int fpLength, int flags);

        [DllImport("kernel32.dll", EntryPoint = "GetFileInformationByHandleEx", CharSet = CharSet.Unicode, SetLastError = true)]
        internal extern static int GetFileInformationByHandleEx(nint hFile, int fileInformationClass, ref FILE_REMOTE_PROTOCOL_INFORMATION fileInformation, int bufferSize);

        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal extern static nint CreateFileW([MarshalAs(UnmanagedType.LPWStr)]string lpFileName, uint dwDesiredAccess, uint dwShareMode, nint lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, nint hTemplateFile);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Unicode, SetLastError = true)]
        internal extern static int CloseHandle(nint handle);
    }

    class NativeWrapped
    {
        /// <summary>
        /// Strips the four-character "\\?\" prefix; other strings come back unchanged.
        /// </summary>
        public static string RemoveVolumeIndicator(string str)
        {
            if (str.StartsWith(@"\\?\"))
            {
                return str.Substring(4);
            }
            return str;
        }

        public static string GetFinalPathNameByHandle(nint hFile, ref int iError, int flags = 0)
        {
            // The buffer holds 10000 characters. Flags 0 ask for a normalized path with a
            // drive-letter volume name. A return of 0 means failure, which sets iError and leaves
            // the builder empty, so "" is returned.
            StringBuilder filePath = new StringBuilder(10000);

            int result = NativeMethods.GetFinalPathNameByHandleW(hFile, filePath, 10000, flags);
            if (result == 0)
                iError = Marshal.GetLastWin32Error();

            return filePath.ToString();
        }
    }
}
