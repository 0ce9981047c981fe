using System;
using System.IO;
using System.Runtime.InteropServices;
using Interop.QBInstanceFinder;
using QBCloser.Interfaces;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace QBCloser
{
	/// <summary>
	/// Result codes come only from the instance-finder component; this class adds just the install
	/// and version gates and maps every failure to zero.
	/// </summary>
	public class QBCloserUtil : IQBCloserUtil
	{
		/// <summary>
		/// Returns zero when the product is missing, the component version is too low, or any
		/// exception occurs, so callers cannot tell those cases apart.
		/// </summary>
		public uint CloseQBInBackground()
		{
			uint result = 0;

			try
			{
				if (IsQBInstalled() == true && IsInstanceFinderValid() == true)
				{
					IInstanceFinderUtil3 instanceFinderUtil = new InstanceFinderUtil();
					// Passing -1 as the major version leaves the choice of instance to the
					// component.
					result = instanceFinderUtil.CloseQBInBackground(-1);
				}
			}
			catch
			{
			}

			return result;
		}

		#region Private

		internal bool IsQBInstalled()
		{
			try
			{
				// Both registry views are checked because a 32-bit install registers under the
				// 32-bit view even on a 64-bit system.
				return IsQBInstalled(Microsoft.Win32.RegistryView.Registry32) == true || 
					IsQBInstalled(Microsoft.Win32.RegistryView.Registry64) == true;
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Reports installed only if some version and locale subkey holds a Path value naming an
		/// existing file; stale registry entries alone are not enough.
		/// </summary>
		internal bool IsQBInstalled(Microsoft.Win32.RegistryView registryView)
		{
			try
			{
				using (Microsoft.Win32.RegistryKey hkeyLocalMachine = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, registryView))
				{
					string keyName = @"SOFTWARE\Intuit\QuickBooks";
					using (Microsoft.Win32.RegistryKey? keyIntuitQuickBooks = hkeyLocalMachine.OpenSubKey(keyName))
					{
						if (keyIntuitQuickBooks is null)
						{
							return false;
						}

						String[] quickBooksVersionKeys = keyIntuitQuickBooks.GetSubKeyNames();
						foreach (String quickBooksVersionKey in quickBooksVersionKeys)
						{
							if (quickBooksVersionKey is not null)
							{
								using (Microsoft.Win32.RegistryKey? keyQuickBooksVersion = keyIntuitQuickBooks.OpenSubKey(quickBooksVersionKey))
								{
									if (keyQuickBooksVersion is null)
									{
										continue;
									}

									String[] localeSubKeys = keyQuickBooksVersion.GetSubKeyNames();
									foreach (String localeSubKey in localeSubKeys)
									{
										if (localeSubKey is not null)
										{
											using (Microsoft.Win32.RegistryKey? keyLocale = keyQuickBooksVersion.OpenSubKey(localeSubKey))
											{
												if (keyLocale is null)
												{
													continue;
												}

												Object? pathValue = keyLocale.GetValue("Path");
												if (pathValue is null)
												{
													continue;
												}

												// A Path value that is not a string throws here and
												// the catch turns it into false.
												if (File.Exists((String)pathValue))
												{
													return true;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}

			return false;
		}

		internal bool IsInstanceFinderValid()
		{
			// Missing folder, missing file or a zero major version are treated as acceptable
			// rather than blocking the call.
			String? programFilesDirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
			if (programFilesDirPath is null)
			{
				// Normal scenario
				return true;
			}

			String dllPath = Path.Combine(programFilesDirPath, @"Intuit\QuickBooks\QBInstanceFinder.dll");
		 	if (File.Exists(dllPath) == false)
			{
				// Normal scenario
				return true;
			}

			var fileVersionInfo = FileVersionInfo.GetVersionInfo(dllPath);
			if (fileVersionInfo.FileMajorPart == 0)
			{
				// Normal scenario
				return true;
			}

			// The QuickBooks installation sets C:\Program Files\Common Files\Intuit\QuickBooks\QBInstanceFinder.dll version to 20.0.0.420 in
			// case we are dealing with QuickBooks Enterprise Server / Simple Start Server.
			// Unfortunatelly the QuickBooks installation does NOT set it to a reasonable value for QuickBooks Desktop, so the version
			// remains very low (2003.8.4.420). In case we have a very low version of QBInstanceFinder.dll, we do not want to
			// call the CloseQBInBackground method, it would fail on QuickBooks Desktop failing with there is no suitable instance found.
			return fileVersionInfo.FileMajorPart >= 20;
		}

		#endregion
	}
}
