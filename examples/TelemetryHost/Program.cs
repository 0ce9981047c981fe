using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CLSCLientLibrary;
using FENRIZA.Selrirex.Telemetry;
using FENRIZA.Selrirex.Telemetry.Interfaces;

// A host of the telemetry library: registers its data store, then sends an event, a payload, the
// server information of its data folder and the network information to the TrinityUrl given on
// the command line.
class Program : IApplicationDataStore
{
	public string GetAppInfoValueByKey(string key) =>
		key == "applicationversion" ? "2023" : key == "datapath" ? Path.GetTempPath() : "";

	static void Main(string[] args)
	{
		Environment.SetEnvironmentVariable("TrinityUrl", args[0]);
		Factory.Register<IApplicationDataStore>(new Program());

		var data = new Dictionary<string, string> { { "example", "1" } };
		var response = TrinityServiceFactory.GetTrinityLoggingService("", "Selrirex", "appinfo")
			.LogSync("diagnostics", "hello", MessageType.Info, data, data);
		Console.WriteLine("LogSync: " + response.CLSStatus);

		new TelemetryPayloadFactory().CreateTelemetryPayload("appinfo", "examplepayload")
			.WithScenario("diagnostics").WithKeyAndValue("product", "w_form_1040")
			.WithKeyAndHashedValue("user", "jane").Dispatch();
		new ServerInfo().ReportServerProtocolDetailsToServiceAsync();
		new NetworkAdapterInfo().ReportNetworkInfoToService();
		Thread.Sleep(2000);
		Console.WriteLine("Sent payload, serverinfo and networkinfo");
	}
}
