/*
 * Tests remote settings that are loaded from and saved to a sheet web app. SheetServerProcess
 * starts a SheetServer child process once per test class on a free loopback port. The
 * RemoteConfigTest constructor counts success and failure events on static delegates, and Until
 * runs engine frames with short real sleeps so HTTP answers can arrive. One test loads settings on
 * a return from pause and then saves a value. The theory aims the config at faulty endpoints,
 * checks each failure is reported once, then checks that a correct load still works.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>stubs/SheetServer on a free loopback port, for the tests of one class.</summary>
public sealed class SheetServerProcess : IDisposable
{
	/// <summary>
	/// Base address of the child server, ending in a slash.
	/// </summary>
	public readonly string url;
	readonly Process process;

	public SheetServerProcess()
	{
		// The port is free when probed and is then passed to the server as its argument.
		int port = RemoteConfigTest.FreePort();
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "SheetServer.dll"));
		start.ArgumentList.Add(port.ToString());
		process = Process.Start(start);
		// Blocks until the server's first output line, which must mention listening, so no test
		// runs before it is ready.
		Assert.Contains("listening", process.StandardOutput.ReadLine());
		url = "http://127.0.0.1:" + port + "/";
	}

	public void Dispose()
	{
		// The server is killed and awaited so its port and process are released when the class's
		// tests end.
		process.Kill();
		process.WaitForExit();
		process.Dispose();
	}
}

public class RemoteConfigTest : GameTest, IClassFixture<SheetServerProcess>
{
	readonly string server;
	readonly GSFUObscuredPrefs config;
	string failed, sendFailed;
	/// <summary>
	/// Counts of each load and save outcome, raised by the static event handlers.
	/// </summary>
	int loaded, failures, sent, sendFailures;

	public RemoteConfigTest(SheetServerProcess sheets)
	{
		server = sheets.url;
		config = Find("RemoteConfig").GetComponent<GSFUObscuredPrefs>();
		GSFUObscuredPrefs.onLoadDataSucceeded += () => loaded++;
		GSFUBase.onLoadDataFailed += e => { failed = e; failures++; };
		GSFUBase.onSendDataSucceeded += () => sent++;
		GSFUBase.onSendDataFailed += e => { sendFailed = e; sendFailures++; };
	}

	public static int FreePort()
	{
		// Port 0 lets the operating system choose a free port; the listener is stopped at once so
		// that port can be handed on.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>Runs frames until done, each 5 ms apart: the web app has some real time to answer.</summary>
	static void Until(Func<bool> done)
	{
		// At most 2000 frames with 5 ms sleeps, about 10 s of real time, before asserting done.
		for (int i = 0; i < 2000 && !done(); i++)
		{
			Engine.Frame();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	[Fact]
	public void TheSettingsLoadFromTheWebAppAtAReturnFromPause()
	{
		Assert.True(Shown("Promo"));
		// The variable is cleared so the later wait can only pass once the sheet's value has been
		// loaded.
		Environment.SetEnvironmentVariable("SHOW_PROMO", null);
		config.androidWebApp.url = server;

		// Pausing and resuming starts a load from the web app.
		Do("pause", "resume");
		Until(() => loaded == 1);
		Assert.False(Shown("Promo"));
		AdBannerFrameRateThreshold threshold = Find("AdManager").GetComponent<AdBannerFrameRateThreshold>();
		Assert.Equal(new[] { 40, 120, 2 }, new[] { threshold.disableBannerFrameRate, threshold.disableBannerFrameRateSample, threshold.disableBannerFrameRateAttempts });

		// This component writes the loaded settings into process environment variables.
		Find("RemoteEnvironment").GetComponent<GSFUEnvironment>().LoadData();
		Until(() => Environment.GetEnvironmentVariable("SHOW_PROMO") == "false");

		config.SaveData("SHOW_PROMO", "true");
		// The save must succeed with no load or save failure reported along the way.
		Until(() => sent == 1);
		Assert.Equal(0, failures + sendFailures);
	}

	/// <summary>
	/// Each row breaks one thing: a port with nothing listening, offline mode, a listener that
	/// never answers, a wrong sheet key, or a missing sheet name. A missing sheet fails only the
	/// load's JSON parse while the save still succeeds, so that row expects no save error.
	/// </summary>
	[Theory]
	[InlineData("no server", "Connection error after", "Connection error after")]
	[InlineData("offline", "Connection error after", "Connection error after")]
	[InlineData("no answer", "Max wait time reached", "Max wait time reached")]
	[InlineData("wrong key", "Connection error: Incorrect Password.", "Connection error: Incorrect Password.")]
	[InlineData("no sheet", "Data error: could not parse retrieved data as json.", null)]
	public void AFailedLoadOrSaveIsReportedOnceAndALaterLoadStarts(string fault, string loadError, string saveError)
	{
		// Started but never accepted from, this listener leaves requests unanswered, which gives
		// the wait-time error.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		StringWriter log = new StringWriter();
		// Captures the Debug log so the test can check that the load error is also logged.
		UnityEngine.Debug.output = log;
		try
		{
			string url = fault == "no server" ? "http://127.0.0.1:" + FreePort() + "/"
				: fault == "no answer" ? "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/" : server;
			config.androidWebApp = new GSFUData { url = url, sheetKey = fault == "wrong key" ? "guess" : Scene.sheetKey, sheetName = fault == "no sheet" ? "Missing" : Scene.sheetName };
			Do(fault == "offline" ? "offline" : "online");
			config.LoadData();
			config.SaveData("SHOW_PROMO", "false");
			Until(() => failures > 0 && sendFailures + sent > 0);
			Assert.StartsWith(loadError, failed);
			Assert.Equal(1, failures);
			Assert.Contains("Error: " + failed, log.ToString());
			Assert.Equal(saveError == null ? 0 : 1, sendFailures);
			if (saveError != null)
				Assert.StartsWith(saveError, sendFailed);
			Assert.Equal(0, loaded);
			// Nothing was loaded, so the promo stays as built.
			Assert.True(Shown("Promo"));

			// After the failure, a correct endpoint still gets a new load that succeeds and hides
			// the promo.
			Do("online");
			config.androidWebApp = new GSFUData { url = server, sheetKey = Scene.sheetKey, sheetName = Scene.sheetName };
			config.LoadData();
			Until(() => loaded == 1);
			Assert.False(Shown("Promo"));
		}
		finally
		{
			// Restores the discarded Debug output and frees the silent port even when an assert
			// fails.
			UnityEngine.Debug.output = TextWriter.Null;
			silent.Stop();
		}
	}
}
