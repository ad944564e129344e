// Stands in for Mono.Android's Android.Content: contexts, intents, broadcasts and shared preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.OS;

namespace Android.Content
{
	/// <summary>
	/// Context calls go to the static Device, intents keep their extras in a Bundle, and shared
	/// preferences build up pending strings that Commit merges into an XML map file.
	/// </summary>
	public enum FileCreationMode
	{
		Private = 0,
	}

	public class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";

		public virtual string PackageName
		{
			get { return Device.PackageName; }
		}

		public virtual void StartActivity(Intent intent)
		{
			Device.StartActivity(intent);
		}

		public void StartActivity(Type type)
		{
			StartActivity(new Intent(this, type));
		}

		public void SendBroadcast(Intent intent)
		{
			Device.Broadcast(this, intent);
		}

		public void StartService(Intent intent)
		{
			Device.StartService(intent);
		}

		public object GetSystemService(string name)
		{
			// Any name other than the notification service gives null here, where Android returns
			// the matching system service.
			return name == NotificationService ? Device.NotificationManager : null;
		}

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			return new SharedPreferences(name);
		}
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";

		readonly Bundle extras = new Bundle();

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			Component = type;
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; private set; }
		public Type Component { get; private set; }

		public Bundle Extras
		{
			get { return extras.Values.Count == 0 ? null : extras; }
		}

		public Intent SetClass(Context packageContext, Type type)
		{
			Component = type;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			extras.Values[name] = value;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			extras.Values[name] = value;
			return this;
		}

		public string GetStringExtra(string name)
		{
			return extras.GetString(name);
		}

		public int GetIntExtra(string name, int defaultValue)
		{
			object value;
			return extras.Values.TryGetValue(name, out value) && value is int ? (int)value : defaultValue;
		}
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which)
		{
			Which = which;
		}

		public int Which { get; private set; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Permission { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; private set; }
		public string[] Categories { get; set; }
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);
		bool Commit();
	}

	public interface ISharedPreferences
	{
		ISharedPreferencesEditor Edit();
	}

	// Kept per name as Android keeps them: shared_prefs/<name>.xml in the app's home folder.
	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string path;
		readonly Dictionary<string, string> pending = new Dictionary<string, string>();

		public SharedPreferences(string name)
		{
			path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "shared_prefs", name + ".xml");
		}

		public ISharedPreferencesEditor Edit()
		{
			// Edit returns this same object, so edits from separate editors share one pending set;
			// Android gives a new editor on each call.
			return this;
		}

		public ISharedPreferencesEditor PutString(string key, string value)
		{
			pending[key] = value;
			return this;
		}

		public bool Commit()
		{
			var map = File.Exists(path) ? XElement.Load(path) : new XElement("map");
			foreach (var entry in pending)
			{
				map.Elements("string").Where(e => (string)e.Attribute("name") == entry.Key).Remove();
				map.Add(new XElement("string", new XAttribute("name", entry.Key), entry.Value));
			}
			pending.Clear();
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			map.Save(path);
			return true;
		}
	}
}
