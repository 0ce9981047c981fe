/*
 * Drives the installer wizard's forms and rules through tests. Each form test is queued by Ui.Run
 * onto one background thread, builds a fresh context with Setup.Context, and then shows, steps or
 * inspects InstallWizard pages. Setup.Context writes a Config.dat into a new temp folder, replaces
 * Program.context and reads the file back, so it must come before any use of Program.context.
 * Setup.Pump lets queued messages and background work run until a condition holds.
 * ConflictingAppsTests run Program.Main with an Application.Idle handler that clicks or closes
 * each open form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ProSeriesInstaller;
using Wizard.UI;
using Xunit;

// The wizard's forms share Program.context and one UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the tests that open forms on one thread, as the program does: WinForms under Mono
// marshals background work to the thread that first used it.
public static class Ui
{
	/// <summary>
	/// Test bodies waiting for the single consumer thread, which runs them one at a time in the
	/// order they were added.
	/// </summary>
	static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

	static Ui()
	{
		// The collection is never completed, so the thread waits here for the whole run; being a
		// background thread, it does not keep the process alive.
		new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
	}

	public static void Run(Action test)
	{
		Exception error = null;
		var done = new ManualResetEventSlim();
		// Catching here keeps the consumer thread alive for later tests, and Set in finally wakes
		// the caller whether the body passed or threw.
		work.Add(() => { try { test(); } catch (Exception e) { error = e; } finally { done.Set(); } });
		// A body still running after three minutes fails the caller, but it keeps the consumer
		// thread busy, so later tests wait behind it.
		Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "the form test did not end");
		// Rethrows on the caller's thread with the body's original stack trace, so xunit reports
		// the real failing assertion.
		if (error != null)
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
	}
}

public static class Setup
{
	/// <summary>
	/// A fresh context read from a Config.dat with the given lines replacing the defaults.
	/// </summary>
	public static string Context(params string[] lines)
	{
		// The trailing "/" lets callers append names directly, as in folder + "Config.dat"; the
		// GUID gives each call its own folder.
		var folder = Path.Combine(Path.GetTempPath(), "install-" + Guid.NewGuid().ToString("N")) + "/";
		Directory.CreateDirectory(folder);
		// Each default context gets its own new Repo as its repository.
		var config = new Dictionary<string, string>
		{
			{ "Title", "ProSeries Professional 2023" }, { "Target", folder + "prowin23" }, { "ProductName", "ProSeries Professional" },
			{ "INI", "ProWin23.ini" }, { "ProductContext", "purchased" }, { "TaxYear", "2023" }, { "Repository", new Repo().Root }
		};
		// Only the first '=' splits, so "Title=A=B" sets Title to "A=B"; a known key is
		// overwritten, an unknown one is added, and a line without '=' throws.
		foreach (var line in lines)
			config[line.Split('=')[0]] = line.Split(new[] { '=' }, 2)[1];
		File.WriteAllLines(folder + "Config.dat", config.Select(pair => pair.Key + "=" + pair.Value));
		// A new context is created before reading, so values set by an earlier test do not carry
		// over.
		Program.context = new InstallContext();
		Utilities.ReadConfig(folder + "Config.dat");
		return folder;
	}

	/// <summary>
	/// Depth-first search that tests each child before that child's subtree and earlier children
	/// before later ones; it returns the first match or null.
	/// </summary>
	public static T Find<T>(Control parent, Func<T, bool> match) where T : Control =>
		parent.Controls.Cast<Control>().SelectMany(c => new[] { c as T }.Concat(new[] { Find(c, match) })).FirstOrDefault(c => c != null && match(c));

	/// <summary>
	/// Pumps the wizard's messages until the condition holds.
	/// </summary>
	public static void Pump(Func<bool> until, int seconds = 60)
	{
		var watch = Stopwatch.StartNew();
		// Between checks it handles pending messages and then sleeps 20 ms, so the default 60 s
		// gives roughly 3000 rounds.
		while (!until() && watch.Elapsed.TotalSeconds < seconds)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
		// The condition is checked again after the loop, so one that became true in the last round
		// still passes.
		Assert.True(until(), "timed out");
	}

	/// <summary>
	/// Runs the body in the folder, as the installer runs beside its files, then removes the
	/// program's registry keys.
	/// </summary>
	public static void InFolder(string folder, Action body)
	{
		var cwd = Directory.GetCurrentDirectory();
		try
		{
			Directory.SetCurrentDirectory(folder);
			body();
		}
		finally
		{
			// The current directory is shared by the whole process, so it is restored even when
			// the body throws.
			Directory.SetCurrentDirectory(cwd);
			// Passing false makes this a no-op when the key is absent.
			Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Intuit", false);
		}
	}

	public static InstallWizard ShowWizard()
	{
		// The WinForms context makes asynchronous completions post back to this thread, where
		// DoEvents and Pump run them.
		SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		var wizard = new InstallWizard();
		wizard.Show();
		Application.DoEvents();
		return wizard;
	}
}

public class InstallerWizardTests
{
	[Fact]
	public void MockInstallWalksEveryPageAndFinishCloses()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			Program.context.MockInstall = true;
			var wizard = Setup.ShowWizard();
			var next = Setup.Find<Button>(wizard, b => b.Text == "Next >");
			var seen = new List<string>();
			// The progress page moves on by itself, so the loop pumps there and calls Next on
			// every other page.
			while (!(wizard.CurrentPage is HappyPathCompletePage))
			{
				var page = wizard.CurrentPage;
				seen.Add(page.GetType().Name);
				if (page is LicenseAgreementPage)
				{
					Assert.False(next.Enabled);
					// With an always-true match, Find returns the first CheckBox on the page.
					Setup.Find<CheckBox>(page, b => true).Checked = true;
					Assert.True(next.Enabled);
				}
				if (page is ProgressPage)
					Setup.Pump(() => wizard.CurrentPage != page);
				else
					wizard.Next();
			}
			// The final page is not recorded, because the loop ends when it is reached.
			Assert.Equal(new[] { "WelcomePage", "LicenseAgreementPage", "InstallTypePage", "StandAloneInstallFolderPage", "ProductSelectionPage", "ProgressPage" }, seen);
			// These are the product names the selection page hands to the patch installer under
			// the default config.
			Assert.Equal(new[] { "w_eng_core", "wpfba", "w_form_1040" }, Program.context.PatchInstaller.ProductList);
			wizard.Finish();
			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			Assert.False(wizard.Visible);
			Assert.False(Directory.Exists(folder + "prowin23"));
		});
	}

	[Fact]
	public void CancelEndsTheWizardWithNothingInstalled()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			var wizard = Setup.ShowWizard();
			// Next moves to the license page first, so Cancel is tested on a page past the welcome
			// page.
			wizard.Next();
			wizard.Cancel();
			Assert.Equal(DialogResult.Cancel, wizard.DialogResult);
			Assert.True(Program.context.Cancelled);
			Assert.False(Directory.Exists(folder + "prowin23"));
		});
	}

	/// <summary>
	/// Rebuilds the context from the given lines before listing, so flags set earlier are dropped.
	/// </summary>
	static string[] Shown(params string[] config)
	{
		Setup.Context(config);
		return Shown();
	}

	/// <summary>
	/// The wizard is built but never shown; each page's DisplayPage is asked against the current
	/// Program.context.
	/// </summary>
	static string[] Shown() =>
		new InstallWizard().Pages.Where(page => page.DisplayPage()).Select(page => page.GetType().Name).ToArray();

	[Fact]
	public void PagesShowAsTheirRulesSay()
	{
		Ui.Run(() =>
		{
			var common = new[] { "WelcomePage", "LicenseAgreementPage" };
			Setup.Context();
			Assert.Equal(common.Concat(new[] { "InstallTypePage", "StandAloneInstallFolderPage", "ProductSelectionPage", "ProgressPage", "HappyPathCompletePage" }), Shown());

			// These flags are set on the default context and kept by the next Shown(); the later
			// overload with lines rebuilds the context and drops them.
			Program.context.AdminInstall = Program.context.NetworkInstall = true;
			Assert.Equal(common.Concat(new[] { "InstallTypePage", "ConfirmAdminPage", "NameWorkstationPage", "NetworkInstallFoldersPage", "ProductSelectionPage", "ProgressPage", "CompletePage", "HappyPathCompletePage" }), Shown());

			Assert.Equal(common.Concat(new[] { "StandAloneInstallFolderPage", "ProductSelectionPageBasic", "ProgressPage", "HappyPathCompletePage" }),
				Shown("ProductName=ProSeries Basic", "Title=ProSeries Basic 2023"));

			Assert.Equal(common.Concat(new[] { "InstallTypePage", "StandAloneInstallFolderPage", "ProgressPage", "HappyPathCompletePage" }),
				Shown("ProductName=Fixed Asset Manager", "INI=famw23.ini"));

			Assert.Equal(common.Concat(new[] { "NameWorkstationPage", "NetworkInstallFoldersPage", "ProductSelectionPage", "ProgressPage", "HappyPathCompletePage" }),
				Shown("Title=ProSeries Workstation 2023"));

			// Context returns the folder, and InFolder makes it current, so the relative files
			// written below land beside Config.dat.
			Setup.InFolder(Setup.Context("ProductContext=eval"), () =>
			{
				Assert.DoesNotContain("ChooseProductPage", Shown());
				File.WriteAllText("configcore.dat", "");
				File.WriteAllText("configbasic.dat", "");
				// Once both files exist, the page appears second, right after WelcomePage.
				Assert.Equal("ChooseProductPage", Shown()[1]);
			});
		});
	}
}

public class ConflictingAppsTests
{
	/// <summary>
	/// Runs Install.exe's Main while the handler acts on each open form of the given type.
	/// </summary>
	static int Main(string config, Action<Form> act)
	{
		// OpenForms is copied first because the action may close forms while the loop runs.
		EventHandler idle = (sender, e) => { foreach (var form in Application.OpenForms.Cast<Form>().ToList()) act(form); };
		Application.Idle += idle;
		try
		{
			return Program.Main(new[] { "-mock", config });
		}
		finally
		{
			// Removed in finally so the handler does not act on forms opened by later Main calls
			// or tests.
			Application.Idle -= idle;
		}
	}

	[Fact]
	public void ARunningTaxProgramHoldsTheInstallerUntilItEndsAndCancelEndsIt()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			// Copies a real executable under the tax program's file name, so a process of that
			// name runs for up to 60 seconds.
			File.Copy("/bin/sleep", folder + "protax23");
			var running = Process.Start(folder + "protax23", "60");
			try
			{
				bool wizard = false;
				// Clicking the cancel button on the conflict dialog makes Main return 1 without
				// ever opening the wizard.
				Assert.Equal(1, Main(folder + "Config.dat", form =>
				{
					wizard |= form is InstallWizard;
					Setup.Find<Button>(form, b => b.Text == "Cancel Installation")?.PerformClick();
				}));
				Assert.False(wizard);

				var listed = new List<string>();
				System.ComponentModel.BackgroundWorker poll = null, again = null;
				// Second run: while the process runs, the handler records the listed apps and
				// kills the process; Main returns 0 once the wizard is closed.
				Assert.Equal(0, Main(folder + "Config.dat", form =>
				{
					if (form is ConflictingApps apps && !running.HasExited)
					{
						listed.AddRange(Setup.Find<ListBox>(apps, b => true).Items.Cast<string>());
						// Xvfb has no window manager that activates the window: the test does, twice.
						if (apps.Worker == null)
						{
							// OnActivated is protected, so reflection is the only way to call it
							// from here.
							var activate = typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
							activate.Invoke(apps, new object[] { EventArgs.Empty });
							poll = apps.Worker;
							activate.Invoke(apps, new object[] { EventArgs.Empty });
							again = apps.Worker;
						}
						// Waiting for exit makes HasExited true on later Idle rounds, so this
						// block runs once and listed gets a single entry.
						running.Kill();
						running.WaitForExit();
					}
					if (form is InstallWizard)
						form.Close();
				}));
				Assert.Single(listed);
				// One poll, and it ends with the dialog.
				Assert.Same(poll, again);
				// The poll must stop within 10 s after the dialog closes.
				Setup.Pump(() => !poll.IsBusy, 10);
			}
			finally
			{
				// Kills the process if an assertion failed while it was still running.
				if (!running.HasExited)
					running.Kill();
			}
		});
	}
}

public class InstallerRulesTests
{
	[Fact]
	public void TranslateFillsTheContextAndDropsATrailingBackslash()
	{
		// No form is opened, so this runs without Ui.Run.
		var folder = Setup.Context();
		var ini = new ProgramINI();
		// The target is stored with a trailing backslash, which gives "prowin23\32bit"; TaxYear
		// 2023 yields 2023, 22 and 3; the flags yield 1-0-0; and the template's trailing backslash
		// is dropped.
		Assert.Equal(folder + @"prowin23\32bit\ProSeries Professional 2023 22 3 1-0-0",
			ini.Translate(@"[Target]32bit\[ProductName] [TaxYearLong] [TaxYearShortPrior] [TaxYearMini] [Admin]-[Eval]-[Basic]\"));
	}

	[Fact]
	public void InstallTypeAndFolderPagesRecordTheChoices()
	{
		Ui.Run(() =>
		{
			var folder = Setup.Context();
			var wizard = Setup.ShowWizard();
			wizard.Next();
			// Accepts the license so the next Next call is allowed to move on.
			Setup.Find<CheckBox>(wizard.CurrentPage, b => true).Checked = true;
			wizard.Next();
			Assert.IsType<InstallTypePage>(wizard.CurrentPage);
			// Checking the radio button updates the context right away, before any Next.
			Setup.Find<RadioButton>(wizard.CurrentPage, b => b.Text == "Network").Checked = true;
			Assert.True(Program.context.NetworkInstall);
			Setup.Find<RadioButton>(wizard.CurrentPage, b => b.Text == "Stand Alone").Checked = true;
			Assert.False(Program.context.NetworkInstall);

			wizard.Next();
			Assert.IsType<StandAloneInstallFolderPage>(wizard.CurrentPage);
			var box = Setup.Find<TextBox>(wizard.CurrentPage, b => true);
			Assert.Equal(folder + "prowin23", box.Text);
			box.Text = folder + "other";
			wizard.Next();
			// The folder typed into the box is stored with a backslash appended.
			Assert.Equal(folder + @"other\", Program.context.TargetDir);
			Assert.IsType<ProductSelectionPage>(wizard.CurrentPage);
			wizard.Close();
		});
	}
}
