using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TextPlatform;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace qrcode.Tests
{
	/// <summary>
	/// Starts the real App on the text platform, with the sign-in stand-in on a loopback port and a home folder of its own.
	/// </summary>
	static class Phone
	{
		public static readonly string Home = Path.Combine(Path.GetTempPath(), "qrcode-tests-" + Guid.NewGuid().ToString("N"));

		static Phone()
		{
			var url = FreeUrl();
			new AuthServer.Server(url + "/", Path.Combine(AppContext.BaseDirectory, "users.json")).Start();
			Environment.SetEnvironmentVariable("AUTH_URL", url);
		}

		public static string FreeUrl()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return url;
		}

		public static string Start()
		{
			if (Directory.Exists(Home))
				Directory.Delete(Home, true);
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("HOME", Home);
			Platform.PropertiesFile = Path.Combine(Home, "properties.xml");
			Platform.Start(() => new App());
			return Platform.Screen();
		}

		/// <summary>Runs each command and returns what the last one printed.</summary>
		public static string Run(params string[] commands)
		{
			var screen = "";
			foreach (var command in commands)
				screen = Platform.Run(command);
			return screen;
		}

		public static string LogIn(string email = "ana@example.com", string password = "senha123")
		{
			Start();
			var screen = Run("type E-mail " + email, "type Senha " + password, "tap Entrar");
			// The sign-in call runs off the main thread, so the screen may settle before its answer arrives.
			for (var tries = 0; tries < 40 && !screen.Contains("(tabs)") && !screen.Contains("alert:"); tries++)
				screen = Run("show");
			return screen;
		}

		public static T Invoke<T>(Func<T> f) => Platform.Invoke(f);

		public static object Property(string key) => Invoke(() => Application.Current.Properties[key]);

		/// <summary>The decoded value of the QR code on screen.</summary>
		public static string Qr(string screen)
		{
			var line = screen.Split('\n').Single(l => l.StartsWith("qr: "));
			return Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(4).Split(' ')[0]));
		}
	}
}
