/*
 * Tests of Checksum.ComputeMD5Hash. A folder's hash is 32 lowercase hex digits, repeats while
 * nothing changes, and changes when a file's content or name changes. It does not depend on the
 * thread culture or on whether the path is relative. A path that is neither file nor folder gives
 * an empty string, and listed files that are missing are skipped. Each test builds its own folder
 * under the temp path, so no test sees another's files.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Intuit.Applications.ProSeries.Checksum;
using Xunit;

public class ChecksumTests
{
	/// <summary>
	/// Builds a uniquely named tree with one top-level file and one file in a subfolder, so hashing
	/// has to walk two levels.
	/// </summary>
	static string NewFolder()
	{
		var dir = Path.Combine(Path.GetTempPath(), "checksum-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "sub"));
		File.WriteAllText(Path.Combine(dir, "a.txt"), "alpha");
		File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "beta");
		return dir;
	}

	[Fact]
	public void FolderHashIsStableAndFollowsContentAndNames()
	{
		var dir = NewFolder();
		var first = Checksum.ComputeMD5Hash(dir);
		Assert.Matches("^[0-9a-f]{32}$", first);
		Assert.Equal(first, Checksum.ComputeMD5Hash(dir));

		File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "gamma");
		var changed = Checksum.ComputeMD5Hash(dir);
		Assert.NotEqual(first, changed);

		// The content stays "gamma" and only the name changes, so a differing hash shows that
		// relative names feed the hash as well as bytes.
		File.Move(Path.Combine(dir, "sub", "b.txt"), Path.Combine(dir, "sub", "c.txt"));
		Assert.NotEqual(changed, Checksum.ComputeMD5Hash(dir));
	}

	[Fact]
	public void FolderHashIsTheSameUnderAnotherCultureAndFromARelativePath()
	{
		var dir = NewFolder();
		// Adds a name that sorts differently under Danish rules, so an ordering that followed the
		// thread culture would change the hash.
		File.WriteAllText(Path.Combine(dir, "aa.txt"), "danish");
		var expected = Checksum.ComputeMD5Hash(dir);
		var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		var cwd = Directory.GetCurrentDirectory();
		try
		{
			// Danish sorts "aa" after "z".
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("da-DK");
			Assert.Equal(expected, Checksum.ComputeMD5Hash(dir));

			// From the parent folder, the bare folder name is a relative path; an equal hash shows
			// the absolute location is not hashed.
			Directory.SetCurrentDirectory(Path.GetDirectoryName(dir));
			Assert.Equal(expected, Checksum.ComputeMD5Hash(Path.GetFileName(dir)));
		}
		finally
		{
			// Culture and current directory are thread-wide and process-wide, so they are restored
			// even when an assertion fails, or they would leak into other tests.
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			Directory.SetCurrentDirectory(cwd);
		}
	}

	[Fact]
	public void PathThatIsNeitherFileNorFolderGivesEmpty()
	{
		Assert.Equal("", Checksum.ComputeMD5Hash(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
	}

	[Fact]
	public void ListedFilesSkipMissingOnesAndHashTopLevelFilesUnderDotPrefix()
	{
		var dir = NewFolder();
		var withMissing = Checksum.ComputeMD5Hash(dir, new[] { "a.txt", "missing.txt" });
		Assert.Equal(Checksum.ComputeMD5Hash(dir, new[] { "a.txt" }), withMissing);

		// Expected value traced by hand: MD5 of the UTF-8 bytes of "./a.txt" (with the platform
		// separator) followed by the bytes of "alpha". The missing file adds nothing, so it equals
		// the hash for a.txt alone.
		var bytes = Encoding.UTF8.GetBytes("." + Path.DirectorySeparatorChar + "a.txt").Concat(Encoding.UTF8.GetBytes("alpha")).ToArray();
		using (var md5 = MD5.Create())
			Assert.Equal(BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLowerInvariant(), withMissing);
	}
}
