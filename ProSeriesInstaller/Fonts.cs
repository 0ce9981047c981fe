using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UpdateInstaller;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Copies bundled TrueType fonts from a local folder into the Windows Fonts folder, registers
    /// them, and loads them into the running session.
    /// </summary>
    class Fonts
    {
        private String LocalFontFolder;
		private String SystemFontFolder;
		static private IntPtr HWND_BROADCAST = new IntPtr(0xffff);
		private const int CSIDL_FONTS = 0x0014;
		private const int MAX_PATH = 260;
		private const uint WM_FONTCHANGE = 0x001D;

		[System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
		public static extern int AddFontResource([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string lpFileName);

		[DllImport("shfolder.dll", CharSet = CharSet.Auto)]
		private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder lpszPath);

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern int PostMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
		// Issue a message to all the top level windows in the system saying that some fonts have changed so they will repaint their screens.

		public Fonts(String localFonts)
        {
            LocalFontFolder = localFonts;
			StringBuilder sb = new StringBuilder(MAX_PATH);
			// The return value is not checked. On failure the buffer stays empty, and InstallFonts
			// then does nothing.
			SHGetFolderPath(IntPtr.Zero, CSIDL_FONTS, IntPtr.Zero, 0, sb);
			SystemFontFolder = sb.ToString();
		}

        public void InstallFonts()
        {
			if (SystemFontFolder == null || SystemFontFolder.Length == 0 || !Directory.Exists(SystemFontFolder))
				return;
			if (LocalFontFolder == null || LocalFontFolder.Length == 0 || !Directory.Exists(LocalFontFolder))
				return;

			// Each font is handled on its own, so one failure does not stop the rest.
			InstallFont("OCRA2_P.TTF", "OCR-A II (TrueType)");
			InstallFont("OCRBMT.TTF", "OCR B MT (TrueType)");
			InstallFont("QT2_B.TTF", "QuickType II Bold (TrueType)");
			InstallFont("QT2_I.TTF", "QuickType II Italic (TrueType)");
			InstallFont("QT2_P.TTF", "QuickType II (TrueType)");
			InstallFont("QT2C_B.TTF", "QuickType II Condensed Bold (TrueType)");
			InstallFont("QT2C_I.TTF", "QuickType II Condensed Italic (TrueType)");
			InstallFont("QT2C_P.TTF", "QuickType II Condensed (TrueType)");
			InstallFont("QT2M_P.TTF", "QuickType II Mono (TrueType)");
			InstallFont("QT2PI_P.TTF", "QuickType II Pi (TrueType)");

			// If we cannot remove the fonts directory, who cares. Its a temp directory anyways.
			try
			{
				// Directory.Delete without the recursive flag only removes an empty folder. The
				// folder stays if any font file was left behind.
				Directory.Delete(LocalFontFolder);
			}
			catch
			{
			}

		}

        private void InstallFont(String fontFile, String fontDescription)
        {
			// If the font exists in the system folder, do not install it.
			// If it does not exist, copy it to the system folder, and install it.
			try
			{
				// A file of the same name already in the Fonts folder is never overwritten or
				// registered again.
				if (!File.Exists(Path.Combine(SystemFontFolder, fontFile)))
				{
					File.Copy(Path.Combine(LocalFontFolder, fontFile), Path.Combine(SystemFontFolder, fontFile));
					// The value name is the display description and the data is the bare file
					// name, which Windows resolves against the Fonts folder.
					RegistryHelper.Write64bitHiveKeys("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts",
						fontDescription, fontFile, RegistryValueKind.String);

					// Install the font so we do not need to reboot.
					AddFontResource(Path.Combine(SystemFontFolder, fontFile));

					// The messenger sends a WM_FONTCHANGE (message) to the system indicating that a font has been loaded or removed. 
					PostMessage(HWND_BROADCAST, WM_FONTCHANGE, new IntPtr(0), new IntPtr(0));

				}
				// The local copy is removed whether or not the font was installed. A failure is
				// logged, and the other fonts are still installed.
				File.Delete(Path.Combine(LocalFontFolder, fontFile));
			}
			catch (Exception ex)
			{
				Utilities.LogException(ex, "InstallFont", Tuple.Create("Font", fontFile));
			}
		}
	}
}
