// Stands in for the phone itself: its screen and fingers, the UI thread, the activity stack and the app's resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android
{
	public static class Device
	{
		internal static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
		static readonly Queue<Action> queue = new Queue<Action>();
		static readonly List<Activity> stack = new List<Activity>();
		static readonly List<KeyValuePair<Action<List<Line>>, Action>> modals = new List<KeyValuePair<Action<List<Line>>, Action>>();
		static Action<List<Line>> optionsMenu;
		static Action<string> camera;
		static Assembly app;

		internal static Type ResourceType;
		internal static string Toast;
		internal static readonly NotificationManager NotificationManager = new NotificationManager();

		// What a GCM message reaches once the app has registered with GCM.
		public static Action<IDictionary<string, string>> Push;

		static string Root
		{
			get { return AppContext.BaseDirectory; }
		}

		public static string ManifestPath
		{
			get { return Path.Combine(Root, "AndroidManifest.xml"); }
		}

		internal static string PackageName
		{
			get { return (string)XElement.Load(ManifestPath).Attribute("package"); }
		}

		// Starts the app as the launcher does, then reads the user's commands and prints each screen; what the app itself prints goes to the log (standard error).
		public static void Run(Type launcher, TextReader input, TextWriter output)
		{
			app = launcher.Assembly;
			Console.SetOut(Console.Error);
			// The app's own files folder (Environment.SpecialFolder.Personal on the phone) is HOME.
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Environment.GetEnvironmentVariable("HOME"));
			foreach (var name in app.GetReferencedAssemblies())
				Assembly.Load(name);
			ResourceType = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
			SynchronizationContext.SetSynchronizationContext(new UiContext());
			Android.Runtime.ResourceIdManager.UpdateIdValues();
			StartActivity(new Intent(null, launcher));
			RunQueue();
			output.Write(Screen());
			string command;
			while ((command = input.ReadLine()) != null)
			{
				output.WriteLine("$ " + command);
				string answer;
				try
				{
					answer = Execute(command.Trim());
				}
				catch (Exception e)
				{
					output.WriteLine("(the app has stopped: " + e.GetBaseException().Message + ")");
					throw;
				}
				if (answer != null)
					output.WriteLine("(" + answer + ")");
				output.Write(Screen());
			}
		}

		internal static void Post(Action action)
		{
			queue.Enqueue(action);
		}

		static void RunQueue()
		{
			while (queue.Count > 0)
				queue.Dequeue()();
		}

		class UiContext : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state)
			{
				queue.Enqueue(() => d(state));
			}

			public override void Send(SendOrPostCallback d, object state)
			{
				d(state);
			}
		}

		static Activity Top
		{
			get { return stack.LastOrDefault(); }
		}

		/// <summary>
		/// The activity is created and runs OnCreate through OnResume before this returns, and all
		/// open dialogs are cleared; Android starts the activity only after the calling callback
		/// returns and pauses the one below, which this stub does not do.
		/// </summary>
		internal static void StartActivity(Intent intent)
		{
			// An intent with no component is handled only for ACTION_VIEW with data, shown as a
			// dialer for tel: and as a browser otherwise; other cases throw
			// InvalidOperationException, where Android throws ActivityNotFoundException.
			if (intent.Component == null)
			{
				string uri = intent.Data == null ? null : intent.Data.ToString();
				if (intent.Action != Intent.ActionView || uri == null)
					throw new InvalidOperationException("ActivityNotFoundException: No Activity found to handle " + intent.Action);
				string handler = intent.Data.Scheme == "tel" ? "dialer" : "browser";
				ShowModal(lines => lines.Add(new Line("(" + handler + ") " + uri)), null);
				return;
			}
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			var attribute = intent.Component.GetCustomAttribute<ActivityAttribute>();
			activity.Title = attribute == null ? null : attribute.Label;
			activity.Intent = intent;
			modals.Clear();
			stack.Add(activity);
			activity.PerformCreate();
		}

		internal static void Finish(Activity activity)
		{
			bool top = activity == Top;
			stack.Remove(activity);
			if (top && Top != null)
				Top.PerformResume();
		}

		internal static void Broadcast(Context context, Intent intent)
		{
			var receivers = app.GetTypes().Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t)
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
			foreach (var type in receivers)
			{
				var receiver = (BroadcastReceiver)Activator.CreateInstance(type);
				Post(() => receiver.OnReceive(new Context(), intent));
			}
		}

		/// <summary>
		/// Each intent gets a new service object, and OnHandleIntent runs from the UI queue,
		/// whereas Android's IntentService handles its intents on a worker thread.
		/// </summary>
		internal static void StartService(Intent intent)
		{
			var service = (IntentService)Activator.CreateInstance(intent.Component);
			Post(() => service.HandleIntent(intent));
		}

		public static void OpenCamera(Action<string> seen)
		{
			camera = seen;
			ShowModal(lines => lines.Add(new Line("(camera) point it at a barcode")), () => Seen(null));
		}

		static void Seen(string text)
		{
			var seen = camera;
			camera = null;
			seen(text);
		}

		internal static void ShowModal(Action<List<Line>> render, Action back)
		{
			modals.Add(new KeyValuePair<Action<List<Line>>, Action>(render, back));
		}

		internal static void CloseModal()
		{
			modals.RemoveAt(modals.Count - 1);
		}

		internal static void CloseModal(Action<List<Line>> render)
		{
			modals.RemoveAll(m => m.Key == render);
		}

		internal static void CloseOptionsMenu()
		{
			CloseModal(optionsMenu);
		}

		// The app's resources: the name behind an id of its Resource class, and the file of that name.
		internal static string ResourceName(string kind, int id, string extension)
		{
			var type = ResourceType.GetNestedType(char.ToUpper(kind[0]) + kind.Substring(1));
			var field = type.GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
			// A missing id or file throws InvalidOperationException, where Android throws
			// Resources.NotFoundException.
			if (field == null || (extension != null && !File.Exists(Path.Combine(Root, "Resources", kind, field.Name + extension))))
				throw new InvalidOperationException("Resources.NotFoundException: " + kind + " resource ID #0x" + id.ToString("x"));
			return field.Name;
		}

		internal static string ResourcePath(string kind, int id, string extension)
		{
			return Path.Combine(Root, "Resources", kind, ResourceName(kind, id, extension) + extension);
		}

		internal static int IdOf(string reference)
		{
			if (reference == null)
				return 0;
			string name = reference.Substring(reference.IndexOf('/') + 1);
			var type = reference.StartsWith("@android:") ? typeof(Resource.Id) : ResourceType.GetNestedType("Id");
			// Names with the @android: prefix are matched ignoring case here, unlike Android's
			// resource names, which are case-sensitive.
			var field = type.GetFields().FirstOrDefault(f => string.Equals(f.Name, name, reference.StartsWith("@android:") ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
			if (field == null)
				throw new InvalidOperationException("Resources.NotFoundException: " + reference);
			return (int)field.GetValue(null);
		}

		internal static string Text(string value)
		{
			if (value == null || !value.StartsWith("@string/"))
				return value;
			var strings = XElement.Load(Path.Combine(Root, "Resources", "values", "strings.xml"));
			var found = strings.Elements("string").FirstOrDefault(s => "@string/" + (string)s.Attribute("name") == value);
			if (found == null)
				throw new InvalidOperationException("Resources.NotFoundException: " + value);
			return found.Value;
		}

		internal static View Inflate(Context context, int layout)
		{
			return Build(context, XElement.Load(ResourcePath("layout", layout, ".xml")));
		}

		/// <summary>
		/// Only the id, text and hint attributes are applied; Android's inflater also applies other
		/// attributes such as layout sizes, visibility and style.
		/// </summary>
		static View Build(Context context, XElement xml)
		{
			string tag = xml.Name.LocalName;
			var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetExportedTypes())
				.FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && (tag.Contains(".")
					? string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase)
					: new[] { "Android.Widget.", "Android.Webkit.", "Android.Views." }.Contains(t.FullName.Substring(0, t.FullName.Length - t.Name.Length)) && t.Name == tag));
			if (type == null)
				throw new InvalidOperationException("InflateException: Error inflating class " + tag);
			var view = (View)Activator.CreateInstance(type, context);
			view.Id = IdOf((string)xml.Attribute(Ns + "id"));
			var text = view as Android.Widget.TextView;
			if (text != null)
			{
				text.Text = Text((string)xml.Attribute(Ns + "text"));
				text.Hint = Text((string)xml.Attribute(Ns + "hint"));
			}
			foreach (var child in xml.Elements())
				((ViewGroup)view).AddView(Build(context, child));
			return view;
		}

		static List<Line> Modal()
		{
			var lines = new List<Line>();
			if (modals.Count > 0)
				modals.Last().Key(lines);
			return lines;
		}

		static List<Line> Notifications()
		{
			return NotificationManager.Shown.Select(n => new Line("(notification) " + n.Value.ContentTitle + ": " + n.Value.ContentText)
				{ Label = n.Value.ContentTitle + ": " + n.Value.ContentText, Tap = () => NotificationManager.Tap(n.Key) }).ToList();
		}

		static List<Line> Content()
		{
			var lines = new List<Line>();
			if (Top != null && Top.ContentView != null)
				Top.ContentView.Render(lines);
			return lines;
		}

		static string Screen()
		{
			var screen = new System.Text.StringBuilder();
			screen.AppendLine(Top == null ? "(the app is closed)" : "==== " + Top.ActionBar.Title + " ====");
			var lines = Content();
			foreach (var modal in modals)
				modal.Key(lines);
			if (Toast != null)
				lines.Add(new Line("(toast) " + Toast));
			Toast = null;
			foreach (var line in lines.Concat(Notifications()))
				if (!string.IsNullOrEmpty(line.Text))
					screen.AppendLine(line.Text);
			return screen.ToString();
		}

		// What the user sees and can reach now: an open dialog, popup or menu first, then notifications, then the activity.
		static IEnumerable<Line> Reachable()
		{
			return modals.Count > 0 ? Modal().Concat(Notifications()) : Notifications().Concat(Content());
		}

		static string Execute(string command)
		{
			int space = command.IndexOf(' ');
			string verb = space < 0 ? command : command.Substring(0, space);
			string rest = space < 0 ? string.Empty : command.Substring(space + 1);
			string answer = Act(verb, rest);
			RunQueue();
			return answer;
		}

		static string Act(string verb, string rest)
		{
			switch (verb)
			{
				case "tap":
					var lines = Reachable().Where(l => l.Tap != null && l.Label != null).ToList();
					// "#N TEXT": the N-th of the things shown with that text
					var nth = System.Text.RegularExpressions.Regex.Match(rest, @"^#(\d+) (.*)$");
					var line = nth.Success
						? lines.Where(l => l.Label.Trim() == nth.Groups[2].Value).Skip(int.Parse(nth.Groups[1].Value) - 1).FirstOrDefault()
						: lines.FirstOrDefault(l => l.Label.Trim() == rest) ?? lines.FirstOrDefault(l => l.Label.Contains(rest));
					if (line == null)
						return "nothing to tap shows " + rest;
					line.Tap();
					return null;
				case "type":
					int space = rest.IndexOf(' ');
					string label = space < 0 ? rest : rest.Substring(0, space);
					var field = Reachable().FirstOrDefault(l => l.Type != null && l.Names.Contains(label));
					if (field == null)
						return "no field " + label;
					field.Type(space < 0 ? string.Empty : rest.Substring(space + 1));
					return null;
				case "menu":
					return OpenOptionsMenu();
				case "home":
					if (Top == null || !Top.ActionBar.HomeButtonEnabled || !Select(Top, new MenuItem { ItemId = Resource.Id.Home }))
						return "the app icon does nothing here";
					return null;
				case "back":
					return Back();
				case "scan":
					if (camera == null)
						return "no camera is open";
					CloseModal();
					Seen(rest);
					return null;
				case "push":
					if (Push == null)
						return "no app on the phone is registered with GCM";
					Push(rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
						.ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : string.Empty));
					return null;
				default:
					return "unknown command " + verb;
			}
		}

		static string OpenOptionsMenu()
		{
			if (Top == null || modals.Count > 0)
				return "no menu here";
			var activity = Top;
			if (activity.OptionsMenu == null)
			{
				var made = new Menu();
				bool show = activity.OnCreateOptionsMenu(made);
				foreach (var fragment in activity.Fragments.Where(f => f.HasOptionsMenu))
				{
					fragment.OnCreateOptionsMenu(made, activity.MenuInflater);
					show = true;
				}
				activity.OptionsMenu = show ? made : new Menu();
			}
			var menu = activity.OptionsMenu;
			if (menu.Items.Count == 0)
				return "this screen has no menu";
			optionsMenu = lines => menu.Render(lines, "(menu)", item => Select(activity, item));
			ShowModal(optionsMenu, null);
			return null;
		}

		static bool Select(Activity activity, IMenuItem item)
		{
			return activity.OnOptionsItemSelected(item) || activity.Fragments.Where(f => f.HasOptionsMenu).ToList().Any(f => f.OnOptionsItemSelected(item));
		}

		static string Back()
		{
			if (modals.Count > 0)
			{
				var back = modals.Last().Value;
				CloseModal();
				if (back != null)
					back();
				return null;
			}
			if (Top == null)
				return "the app is closed";
			var drawer = Find<Android.Support.V4.Widget.DrawerLayout>(Top.ContentView);
			if (drawer != null && drawer.IsDrawerOpen(drawer.Drawer))
				drawer.CloseDrawer(drawer.Drawer);
			else
				Top.Finish();
			return null;
		}

		static T Find<T>(View view) where T : View
		{
			if (view is T)
				return (T)view;
			var group = view as ViewGroup;
			return group == null ? null : group.Children.Select(Find<T>).FirstOrDefault(v => v != null);
		}
	}
}
