/*
 * Tests the telemetry client against a local logging service. LoopbackServer answers HTTP requests
 * on a background thread. LoggingService, built on it, queues each posted body and sets TrinityUrl
 * to its own address so the telemetry library posts there. Each TelemetryTests instance registers
 * TestDataStore with the library's Factory. The tests then call the loggers, payload builder, uid,
 * server and network reporters, and read each posted "event" object with Next. The environment
 * variable and the factory are shared by the whole process, and tests in one xunit collection do
 * not run in parallel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using CLSCLientLibrary;
using FENRIZA.Selrirex.Telemetry;
using FENRIZA.Selrirex.Telemetry.Interfaces;
using Newtonsoft.Json.Linq;
using Xunit;

// An http server on a free loopback port that answers each request with the handler given.
public sealed class LoopbackServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly string Url;

	public LoopbackServer(string path, Action<HttpListenerContext> answer)
	{
		// FreePort gives a port that is unused when checked, and path must end in "/" to be an
		// HttpListener prefix.
		Url = "http://127.0.0.1:" + Repo.FreePort() + path;
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(() =>
		{
			try
			{
				// The loop ends only when Dispose closes the listener and GetContext throws; the
				// empty catch then ends the thread quietly.
				while (true)
				{
					var context = listener.GetContext();
					answer(context);
					// Closing the response sends the status and any body to the client.
					context.Response.Close();
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	public void Dispose() => listener.Close();
}

// A logging service on loopback that keeps each posted event and answers with StatusCode.
public sealed class LoggingService : IDisposable
{
	/// <summary>
	/// The listener thread fills this queue and the test thread takes from it, waiting when it is
	/// empty.
	/// </summary>
	readonly BlockingCollection<string> bodies = new BlockingCollection<string>();
	readonly LoopbackServer server;
	public int StatusCode = 200;

	public LoggingService()
	{
		server = new LoopbackServer("/log/", context =>
		{
			bodies.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
			// StatusCode is read on each request, so changing it affects the next post.
			context.Response.StatusCode = StatusCode;
		});
		// The process-wide variable is overwritten by each new service, so the newest one receives
		// events.
		Environment.SetEnvironmentVariable("TrinityUrl", server.Url);
	}

	public JObject Next()
	{
		// Waits up to 10 s for one body; bodies are taken in the order they arrived.
		Assert.True(bodies.TryTake(out var body, 10000), "no event reached the service");
		return (JObject)JObject.Parse(body)["event"];
	}

	public void Dispose() => server.Dispose();
}

public class TestDataStore : IApplicationDataStore
{
	public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "telemetry-data-" + Guid.NewGuid().ToString("N"));

	/// <summary>
	/// Any key other than these two gets an empty string.
	/// </summary>
	public string GetAppInfoValueByKey(string key) =>
		key == "applicationversion" ? "2023" : key == "datapath" ? DataPath : "";

	public static void Register()
	{
		// Runs before every test; creating a folder that already exists does nothing.
		Directory.CreateDirectory(DataPath);
		Factory.Register<IApplicationDataStore>(new TestDataStore());
	}
}

[Collection("logging service")]
public class TelemetryTests
{
	public TelemetryTests() => TestDataStore.Register();

	static readonly Dictionary<string, string> Basic = new Dictionary<string, string> { { "appid", "A1" } };
	static readonly Dictionary<string, string> Extra = new Dictionary<string, string> { { "k", "v" } };

	[Fact]
	public void LogSyncPostsTheEventAndReportsSuccessOnlyOn200()
	{
		using (var service = new LoggingService())
		{
			var logging = TrinityServiceFactory.GetTrinityLoggingService("", "Selrirex", "appinfo");
			Assert.Equal(Status.SUCCESS, logging.LogSync("install", "started", MessageType.Info, Basic, Extra).CLSStatus);
			var e = service.Next();
			Assert.Equal("Selrirex", (string)e["appname"]);
			Assert.Equal("A1", (string)e["appid"]);
			Assert.Equal("install", (string)e["scenario"]);
			Assert.Equal("started", (string)e["message"]);
			Assert.Equal("Info", (string)e["messagetype"]);
			Assert.Equal("v", (string)e["payload"]["k"]);

			service.StatusCode = 500;
			// This overload takes no scenario and posts "diagnostics"; the event is still sent,
			// but a 500 answer yields FAILURE.
			Assert.Equal(Status.FAILURE, logging.LogSync("started", MessageType.Info, Basic, Extra).CLSStatus);
			Assert.Equal("diagnostics", (string)service.Next()["scenario"]);
		}
	}

	[Fact]
	public void LogAsyncPostsTheSameEvent()
	{
		using (var service = new LoggingService())
		{
			// LogAsync may return before the post arrives; Next waits for it.
			TrinityServiceFactory.GetTrinityLoggingService("", "Selrirex", "appinfo").LogAsync("started", MessageType.Info, Basic, Extra);
			var e = service.Next();
			Assert.Equal("diagnostics", (string)e["scenario"]);
			Assert.Equal("v", (string)e["payload"]["k"]);
		}
	}

	[Fact]
	public void DispatchedPayloadCarriesItsFieldsWithTheHashedValueHashed()
	{
		using (var service = new LoggingService())
		{
			new TelemetryPayloadFactory().CreateTelemetryPayload("appinfo", "unused")
				.WithScenario("diagnostics").WithMessageIdentifier("PatchInstallComplete")
				.WithKeyAndValue("product", "w_form_1040").WithKeyAndHashedValue("user", "jane")
				.Dispatch();
			var e = service.Next();
			Assert.Equal("PatchInstallComplete", (string)e["message"]);
			Assert.Equal("diagnostics", (string)e["scenario"]);
			Assert.Equal("2023", (string)e["appversion"]);
			Assert.Equal(Factory.GetInstance<IApplicationUidProvider>().GetUid(), (string)e["appid"]);
			Assert.Equal("w_form_1040", (string)e["payload"]["product"]);
			// The hashed value arrives as 64 lowercase hex digits instead of the plain value.
			Assert.Matches("^[0-9a-f]{64}$", (string)e["payload"]["user"]);
		}
	}

	[Fact]
	public void UidIsCreatedOnceAndKept()
	{
		var file = Path.Combine(Factory.GetInstance<IApplicationInfo>().PersistPathVersionIndependent, "Selrirex.UID");
		// Deleting the stored uid makes the next GetUid create a new one.
		File.Delete(file);
		var uid = new ApplicationUid().GetUid();
		Assert.Equal(uid, File.ReadAllText(file));
		// A second instance reads the value kept in the file rather than making a new one.
		Assert.Equal(uid, new ApplicationUid().GetUid());
		Assert.Matches("^[0-9A-F-]{36}$", uid);
	}

	[Fact]
	public void ServerInfoReportsTheDataPath()
	{
		using (var service = new LoggingService())
		{
			new ServerInfo().ReportServerProtocolDetailsToServiceAsync();
			var e = service.Next();
			Assert.Equal("serverinfo", (string)e["message"]);
			// A folder that is not remote has no remote protocol: Windows answers
			// ERROR_INVALID_PARAMETER.
			Assert.Null(e["payload"]["datapathtype"]);
			Assert.Equal("87", (string)e["payload"]["windowserror"]);
		}
	}

	[Fact]
	public void RemoteProtocolQueryUsesTheNativeStructureSize()
	{
		var dir = new DirectoryInfo(TestDataStore.DataPath);
		// OpenDirectory returns 0 on success, and the handle is closed in finally.
		Assert.Equal(0, dir.OpenDirectory());
		try
		{
			dir.TryGetRemoteProtocolInformation(out var info);
			Assert.Equal(116, info.StructureSize);
		}
		finally
		{
			dir.CloseDirectory();
		}
	}

	[Fact]
	public void NetworkInfoReportsOfflineWithoutAnAdapter()
	{
		using (var service = new LoggingService())
		{
			new NetworkAdapterInfo().ReportNetworkInfoToService();
			var e = service.Next();
			Assert.Equal("networkinfo", (string)e["message"]);
			Assert.Equal("Offline", (string)e["payload"]["networkspeedinmbps"]);
			Assert.Equal("unknown", (string)e["payload"]["networktype"]);
			Assert.Equal("NA", (string)e["payload"]["sharednetworkspeed"]);
		}
	}
}
