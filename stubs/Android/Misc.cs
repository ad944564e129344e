// Stands in for the small Mono.Android namespaces the app names: OS, Runtime, Util, Graphics, Text, Net, Webkit, Database, Preferences.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Android.OS
{
	/// <summary>
	/// Bundles are a plain dictionary and log calls print to standard error. WebView fetches a page
	/// with HttpClient inside a posted action, strips its tags with regular expressions and renders
	/// the remaining text as lines.
	/// </summary>
	public class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

		public ICollection<string> KeySet()
		{
			return Values.Keys;
		}

		public Java.Lang.Object Get(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) ? Java.Lang.Object.From(value) : null;
		}

		public string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) ? value as string : null;
		}
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		static bool updated;

		// Hands the app's resource ids to the libraries' Resource classes, once, as Xamarin does at start.
		public static void UpdateIdValues()
		{
			if (updated || Device.ResourceType == null)
				return;
			updated = true;
			Device.ResourceType.GetMethod("UpdateIdValues").Invoke(null, null);
		}
	}
}

namespace Android.Util
{
	public static class Log
	{
		static void Write(string level, string tag, string message)
		{
			Console.Error.WriteLine(level + "/" + tag + ": " + message);
		}

		public static void Info(string tag, string message) { Write("I", tag, message); }
		public static void Verbose(string tag, string message) { Write("V", tag, message); }
		public static void Warn(string tag, string message) { Write("W", tag, message); }
		public static void Error(string tag, string message) { Write("E", tag, message); }
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		public int Argb;

		public static readonly Color White = new Color { Argb = unchecked((int)0xFFFFFFFF) };
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs(string text)
		{
			Text = text;
		}

		public string Text { get; private set; }
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string uri;

		Uri(string uri)
		{
			this.uri = uri;
		}

		public static Uri Parse(string uriString)
		{
			return new Uri(uriString);
		}

		public string Scheme
		{
			get { int i = uri.IndexOf(':'); return i < 0 ? null : uri.Substring(0, i); }
		}

		public override string ToString()
		{
			return uri;
		}
	}
}

namespace Android.Webkit
{
	/// <summary>
	/// These settings are only stored and the WebView never reads them, whereas on Android they
	/// change how a page loads and shows.
	/// </summary>
	public class WebSettings : Java.Lang.Object
	{
		public bool JavaScriptEnabled { get; set; }
		public bool LoadWithOverviewMode { get; set; }
		public bool UseWideViewPort { get; set; }
		public bool BuiltInZoomControls { get; set; }
		public bool SupportZoom { get; private set; }

		public void SetSupportZoom(bool support)
		{
			SupportZoom = support;
		}
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnPageFinished(WebView view, string url)
		{
		}
	}

	// Shows a page's text with its tags taken out: a renderer is not rebuilt.
	public class WebView : Android.Views.View
	{
		static readonly HttpClient http = new HttpClient();
		WebViewClient client = new WebViewClient();
		string text;

		public WebView(Android.Content.Context context) : base(context)
		{
			Settings = new WebSettings();
		}

		public WebSettings Settings { get; private set; }

		public void SetWebViewClient(WebViewClient client)
		{
			this.client = client;
		}

		public void LoadUrl(string url)
		{
			Device.Post(() => {
				string html;
				try
				{
					html = http.GetStringAsync(url).Result;
				}
				catch (Exception e)
				{
					html = "Webpage not available: " + url + " (" + e.GetBaseException().Message + ")";
				}
				html = Regex.Replace(html, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				html = Regex.Replace(html, @"<(br|/p|/tr|/h\d|/div|/li|/title)[^>]*>", "\n", RegexOptions.IgnoreCase);
				html = Regex.Replace(html, @"<(/td|/th)>", " ", RegexOptions.IgnoreCase);
				text = System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]+>", ""));
				client.OnPageFinished(this, url);
			});
		}

		protected internal override void Render(List<Line> lines)
		{
			if (text == null)
				return;
			foreach (var row in text.Split('\n'))
				if (row.Trim().Length > 0)
					lines.Add(new Line(Regex.Replace(row.Trim(), @"\s+", " ")));
		}
	}
}

namespace Android.Database
{
	public interface ICursor
	{
	}
}

namespace Android.Preferences
{
	public static class PreferenceManager
	{
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Unspecified = -1,
	}
}

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
	}
}

namespace Android
{
	// The ids and layouts that Android itself defines (android.R).
	public static class Resource
	{
		public static class Id
		{
			public const int Home = 16908332;
			public const int List = 16908298;
			public const int Text1 = 16908308;
		}

		public static class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}
