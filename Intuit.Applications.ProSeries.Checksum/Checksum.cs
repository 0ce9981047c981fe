/*
 * Computes a lowercase hex MD5 digest over a folder or a list of files. For each existing file,
 * its path relative to a base folder (UTF-8) and then its bytes go into one MD5 stream, so both
 * names and contents shape the result. The folder overload collects and sorts every file beneath
 * the folder, then passes them to the list overload. A static flag, set by two public methods,
 * makes hashing print progress to the console. Errors during enumeration or hashing return an
 * empty string.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Intuit.Applications.ProSeries.Checksum
{
	public static class Checksum
	{
		/// <summary>
		/// Process-wide setting read by every hashing call; it only adds console output and never
		/// changes the digest.
		/// </summary>
		private static bool diagnosticsEnabled = false;

		public static void EnableDiagnostics()
		{
			Checksum.diagnosticsEnabled = true;
		}

		public static void DisableDiagnostics()
		{
			Checksum.diagnosticsEnabled = false;
		}

		public static string GetAssemblyVersion()
		{
			return typeof(Checksum).Assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// The base gets a trailing separator because Uri.MakeRelativeUri drops a final segment
		/// that lacks one. The result is unescaped so that a %20 in the URI turns back into a
		/// space.
		/// </summary>
		internal static string GetRelativePath(string relativeTo, string path)
		{
			relativeTo = relativeTo.Trim().Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

			if (!relativeTo.EndsWith(Path.DirectorySeparatorChar.ToString()))
				relativeTo += Path.DirectorySeparatorChar;

			var uri = new Uri(relativeTo);
			var rel = Uri.UnescapeDataString(uri.MakeRelativeUri(new Uri(path)).ToString().Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));

			// A file directly in the base gives a bare name, so "a.txt" becomes "." plus the
			// separator plus "a.txt".
			if (!rel.Contains(Path.DirectorySeparatorChar.ToString()))
				rel = "." + Path.DirectorySeparatorChar + rel;

			return rel;
		}

		private static int Compare(string a, string b)
		{
			return string.Compare(a, b, StringComparison.InvariantCulture);
		}

		public static string ComputeMD5Hash(string srcPath)
		{
			try
			{
				string[] files = null;
				// A relative folder is made absolute first: the enumerated paths then need no base.
				srcPath = Path.GetFullPath(srcPath);

				if (Directory.Exists(srcPath))
				{
					files = Directory.GetFiles(srcPath, "*", SearchOption.AllDirectories);
					// The invariant culture's comparison gives the same file order on every machine,
					// and the hash depends on that order because paths and contents are fed into one
					// MD5 stream.
					Array.Sort(files, new Comparison<string>(Checksum.Compare));
				}
				else if (File.Exists(srcPath))
				{
					files = new string[] { srcPath };
				}

				// When the path is neither a folder nor a file, files stays null and the overload
				// returns "".
				return ComputeMD5Hash(srcPath, files);
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// For example, "sub\a.txt" with base "C:\data\" resolves to "C:\data\sub\a.txt"; a rooted
		/// path is returned trimmed but otherwise unchanged.
		/// </summary>
		internal static string GetAbsolutePath(string basePath, string filepath)
		{
			var absolutepath = filepath.Trim();

			if (!Path.IsPathRooted(absolutepath))
				absolutepath = Path.GetFullPath(Path.Combine(basePath, absolutepath));

			return absolutepath;
		}

		/// <summary>
		/// Files are hashed in the order given, and missing ones are skipped, so they affect the
		/// digest only by being left out.
		/// </summary>
		public static string ComputeMD5Hash(string srcPath, IEnumerable<string> files)
		{
			if (diagnosticsEnabled)
				Console.WriteLine("ComputeMD5Hash Diagnostics Enabled");

			if (files == null)
				return "";

			srcPath = srcPath.Trim().Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

			if (!srcPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				srcPath += Path.DirectorySeparatorChar;

			try
			{
				using (var hasher = MD5.Create())
				{
					foreach (var file in files)
					{
						var filepath = GetAbsolutePath(srcPath, file);

						if (diagnosticsEnabled)
							Console.WriteLine("Absolute Path: " + filepath);

						if (!File.Exists(filepath))
						{
							if (diagnosticsEnabled)
								Console.WriteLine("File missing");

							continue;
						}

						var relpath = GetRelativePath(srcPath, filepath);

						if (diagnosticsEnabled)
							Console.WriteLine("Relative Path: " + relpath);

						var pathbytes = System.Text.Encoding.UTF8.GetBytes(relpath);

						// The path is hashed before the contents, so renaming a file changes the
						// digest even when its bytes are the same.
						hasher.TransformBlock(pathbytes, 0, pathbytes.Length, pathbytes, 0);

						var bytes = File.ReadAllBytes(filepath);

						hasher.TransformBlock(bytes, 0, bytes.Length, bytes, 0);
					}

					// If no file existed, this yields the MD5 of empty input, not "".
					hasher.TransformFinalBlock(new byte[0], 0, 0);

					// Hex pairs such as "D4-1D" become "d41d".
					var value = BitConverter.ToString(hasher.Hash).Replace("-", "").ToLowerInvariant();

					if (diagnosticsEnabled)
						Console.WriteLine("Checksum: " + value);

					return value;
				}
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
