// Stand-in for schtasks.exe: keeps the tasks, one "name|status|minutes|command" line each, in
// schtasks.txt under the user's local application data folder. Supports /Create (/SC MINUTE
// /MO n /TN name /TR command /F), /Query /TN name, /Change /TN name /ENABLE or /DISABLE and
// /Delete /TN name /F.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

class Program
{
	static int Main(string[] args)
	{
		string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "schtasks.txt");
		var tasks = File.Exists(store)
			? File.ReadAllLines(store).Select(line => line.Split(new[] { '|' }, 4)).Where(f => f.Length == 4).ToDictionary(f => f[0], StringComparer.OrdinalIgnoreCase)
			: new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
		string Option(string name)
		{
			int i = Array.FindIndex(args, a => a.Equals(name, StringComparison.OrdinalIgnoreCase));
			return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
		}
		bool Has(string name) => args.Any(a => a.Equals(name, StringComparison.OrdinalIgnoreCase));

		string task = Option("/TN");
		if (task == null)
		{
			Console.Error.WriteLine("ERROR: Invalid syntax. /TN is required.");
			return 1;
		}
		if (Has("/Create"))
		{
			if (tasks.ContainsKey(task) && !Has("/F"))
			{
				Console.Error.WriteLine("ERROR: Cannot create a file when that file already exists.");
				return 1;
			}
			tasks[task] = new[] { task, "Ready", Option("/MO") ?? "1", Option("/TR") ?? "" };
			Console.WriteLine("SUCCESS: The scheduled task \"" + task + "\" has successfully been created.");
		}
		else if (!tasks.ContainsKey(task))
		{
			Console.Error.WriteLine("ERROR: The system cannot find the file specified.");
			return 1;
		}
		else if (Has("/Query"))
		{
			Console.WriteLine("TaskName: " + task);
			Console.WriteLine("Status: " + tasks[task][1]);
			return 0;
		}
		else if (Has("/Change"))
		{
			tasks[task][1] = Has("/DISABLE") ? "Disabled" : "Ready";
			Console.WriteLine("SUCCESS: The parameters of scheduled task \"" + task + "\" have been changed.");
		}
		else if (Has("/Delete"))
		{
			tasks.Remove(task);
			Console.WriteLine("SUCCESS: The scheduled task \"" + task + "\" was successfully deleted.");
		}
		Directory.CreateDirectory(Path.GetDirectoryName(store));
		File.WriteAllLines(store, tasks.Values.Select(f => string.Join("|", f)));
		return 0;
	}
}
