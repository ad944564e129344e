using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MotorWeb;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELSAVEL.Tests
{
	// The app on the stand-in phone, started as `example` starts it, with a fresh HOME and the MotorWeb stand-in on a free loopback port.
	public sealed class Phone : IDisposable
	{
		/// <summary>
		/// Each Phone gets its own folder, so favourites and settings saved by one test never reach
		/// another.
		/// </summary>
		public readonly string Home = Path.Combine(Path.GetTempPath(), "velsavel-" + Guid.NewGuid().ToString("N"));
		public readonly string Url;
		readonly MotorWebServer server;

		public Phone(bool loginSettings = true)
		{
			Directory.CreateDirectory(Home);
			int port = FreePort();
			Url = "http://127.0.0.1:" + port + "/MotorWeb";
			server = new MotorWebServer(port, Path.Combine(AppContext.BaseDirectory, "data.json"));
			// Without these settings no ParaDB.xml exists and the app starts on its own defaults,
			// the demo.example host, which no test server answers.
			if (loginSettings)
				Settings(Url, "a01", "PASSWORD");
		}

		public static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Settings(string server, string id, string password)
		{
			// Company is always 07 and PassKeep always true, so the login screen fills in the
			// password and a bare "tap 登入" logs in.
			File.WriteAllText(Path.Combine(Home, "ParaDB.xml"), "<Para><Server>" + server + "</Server><Company>07</Company><ID>" + id
				+ "</ID><Password>" + password + "</Password><PassKeep>true</PassKeep></Para>");
		}

		// Types the commands one a line and returns all that the screen showed.
		public string Run(params string[] commands)
		{
			var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\"")
			{
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
			};
			// The app keeps its files under HOME, and each Run is a new process, so these files
			// are the only state that lasts from one Run to the next.
			start.Environment["HOME"] = Home;
			using (var app = Process.Start(start))
			{
				app.StandardInput.Write(string.Join("\n", commands) + "\n");
				// Closing stdin lets the app read end of input after the last command and exit.
				app.StandardInput.Close();
				// Reading stderr asynchronously while stdout is read to the end keeps either pipe
				// from filling up and stalling the app.
				var error = app.StandardError.ReadToEndAsync();
				string output = app.StandardOutput.ReadToEnd();
				app.WaitForExit();
				Assert.True(app.ExitCode == 0, output + error.Result);
				return output;
			}
		}

		// The commands that reach a screen, then those typed there.
		public static string[] Then(string[] first, params string[] more)
		{
			return first.Concat(more).ToArray();
		}

		// The screen after the last command.
		public static string Last(string transcript)
		{
			int at = transcript.LastIndexOf("\n$ ", StringComparison.Ordinal);
			// Skips the echoed command line, so what is left is only the screen that followed it.
			return at < 0 ? transcript : transcript.Substring(transcript.IndexOf('\n', at + 1) + 1);
		}

		public static string[] Lines(string screen)
		{
			return screen.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
		}

		public void Dispose()
		{
			server.Dispose();
			Directory.Delete(Home, true);
		}
	}
}
