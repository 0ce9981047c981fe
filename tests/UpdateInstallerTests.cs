/*
 * Tests the update installer against a temporary repository. Repo builds that repository: each
 * product is a folder of files plus a .inv file listing their paths. Repo.Installer sets up the
 * uninstall registry data for a target and returns an Installer that copies the listed products
 * into the target and their inventories into Updates. FileServer serves a repository over HTTP, so
 * the tests cover folder and HTTP sources, a failed download, and a locked file that needs a
 * reboot.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UpdateInstaller;
using UpdateInstaller.Utilities;
using Xunit;

// A repository of two products, w_eng_core (with a file in 32bit\) and w_form_1040.
public class Repo
{
	/// <summary>
	/// The trailing "/" lets product names be appended directly, as in Root + "w_eng_core".
	/// </summary>
	public readonly string Root = Path.Combine(Path.GetTempPath(), "repo-" + Guid.NewGuid().ToString("N")) + "/";

	public Repo()
	{
		Add("w_eng_core", "32bit\\ProTax23.exe", "core.txt");
		Add("w_form_1040", "forms\\1040.frm");
	}

	void Add(string product, params string[] files)
	{
		Directory.CreateDirectory(Root + product);
		// The inventory lists one relative path per line, written with backslashes.
		File.WriteAllLines(Root + product + ".inv", files);
		foreach (var file in files)
		{
			// Backslashes become '/' for the actual file, whose text is product and path, for
			// example "w_eng_core 32bit\ProTax23.exe", which AssertInstalled compares.
			var path = Path.Combine(Root + product, file.Replace('\\', '/'));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, product + " " + file);
		}
	}

	public static string NewTarget() => Path.Combine(Path.GetTempPath(), "target-" + Guid.NewGuid().ToString("N")) + "\\";

	public static Installer Installer(string repository, string target, params string[] products)
	{
		UninstallRegWriter.InitalizeUninstallReg(target);
		return new Installer { Repository = repository, InstallDir = target, UpdatesDir = target + "Updates", ProductList = products, IsSilentInstall = true };
	}

	public static int FreePort()
	{
		// Port 0 lets the system choose; the probe stops so the caller can bind that port.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}
}

// Serves a folder over http on loopback; a missing file answers 404.
public static class FileServer
{
	public static LoopbackServer Serve(string folder) => new LoopbackServer("/", context =>
	{
		// The unescaped URL path is appended to the folder, so "/w_eng_core.inv" reads Root +
		// "w_eng_core.inv".
		var path = folder + Uri.UnescapeDataString(context.Request.Url.AbsolutePath.TrimStart('/'));
		context.Response.StatusCode = File.Exists(path) ? 200 : 404;
		if (File.Exists(path))
		{
			var bytes = File.ReadAllBytes(path);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}
	});
}

[Collection("registry")]
public class UpdateInstallerTests
{
	static void AssertInstalled(string target)
	{
		Assert.Equal("w_eng_core 32bit\\ProTax23.exe", File.ReadAllText(target + "32bit/ProTax23.exe"));
		Assert.Equal("w_form_1040 forms\\1040.frm", File.ReadAllText(target + "forms/1040.frm"));
		Assert.True(File.Exists(target + "Updates/w_eng_core.inv"));
		Assert.True(File.Exists(target + "Updates/w_form_1040.inv"));
	}

	[Fact]
	public void InstallsFromAFolderSkippingAProductTheRepositoryLacks()
	{
		var target = Repo.NewTarget();
		var installer = Repo.Installer(new Repo().Root, target, "w_eng_core", "w_state_ca", "w_form_1040");
		installer.StartInstalling();

		AssertInstalled(target);
		// w_state_ca has no inventory in the repository, so it is skipped and the installer flags
		// more products to install.
		Assert.True(installer.AdditionalProductsToInstall);
		Assert.False(installer.RebootNeeded);
		var log = File.ReadAllLines(target + "Uninstall.log");
		Assert.Equal("[Patch]", log[0]);
		Assert.Contains("File=" + Path.Combine(target, "32bit/ProTax23.exe"), log);
		// The log has the header plus one line per installed file: two from w_eng_core and one
		// from w_form_1040, four lines in total.
		Assert.Equal(4, log.Length);
	}

	[Fact]
	public void InstallsFromHttpAndReportsAFailedDownloadToTheCompletion()
	{
		var repo = new Repo();
		using (var server = FileServer.Serve(repo.Root))
		{
			var target = Repo.NewTarget();
			Repo.Installer(server.Url, target, "w_eng_core", "w_form_1040").StartInstalling();
			AssertInstalled(target);

			File.Delete(repo.Root + "w_form_1040/forms/1040.frm");
			var installer = Repo.Installer(server.Url, Repo.NewTarget(), "w_eng_core", "w_form_1040");
			// Unlike the silent run above, which is checked right after StartInstalling, this run
			// reports through the delegates.
			installer.IsSilentInstall = false;
			var done = new ManualResetEvent(false);
			Exception error = null;
			int lastPercent = -1;
			installer.ProgressDelegate = (s, e) => lastPercent = e.ProgressPercentage;
			installer.WorkerCompleteDelegate = (s, e) => { error = e.Error; done.Set(); };
			installer.StartInstalling();
			Assert.True(done.WaitOne(20000));
			var webError = Assert.IsType<InstallerWebException>(error);
			Assert.IsType<WebException>(webError.InnerException);
			// Progress stopped below 100 because the deleted file answered 404.
			Assert.InRange(lastPercent, 0, 99);
		}
	}

	[Fact]
	public void AFileInUseNeedsAReboot()
	{
		var target = Repo.NewTarget();
		Directory.CreateDirectory(target + "32bit");
		// FileShare.None holds the file open exclusively, so the installer cannot replace it and
		// asks for a reboot.
		using (new FileStream(target + "32bit/ProTax23.exe", FileMode.Create, FileAccess.ReadWrite, FileShare.None))
		{
			var installer = Repo.Installer(new Repo().Root, target, "w_eng_core");
			installer.StartInstalling();
			Assert.True(installer.RebootNeeded);
		}
	}
}
