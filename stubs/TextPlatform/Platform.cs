// Stand-in for a Xamarin.Forms platform head: services, main thread, timers, alerts and stored properties, in text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TextPlatform
{
	public static partial class Platform
	{
		sealed class Timer { public DateTime Due; public TimeSpan Every; public Func<bool> Tick; public bool OfApp; }

		static readonly object gate = new object();
		static readonly Queue<Action> queue = new Queue<Action>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly StringBuilder log = new StringBuilder();
		static readonly TextTicker ticker = new TextTicker();
		static Thread main;
		static bool busy;
		static DateTime lastWork;

		/// <summary>
		/// The screen is fixed at 360 by 640 units at scale 3, in portrait, with a light theme,
		/// unlike a device, where these follow the hardware and its settings.
		/// </summary>
		public static readonly Size ScreenSize = new Size(360, 640);
		public static TimeSpan Quiet { get; set; } = TimeSpan.FromSeconds(0.5);
		public static string PropertiesFile { get; set; } = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "qrcode", "PropertyStore.forms");
		public static Application App { get; private set; }

		public static void Init()
		{
			lock (gate)
			{
				if (main != null)
					return;
				main = new Thread(Loop) { IsBackground = true, Name = "main" };
			}
			Device.PlatformServices = new Services();
			Device.Info = new Info();
			Device.SetIdiom(TargetIdiom.Phone);
			Device.SetFlags(Array.Empty<string>());
			DependencyService.Register<ISystemResourcesProvider, SystemResources>();
			DependencyService.Register<IDeserializer, Deserializer>();
			// Alerts are only logged and then answered at once, accepted whenever an accept button
			// exists. On a device, Xamarin.Forms shows a dialog and waits for a tap.
			MessagingCenter.Subscribe<Page, AlertArguments>(log, Page.AlertSignalName, (p, a) =>
			{
				Say($"alert: {a.Title} | {a.Message} | {(a.Accept == null ? a.Cancel : a.Accept + "/" + a.Cancel)}");
				Post(() => a.SetResult(a.Accept != null));
			});
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(log, Page.ActionSheetSignalName, (p, a) =>
			{
				var buttons = (a.Buttons ?? Enumerable.Empty<string>()).Append(a.Destruction).Append(a.Cancel).Where(b => b != null);
				Say($"sheet: {a.Title} | {string.Join("/", buttons)}");
				// Action sheets are answered automatically with Cancel, or the first button when
				// there is no Cancel, instead of waiting for the user to choose.
				Post(() => a.SetResult(a.Cancel ?? buttons.FirstOrDefault()));
			});
			main.Start();
		}

		public static void Start(Func<Application> create)
		{
			Init();
			Invoke(() =>
			{
				lock (gate)
				{
					queue.Clear();
					timers.RemoveAll(t => t.OfApp);
				}
				Application.ClearCurrent();
				App = create();
				App.DescendantAdded += (s, e) => EnableOne(e.Element);
				App.ModalPushed += (s, e) => Enable(e.Modal);
				App.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) Enable(App.MainPage); };
				App.SendStart();
				Enable(App.MainPage);
			});
			Settle();
		}

		public static string Run(string commandLine)
		{
			Settle(Invoke(() => Do(commandLine)));
			return Screen();
		}

		public static string Screen()
		{
			var screen = Invoke(Draw);
			lock (gate)
			{
				var text = log + screen;
				log.Clear();
				return text;
			}
		}

		public static T Invoke<T>(Func<T> f)
		{
			if (Thread.CurrentThread == main)
				return f();
			var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
			Post(() =>
			{
				try { done.SetResult(f()); }
				catch (Exception e) { done.SetException(e); }
			});
			return done.Task.GetAwaiter().GetResult();
		}

		public static void Invoke(Action a) => Invoke(() => { a(); return 0; });

		public static void Settle(Task pending = null)
		{
			pending?.Wait(TimeSpan.FromMinutes(2));
			var limit = DateTime.UtcNow.AddSeconds(20);
			while (DateTime.UtcNow < limit)
			{
				lock (gate)
					if (queue.Count == 0 && !busy && DateTime.UtcNow - lastWork >= Quiet)
						return;
				Thread.Sleep(10);
			}
		}

		static void Say(string line)
		{
			lock (gate)
				log.AppendLine(line);
		}

		static string Message(Exception e)
		{
			while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
				e = e.InnerException;
			var inner = e.InnerException?.Message;
			return inner == null || e.Message.Contains(inner) ? e.Message : e.Message + " (" + inner + ")";
		}

		static void Post(Action a)
		{
			lock (gate)
			{
				queue.Enqueue(a);
				lastWork = DateTime.UtcNow;
				Monitor.PulseAll(gate);
			}
		}

		static void AddTimer(TimeSpan every, Func<bool> tick, bool ofApp)
		{
			lock (gate)
			{
				timers.Add(new Timer { Due = DateTime.UtcNow + every, Every = every, Tick = tick, OfApp = ofApp });
				Monitor.PulseAll(gate);
			}
		}

		static void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new MainContext());
			while (true)
			{
				Action next = null;
				lock (gate)
				{
					while (next == null)
					{
						var now = DateTime.UtcNow;
						var timer = timers.OrderBy(t => t.Due).FirstOrDefault();
						if (queue.Count > 0)
							next = queue.Dequeue();
						else if (timer != null && timer.Due <= now)
						{
							timers.Remove(timer);
							next = () =>
							{
								if (!timer.Tick())
									return;
								timer.Due = DateTime.UtcNow + timer.Every;
								lock (gate)
									timers.Add(timer);
							};
						}
						else
							Monitor.Wait(gate, timer == null ? Timeout.InfiniteTimeSpan : timer.Due - now);
					}
					busy = true;
				}
				try { next(); }
				catch (Exception e) { Say("error: " + Message(e)); }
				lock (gate)
				{
					busy = false;
					lastWork = DateTime.UtcNow;
				}
			}
		}

		sealed class MainContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => Platform.Post(() => d(state));
			public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
			public override SynchronizationContext CreateCopy() => this;
		}

		sealed class TextTicker : Ticker
		{
			int generation;

			protected override void EnableTimer()
			{
				var mine = ++generation;
				AddTimer(TimeSpan.FromMilliseconds(16), () =>
				{
					if (mine == generation)
						SendSignals();
					return mine == generation;
				}, false);
			}

			protected override void DisableTimer() => generation++;
		}

		sealed class Info : DeviceInfo
		{
			public Info() => CurrentOrientation = DeviceOrientation.Portrait;
			public override Size PixelScreenSize => new Size(ScreenSize.Width * 3, ScreenSize.Height * 3);
			public override Size ScaledScreenSize => ScreenSize;
			public override double ScalingFactor => 3;
		}

		sealed class Services : IPlatformServices
		{
			public bool IsInvokeRequired => Thread.CurrentThread != main;
			public OSAppTheme RequestedTheme => OSAppTheme.Light;
			/// <summary>
			/// Reports Android as the platform even though the code runs on the host machine.
			/// </summary>
			public string RuntimePlatform => Device.Android;
			public void BeginInvokeOnMainThread(Action action) => Post(action);
			public Ticker CreateTicker() => ticker;
			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
			public string GetHash(string input) => GetMD5Hash(input);
			public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
			public Color GetNamedColor(string name) => Color.Default;
			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
			/// <summary>
			/// Throws here, where a device platform returns the app's isolated storage.
			/// </summary>
			public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("no isolated storage");
			/// <summary>
			/// Opening a URI and quitting are only logged; a device would open the URI or close the
			/// app.
			/// </summary>
			public void OpenUriAction(Uri uri) => Say("open: " + uri);
			public void StartTimer(TimeSpan interval, Func<bool> callback) => AddTimer(interval, callback, true);
			public void QuitApplication() => Say("quit");

			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
			{
				NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
				NamedSize.Body => 16, NamedSize.Header => 96, NamedSize.Title => 24, NamedSize.Subtitle => 16,
				NamedSize.Caption => 12, _ => 14,
			};

			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
			{
				var text = view switch { Label l => l.Text, Button b => b.Text, InputView i => i.Text ?? i.Placeholder, _ => null } ?? "";
				// Sizes are estimated at 8 units per character and 20 per line instead of being
				// measured from native controls. For example, 60 characters with a 360 limit give
				// a width of min(480, 360) = 360 and ceil(480 / 360) = 2 lines, so a height of 40.
				var width = Math.Max(1, Math.Min(Math.Max(40, text.Length * 8), double.IsInfinity(widthConstraint) ? ScreenSize.Width : widthConstraint));
				return new SizeRequest(new Size(width, 20 * Math.Max(1, Math.Ceiling(text.Length * 8 / width))));
			}
		}

		sealed class SystemResources : ISystemResourcesProvider
		{
			public IResourceDictionary GetSystemResources()
			{
				var styles = new ResourceDictionary();
				foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
					Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
					styles[key] = new Style(typeof(Label));
				return styles;
			}
		}

		sealed class Deserializer : IDeserializer
		{
			static readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

			public Task<IDictionary<string, object>> DeserializePropertiesAsync()
			{
				if (!File.Exists(PropertiesFile))
					return Task.FromResult<IDictionary<string, object>>(null);
				using (var stream = File.OpenRead(PropertiesFile))
					return Task.FromResult((IDictionary<string, object>)serializer.ReadObject(stream));
			}

			public Task SerializePropertiesAsync(IDictionary<string, object> properties)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(PropertiesFile));
				using (var stream = File.Create(PropertiesFile))
					serializer.WriteObject(stream, new Dictionary<string, object>(properties));
				return Task.CompletedTask;
			}
		}
	}
}
