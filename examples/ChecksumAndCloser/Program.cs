using System;
using Intuit.Applications.ProSeries.Checksum;
using QBCloser;

// Prints the checksum of the folder or file given on the command line, then the result code of
// closing the accounting program in the background.
class Program
{
	static void Main(string[] args)
	{
		string path = args.Length > 0 ? args[0] : ".";
		Console.WriteLine("Checksum of " + path + ": " + Checksum.ComputeMD5Hash(path));
		Console.WriteLine("CloseQBInBackground: " + new QBCloserUtil().CloseQBInBackground());
	}
}
