// Stand-in for the logging service: listens on the prefix given first on the command line
// (e.g. http://127.0.0.1:8765/) and appends each posted body, one per line, to the file given
// second, answering 200 OK.
using System;
using System.IO;
using System.Net;
using System.Text;

class Program
{
	static void Main(string[] args)
	{
		var listener = new HttpListener();
		listener.Prefixes.Add(args[0]);
		listener.Start();
		Console.WriteLine("Listening on " + args[0] + ", writing to " + args[1]);
		while (true)
		{
			var context = listener.GetContext();
			using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				File.AppendAllText(args[1], reader.ReadToEnd() + Environment.NewLine);
			context.Response.StatusCode = 200;
			context.Response.Close();
		}
	}
}
