/*
 * Tests QBCloserUtil against the registry. With the registry tree removed, CloseQBInBackground
 * returns 0. IsQBInstalled turns true only once a version and locale subkey has a Path value
 * naming a file that exists. Each test deletes the tree first, so results do not depend on test
 * order.
 */
using System;
using System.IO;
using Microsoft.Win32;
using QBCloser;
using Xunit;

// Runs against Mono's registry, which the test command keeps in a temporary folder
// (MONO_REGISTRY_PATH).
[Collection("registry")]
public class QBCloserTests
{
	[Fact]
	public void CloseReturnsZeroWhenTheProgramIsNotRegistered()
	{
		Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit\QuickBooks", false);
		Assert.Equal(0u, new QBCloserUtil().CloseQBInBackground());
	}

	[Fact]
	public void InstalledOnlyWhenALocaleKeyNamesAnExistingFile()
	{
		var util = new QBCloserUtil();
		Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit\QuickBooks", false);
		using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Intuit\QuickBooks\33.0\us"))
		{
			Assert.False(util.IsQBInstalled());
			key.SetValue("Path", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
			Assert.False(util.IsQBInstalled());
			var file = Path.GetTempFileName();
			key.SetValue("Path", file);
			Assert.True(util.IsQBInstalled());
		}
		Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit\QuickBooks", false);
	}
}
