/*
 * End-to-end tests of the installer. Most tests drive the install wizard over a folder prepared by
 * Setup.Context, and one uses the silent path and one the TaxDev progress form. Each then checks
 * the files, INI entries, uninstall log, registry keys and scheduled task status the install
 * leaves. Program.context is static and tests reassign or change it, so each test prepares it
 * before use. Registry keys written under LocalMachine are deleted in finally blocks so later
 * tests start clean. The two Install helpers share the walk: one opens the wizard and passes the
 * welcome page, the other accepts the license, visits pages through a callback and waits out the
 * progress page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ProSeriesInstaller;
using ProSeriesInstaller.WindowsTaskScheduler;
using UpdateInstaller;
using Xunit;

public class InstallTests
{
	/// <summary>
	/// Applies the program settings of the current Program.context, then reads the background
	/// updater task's status through the scheduler wrapper rooted at the test folder; the enum name
	/// comes back as text, such as "eReady" or "eDisabled".
	/// </summary>
	static string TaskStatusAfterSettings(string folder)
	{
		new CommonInstallerController().ApplyProgramSettings(Program.context);
		string task = new BackgroundUpdatesSetup(Program.context).GetBackgroundUpdaterTaskName();
		return new WindowsTaskSchedulerWrapper(folder).GetStatus(task).ToString();
	}

	[Fact]
	public void WizardInstallsTheProductsAndAppliesTheProgramSettings()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			var target = folder + "prowin23\\";
			// [Target] in the source Installer.ini is expanded to the install folder, as the
			// Forms= assertion below shows.
			File.WriteAllText(folder + "Installer.ini", "[Updates]\r\nAutoUpdate=1\r\n[Dirs]\r\nForms=[Target]Forms\r\n");
			Setup.InFolder(folder, () =>
			{
				// No install path is registered yet, so a later match proves this install wrote
				// it.
				Assert.Null(Utilities.GetProSeriesInstallPath());
				var wizard = Setup.ShowWizard();
				wizard.Next();
				Setup.Find<CheckBox>(wizard.CurrentPage, b => true).Checked = true;
				// Past the license, four Next presses must reach the progress page.
				for (int page = 0; page < 4; page++)
					wizard.Next();
				Assert.IsType<ProgressPage>(wizard.CurrentPage);
				// Unlike the Install helper, this waits for the happy-path page itself, so an
				// install that ends on another page does not pass this point.
				Setup.Pump(() => wizard.CurrentPage is HappyPathCompletePage);
				var finish = Setup.Find<Button>(wizard, b => b.Text == "Launch ProSeries Now");
				// The finish button must be at least as wide as its rendered text, so the label is
				// not clipped.
				Assert.True(finish.Width >= TextRenderer.MeasureText(finish.Text, finish.Font).Width);
				wizard.Close();

				// The installed file's text names its product and inventory path, so it shows the
				// file was copied from w_eng_core.
				Assert.Equal("w_eng_core 32bit\\ProTax23.exe", File.ReadAllText(target + "32bit/ProTax23.exe"));
				Assert.True(File.Exists(target + "Updates/w_form_1040.inv"));
				var ini = File.ReadAllText(target + "32bit/ProWin23.ini");
				Assert.Contains("AutoUpdate=1", ini);
				Assert.Contains("Forms=" + target + "Forms", ini);
				Assert.Contains("UpdateAfterInstall=1", ini);
				// The install date is written as month-day-year with dashes.
				Assert.Contains("InstallDate=" + DateTime.Today.ToString("MM-dd-yyyy"), ini);
				var log = File.ReadAllText(target + "Uninstall.log");
				Assert.Contains("[initialization]", log);
				Assert.Contains("ProductName=ProSeries Professional 2023", log);
				Assert.Contains("[Application]", log);
				Assert.Contains("File=" + Path.Combine(target, "core.txt"), log);
				Assert.Contains("Reg=KeyWSub\\HKEY_LOCAL_MACHINE\\Software\\Intuit\\ProSeries Professional 2023\\Engine", log);
				Assert.True(File.Exists(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Desktop", "ProSeries Professional 2023.lnk")));
				Assert.True(Directory.Exists(target + "23Data/PDF"));

				Assert.Equal(target, Utilities.GetProSeriesInstallPath());
				// After the install, selected products come back with the engine first and then
				// the form.
				Assert.Equal(new[] { "w_eng_core", "w_form_1040" }, Utilities.GetListOfSelectedProducts(true));
				Assert.Equal("eReady", new WindowsTaskSchedulerWrapper(folder).GetStatus(new BackgroundUpdatesSetup(Program.context).GetBackgroundUpdaterTaskName()).ToString());
			});
		});
	}

	/// <summary>
	/// Shows the wizard and installs from its license page, the page after the welcome.
	/// </summary>
	static void Install(int pages, Action<Wizard.UI.WizardPage> onPage)
	{
		var wizard = Setup.ShowWizard();
		wizard.Next();
		Install(wizard, pages, onPage);
	}

	/// <summary>
	/// Accepts the license on the current page, walks the given number of further pages, then
	/// waits for the install to end.
	/// </summary>
	static void Install(InstallWizard wizard, int pages, Action<Wizard.UI.WizardPage> onPage)
	{
		Setup.Find<CheckBox>(wizard.CurrentPage, b => true).Checked = true;
		for (int page = 0; page < pages; page++)
		{
			wizard.Next();
			onPage(wizard.CurrentPage);
		}
		// The given number of pages must end on the progress page. The wait then ends on whatever
		// page follows, success or failure.
		Assert.IsType<ProgressPage>(wizard.CurrentPage);
		Setup.Pump(() => !(wizard.CurrentPage is ProgressPage));
		wizard.Close();
	}

	[Fact]
	public void NetworkAdminInstallSharesItsDataAndBuildsTheWorkstationPackage()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			var shared = folder + "shared/";
			// Marks this as an administrator install, which builds the shared workstation package
			// below.
			Program.context.AdminInstall = true;
			File.WriteAllText(folder + "Installer.ini", "[Updates]\r\nAutoUpdate=1\r\n");
			// A NET folder beside the installer must be copied into the workstation package (see
			// wkstn/NET/net.ini below).
			Directory.CreateDirectory(folder + "NET");
			File.WriteAllText(folder + "NET/net.ini", "net");
			// The installer runs beside its own files: Install.exe and the assemblies it loads.
			var bin = Path.GetDirectoryName(typeof(Program).Assembly.Location);
			// Referenced assemblies present in the build output, plus Install.exe. They are copied
			// next to Installer.ini here, and the last checks require each of them in
			// shared/wkstn.
			var files = typeof(Program).Assembly.GetReferencedAssemblies().Select(name => name.Name + ".dll")
				.Where(file => File.Exists(Path.Combine(bin, file))).Concat(new[] { "Install.exe" }).ToList();
			foreach (var file in files)
				File.Copy(Path.Combine(bin, file), folder + file);
			Setup.InFolder(folder, () =>
			{
				// Six pages: the callback picks Network on the install type page, confirms the
				// admin page and types the shared folder into the text box named
				// networkInstallFolderLabel.
				Install(6, page =>
				{
					if (page is InstallTypePage)
						Setup.Find<RadioButton>(page, b => b.Text == "Network").Checked = true;
					if (page is ConfirmAdminPage)
						Setup.Find<CheckBox>(page, b => true).Checked = true;
					if (page is NetworkInstallFoldersPage)
						Setup.Find<TextBox>(page, b => b.Name == "networkInstallFolderLabel").Text = shared;
				});
			});

			var ini = File.ReadAllText(folder + "prowin23/32bit/ProWin23.ini");
			// The administrator's machine takes workstation id 1. DataDepot names the shared
			// folder without its trailing slash.
			Assert.Contains("WorkStationID=1", ini);
			Assert.Contains("DataDepot=" + shared.TrimEnd('/'), ini);
			Assert.Contains("CurrYearDirectory=.\\23Data", File.ReadAllText(shared + "ProSeriesData.ini"));
			// The package's Config.dat points its repository at Inst, where the product
			// inventories are copied.
			Assert.Contains("Repository=Inst", File.ReadAllText(shared + "wkstn/Config.dat"));
			Assert.True(File.Exists(shared + "wkstn/Installer.ini"));
			Assert.Empty(files.Where(file => !File.Exists(shared + "wkstn/" + file)));
			Assert.True(File.Exists(shared + "wkstn/NET/net.ini"));
			Assert.True(File.Exists(shared + "wkstn/Inst/w_eng_core.inv"));
			Assert.True(Directory.Exists(shared + "23Data/PDF"));
		});
	}

	[Fact]
	public void WorkstationInstallTakesTheNextIdFromTheSharedFolder()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			var shared = folder + "shared/";
			Directory.CreateDirectory(shared);
			// Moves the prepared repository under shared/wkstn/Inst, matching the layout an admin
			// install builds.
			Directory.Move(Program.context.Repository, shared + "wkstn/");
			Directory.CreateDirectory(shared + "wkstn/Inst");
			foreach (var entry in new[] { "w_eng_core", "w_eng_core.inv", "w_form_1040", "w_form_1040.inv" })
				Directory.Move(shared + "wkstn/" + entry, shared + "wkstn/Inst/" + entry);
			// The shared folder already records workstation 3, so this install must take 4.
			File.WriteAllText(shared + "ProSeriesData.ini", "[WorkStation]\r\nWorkstationID=3\r\n");
			File.WriteAllLines(shared + "wkstn/Config.dat", new[] { "Title=ProSeries Workstation 2023", "Target=" + folder + "ws23",
				"ProductName=ProSeries", "INI=ProWin23.ini", "ProductContext=purchased", "TaxYear=2023", "Repository=Inst" });
			Setup.InFolder(shared + "wkstn", () =>
			{
				// A fresh context reads Config.dat from the current folder, shared/wkstn, as a
				// workstation installer started there would.
				Program.context = new InstallContext();
				Utilities.ReadConfig("Config.dat");
				var tasks = new WindowsTaskSchedulerWrapper(folder);
				var names = new BackgroundUpdatesSetup(Program.context);
				// Tasks for ids 2 and 3 exist before the install. Afterward only the new id's task
				// reports eReady, and the older ones report eUnknown.
				foreach (var id in new[] { "2", "3" })
					tasks.CreateMinutelyTask(names.GetBackgroundUpdaterTaskName(id), "updater", 30);
				Install(4, page => { });

				var ini = File.ReadAllText(folder + "ws23/32bit/ProWin23.ini");
				// 3 + 1 = 4 is written to the program INI as WorkStationID and back to
				// ProSeriesData.ini as WorkstationID.
				Assert.Contains("WorkStationID=4", ini);
				Assert.Contains("DataDepot=" + shared.TrimEnd('/'), ini);
				Assert.Contains("WorkstationID=4", File.ReadAllText(shared + "ProSeriesData.ini"));
				Assert.True(File.Exists(folder + "ws23/core.txt"));
				Assert.Equal(new[] { "eUnknown", "eUnknown", "eReady" }, new[] { "2", "3", "4" }.Select(id => tasks.GetStatus(names.GetBackgroundUpdaterTaskName(id)).ToString()));

				// A stored id that is no number stops the settings, and the caller is told.
				File.WriteAllText(shared + "ProSeriesData.ini", "[WorkStation]\r\nWorkstationID=four\r\n");
				Assert.Throws<FormatException>(() => new ProgramINI().Write());
			});
		});
	}

	[Fact]
	public void BasicInstallChecksTheInternetAndNamesTheProductsTheRepositoryLacks()
	{
		Ui.Run(() =>
		{
			// The extra entries make this context a Basic edition, so the wizard shows
			// ProductSelectionPageBasic.
			var folder = Setup.Context("Title=ProSeries Basic 2023", "ProductName=ProSeries Basic");
			var listed = new List<string>();
			// Runs while the UI is idle: closes each ProductsNotAvailable dialog and keeps the
			// names it lists, so the install is not held up by the dialog.
			EventHandler idle = (sender, e) =>
			{
				foreach (var dialog in Application.OpenForms.OfType<ProductsNotAvailable>().ToList())
				{
					listed.AddRange(Setup.Find<ListBox>(dialog, b => true).Items.Cast<string>());
					dialog.Close();
				}
			};
			// Serves the repository over HTTP and points the context at it, so products come from
			// a URL rather than a folder.
			using (var server = FileServer.Serve(Program.context.Repository))
			{
				Program.context.Repository = server.Url;
				var wizard = Setup.ShowWizard();
				wizard.Next();
				Setup.Find<CheckBox>(wizard.CurrentPage, b => true).Checked = true;
				wizard.Next();
				wizard.Next();
				var basic = Assert.IsType<ProductSelectionPageBasic>(wizard.CurrentPage);
				Func<string, CheckBox> box = name => Setup.Find<CheckBox>(basic, b => b.Name == name);
				// The Basic page starts with no product ticked.
				Assert.Empty(basic.Controls.OfType<CheckBox>().Where(b => b.Checked));
				box("wpmno").Checked = true;
				box("wpcai").Checked = true;
				// Ticking wpmno also ticks wpmni.
				Assert.True(box("wpmni").Checked);

				// The error dialog is WPF, which does not run here: its stand-in throws.
				Environment.SetEnvironmentVariable("InternetCheckUrl", "http://127.0.0.1:" + Repo.FreePort() + "/");
				Assert.Throws<NotSupportedException>(() => wizard.Next());
				// After the failed check the wizard stays on the product page.
				Assert.Same(basic, wizard.CurrentPage);

				// Points the check at a file the server does hold, so this time it passes and the
				// install starts.
				Environment.SetEnvironmentVariable("InternetCheckUrl", server.Url + "w_form_1040.inv");
				Application.Idle += idle;
				try
				{
					wizard.Next();
					Setup.Pump(() => !(wizard.CurrentPage is ProgressPage));
				}
				finally
				{
					Application.Idle -= idle;
					Environment.SetEnvironmentVariable("InternetCheckUrl", null);
					wizard.Close();
					Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit", false);
				}
			}
			// The repository lacks the three chosen state products, and the dialog lists them by
			// display name.
			Assert.Equal(new[] { "California", "Minnesota", "Minnesota Property Tax" }, listed.OrderBy(name => name));
			// The product list still holds the chosen items, after w_eng_basic, w_form_1040 and
			// wpfba.
			Assert.Equal(new[] { "w_eng_basic", "w_form_1040", "wpfba", "wpmno", "wpmni", "wpcai" }, Program.context.PatchInstaller.ProductList);
			Assert.True(File.Exists(folder + "prowin23/forms/1040.frm"));
		});
	}

	[Fact]
	public void FamNetworkInstallWritesItsSettingsAndSwitchesToNetworkMode()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context("Title=Fixed Asset Manager 2023", "ProductName=ProSeries/Fixed Asset Manager", "INI=FamW23.ini");
			var target = folder + "prowin23/";
			var repo = Program.context.Repository = folder + "famrepo/";
			// Inventory entries use backslashes. The files are written with slashes so they exist
			// on this file system.
			var files = new[] { "famw3223.exe", "Depr_sys\\strlan.x30", "Depr_sys\\index.x31" };
			Directory.CreateDirectory(repo + "w_fixed_asset_mgr/Depr_sys");
			File.WriteAllLines(repo + "w_fixed_asset_mgr.inv", files);
			foreach (var file in files)
				File.WriteAllText(repo + "w_fixed_asset_mgr/" + file.Replace('\\', '/'), file);
			// Folder under common application data that the network install fills and the desktop
			// shortcut targets.
			var link = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Famwin23");
			try
			{
				Install(4, page =>
				{
					if (page is InstallTypePage)
						Setup.Find<RadioButton>(page, b => b.Text == "Network").Checked = true;
				});
				Assert.Contains("NewInstall=1", File.ReadAllText(target + "famsys23.ini"));
				// The network install writes WorkStationID=-1.
				Assert.Contains("WorkStationID=-1", File.ReadAllText(target + "famw23.ini"));
				Assert.True(Directory.Exists(target + "CLIENTS"));
				// Network mode leaves strnet.x30 in place of strlan.x30 and removes index.x31.
				Assert.True(File.Exists(target + "Depr_sys/strnet.x30"));
				Assert.False(File.Exists(target + "Depr_sys/strlan.x30"));
				Assert.False(File.Exists(target + "Depr_sys/index.x31"));
				// Mono's common application data folder is /usr/share, which only root may write.
				if (Environment.UserName == "root")
					Assert.True(File.Exists(link + "/famw3223.exe"));
				Assert.Contains("TargetPath=" + link + "\\famw3223.exe", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Desktop", "Fixed Asset Manager 2023.lnk")));
				Assert.Contains("Repository=Inst", File.ReadAllText(target + "wkstn/Config.dat"));
			}
			finally
			{
				// Removed even on failure, because common application data is shared by all tests
				// and runs.
				if (Directory.Exists(link))
					Directory.Delete(link);
				Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion", false);
			}
		});
	}

	[Fact]
	public void EvaluationLoadsTheChosenEditionAndMarksItsInstall()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context("ProductContext=eval");
			Setup.InFolder(folder, () =>
			{
				// The chooser page loads configcore.dat or configbasic.dat, so both must exist;
				// the basic copy differs only in its product name.
				File.Copy("Config.dat", "configcore.dat");
				File.WriteAllText("configbasic.dat", File.ReadAllText("Config.dat").Replace("ProSeries Professional", "ProSeries Basic"));
				var wizard = Setup.ShowWizard();
				wizard.Next();
				var choose = Assert.IsType<ChooseProductPage>(wizard.CurrentPage);
				Setup.Find<Button>(choose, b => b.Name == "basicButton").PerformClick();
				Assert.True(Program.context.Basic);
				Assert.IsType<LicenseAgreementPage>(wizard.CurrentPage);
				// Going back and choosing core must clear the Basic flag that the basic button
				// set.
				wizard.Back();
				Setup.Find<Button>(choose, b => b.Name == "coreButton").PerformClick();
				Assert.False(Program.context.Basic);
				// The wizard already stands on the license page, so the overload taking the wizard
				// continues from there.
				Install(wizard, 3, page => { });
				// An evaluation install leaves a default value of "1" under the Eval_2023 key.
				Assert.Equal("1", RegistryHelper.Read64bitHiveKey(@"SOFTWARE\Intuit\2023 ProSeries Professional\Eval_2023", "", null));
				Assert.Contains("TSJShowHowToEnable=0", File.ReadAllText(folder + "prowin23/32bit/ProWin23.ini"));
			});
		});
	}

	[Fact]
	public void EvaluationAndFullInstallRefuseToGoOverEachOther()
	{
		Ui.Run(() =>
		{
			// Reaches the install folder page with a fresh context and presses Next. It counts the
			// install as refused when the wizard is no longer visible, and asserts that Next was
			// disabled exactly in those cases.
			Func<string, bool> refused = context =>
			{
				Setup.Context("ProductContext=" + context);
				var wizard = Setup.ShowWizard();
				wizard.Next();
				Setup.Find<CheckBox>(wizard.CurrentPage, b => true).Checked = true;
				wizard.Next();
				Assert.IsType<StandAloneInstallFolderPage>(wizard.CurrentPage);
				bool nextEnabled = Setup.Find<Button>(wizard, b => b.Text == "Next >").Enabled;
				wizard.Next();
				Application.DoEvents();
				bool ended = !wizard.Visible;
				wizard.Dispose();
				Assert.Equal(!nextEnabled, ended);
				return ended;
			};
			try
			{
				// With a full install registered, an evaluation is refused and a purchased install
				// goes on.
				RegistryHelper.Write64bitHiveKeys(@"SOFTWARE\Intuit\ProSeries Professional 2023\Engine", new RegistryHelper.SubKeyEntry("Path", "/tmp/prowin23/32bit\\"));
				Assert.True(refused("eval"));
				Assert.False(refused("purchased"));
				// Once the evaluation marker is also present, a purchased install is refused and
				// an evaluation goes on.
				RegistryHelper.Write64bitHiveKeys(@"SOFTWARE\Intuit\2023 ProSeries Professional\Eval_2023", "", "1", RegistryValueKind.String);
				Assert.True(refused("purchased"));
				Assert.False(refused("eval"));
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit", false);
			}
		});
	}

	[Fact]
	public void SilentInstallPrintsItsProgressAndInstallsAsTheWizardDoes()
	{
		var folder = Setup.Context();
		var target = folder + "prowin23";
		var console = Console.Out;
		var output = new StringWriter();
		try
		{
			// Console output is captured to read the progress lines; it is restored before the
			// asserts, and again in finally if Install throws.
			Console.SetOut(output);
			new SilentInstallController(folder + "Config.dat").Install();
			Console.SetOut(console);

			// Progress lines are "percent:text"; the last is 99 with empty text.
			Assert.Contains("70:Applying Program Settings", output.ToString());
			Assert.EndsWith("99:" + Environment.NewLine, output.ToString());
			Assert.True(File.Exists(target + "/32bit/ProTax23.exe"));
			Assert.Contains("UpdateAfterInstall=1", File.ReadAllText(target + "/32bit/ProWin23.ini"));
			Assert.Contains("[Application]", File.ReadAllText(target + "/Uninstall.log"));
			Assert.Equal(target + "\\", Utilities.GetProSeriesInstallPath());
			Assert.Equal("eReady", new WindowsTaskSchedulerWrapper(folder).GetStatus(new BackgroundUpdatesSetup(Program.context).GetBackgroundUpdaterTaskName()).ToString());
		}
		finally
		{
			Console.SetOut(console);
			Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit", false);
		}
	}

	[Fact]
	public void TaxDevInstallRunsItsStepsAndShowsTheFinishButton()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			var target = folder + "prowin23/";
			var repo = Program.context.Repository;
			// Adds FAMExport.exe to the engine inventory as a script that writes its arguments to
			// "registered". The registration check below reads that file.
			File.AppendAllLines(repo + "w_eng_core.inv", new[] { "32bit\\FAMExport.exe" });
			File.WriteAllText(repo + "w_eng_core/32bit/FAMExport.exe", "#!/bin/sh\necho \"$@\" > registered\n");
			System.Diagnostics.Process.Start("chmod", "+x " + repo + "w_eng_core/32bit/FAMExport.exe").WaitForExit();
			// Products the TaxDev progress form installs.
			Program.context.TDInv.AddRange(new[] { "w_eng_core", "w_form_1040" });
			try
			{
				System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				using (var progress = new TDProgress("Installing"))
				{
					progress.Show();
					progress.run();
					// run() must bring the progress bar to 100 before the later steps.
					Assert.Equal(100, Setup.Find<ProgressBar>(progress, b => true).Value);
					progress.ApplyProgramSettings();
					progress.InstallEntitlementClient();
					progress.RegisterFAMExportExe();
					progress.ShowFinishButton();
					Assert.True(Setup.Find<Button>(progress, b => b.Text == "Finish!").Visible);
				}
				Assert.True(File.Exists(target + "forms/1040.frm"));
				Assert.Contains("InstallDate=", File.ReadAllText(target + "32bit/ProWin23.ini"));
				Assert.Equal("/regserver", File.ReadAllText(target + "32bit/registered").Trim());
				Assert.Equal(folder + "prowin23\\", Utilities.GetProSeriesInstallPath());

				// A file that the repository lacks: the failure is shown (the WPF stand-in throws)
				// and the program is not configured.
				folder = Setup.Context();
				// The inventory now names a file the repository lacks, so this install fails.
				File.AppendAllLines(Program.context.Repository + "w_form_1040.inv", new[] { "forms\\missing.frm" });
				Assert.Throws<NotSupportedException>(() => Program.Main(new[] { "-td", "w_eng_core", "w_form_1040", folder + "Config.dat" }));
				// The failed run leaves its progress form open. It is closed here so it does not
				// outlive the test.
				foreach (var form in Application.OpenForms.OfType<TDProgress>().ToList())
					form.Close();
				Assert.False(File.Exists(folder + "prowin23/32bit/ProWin23.ini"));
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit", false);
			}
		});
	}

	[Fact]
	public void BackgroundTaskIsEnabledUnlessLastYearTurnedItOff()
	{
		var folder = Setup.Context();
		try
		{
			// With no prior year installed, the background updater task is enabled.
			Assert.Equal("eReady", TaskStatusAfterSettings(folder));

			var prior = folder + "prowin22\\";
			Directory.CreateDirectory(prior + "32bit");
			File.WriteAllText(prior + "32bit/ProWin22.ini", "[Updates]\r\nBGUpdatesUserSetting=0\r\n");
			// Registers last year's install, pointing at an INI in which the user turned
			// background updates off.
			RegistryHelper.Write64bitHiveKeys(@"SOFTWARE\Intuit\ProSeries Professional 2022\Engine", new RegistryHelper.SubKeyEntry("Path", prior + "32bit\\"));
			Assert.Equal("eDisabled", TaskStatusAfterSettings(folder));

			File.WriteAllText(prior + "32bit/ProWin22.ini", "[Updates]\r\nBGUpdatesUserSetting=1\r\n");
			// Last year's setting of 1 leaves the task enabled again.
			Assert.Equal("eReady", TaskStatusAfterSettings(folder));
		}
		finally
		{
			Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit", false);
		}
	}
}
