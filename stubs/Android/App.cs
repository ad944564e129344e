// Stands in for Mono.Android's Android.App: activities, services, the action bar, dialogs and notifications.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	public class ActionBar : Java.Lang.Object
	{
		public string Title { get; set; }
		public bool DisplayHomeAsUp { get; private set; }
		public bool HomeButtonEnabled { get; private set; }

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
		{
			DisplayHomeAsUp = showHomeAsUp;
		}

		public void SetHomeButtonEnabled(bool enabled)
		{
			HomeButtonEnabled = enabled;
		}
	}

	public class Activity : Context
	{
		string title;
		View contentView;
		internal readonly List<Android.Support.V4.App.Fragment> Fragments = new List<Android.Support.V4.App.Fragment>();
		// Made once, as the action bar makes it, until the activity invalidates it.
		internal Menu OptionsMenu;

		public Activity()
		{
			ActionBar = new ActionBar();
		}

		public Intent Intent { get; set; }
		public ActionBar ActionBar { get; private set; }

		public string Title
		{
			get { return title; }
			set { title = value; ActionBar.Title = value; }
		}

		public LayoutInflater LayoutInflater
		{
			get { return new LayoutInflater(this); }
		}

		public MenuInflater MenuInflater
		{
			get { return new MenuInflater(); }
		}

		internal View ContentView
		{
			get { return contentView; }
		}

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnPostCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnResume()
		{
		}

		/// <summary>
		/// OnCreate, OnPostCreate and OnResume run back to back with a null bundle and no start
		/// step, unlike Android, which calls onStart between onCreate and onResume.
		/// </summary>
		internal void PerformCreate()
		{
			OnCreate(null);
			OnPostCreate(null);
			PerformResume();
		}

		internal void PerformResume()
		{
			OnResume();
			foreach (var fragment in Fragments.ToArray())
				fragment.OnResume();
		}

		public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
		}

		public virtual bool OnCreateOptionsMenu(IMenu menu)
		{
			return true;
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}

		public void InvalidateOptionsMenu()
		{
			OptionsMenu = null;
			Device.CloseOptionsMenu();
		}

		public void SetContentView(int layoutResId)
		{
			contentView = LayoutInflater.Inflate(layoutResId, null);
		}

		public T FindViewById<T>(int id) where T : View
		{
			return contentView == null ? null : contentView.FindViewById<T>(id);
		}

		/// <summary>
		/// The activity leaves the stack at once and the one below is resumed, with no pause or
		/// destroy callbacks; Android finishes the activity later, after the current callback
		/// returns.
		/// </summary>
		public void Finish()
		{
			Device.Finish(this);
		}
	}

	public abstract class IntentService : Context
	{
		protected abstract void OnHandleIntent(Intent intent);

		internal void HandleIntent(Intent intent)
		{
			OnHandleIntent(intent);
		}
	}

	public class AlertDialog : Java.Lang.Object
	{
		string title;
		View view;
		readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

		public void Show()
		{
			Device.ShowModal(lines => {
				if (title != null)
					lines.Add(new Line("[" + title + "]"));
				if (view != null)
					view.Render(lines);
				for (int i = 0; i < buttons.Count; i++)
				{
					var button = buttons[i];
					int which = i == 0 ? -1 : -2;
					lines.Add(new Line("<" + button.Key + ">") { Label = button.Key, Tap = () => {
						Device.CloseModal();
						button.Value(this, new DialogClickEventArgs(which));
					} });
				}
			}, null);
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new AlertDialog();

			public Builder(Context context)
			{
			}

			public Builder SetTitle(string title)
			{
				dialog.title = title;
				return this;
			}

			public Builder SetView(View view)
			{
				dialog.view = view;
				return this;
			}

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.buttons.Insert(0, new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
				return this;
			}

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
				return this;
			}

			public AlertDialog Show()
			{
				dialog.Show();
				return dialog;
			}
		}
	}

	public enum ProgressDialogStyle
	{
		Spinner = 0,
		Horizontal = 1,
	}

	public class ProgressDialog : Java.Lang.Object
	{
		string message;
		Action<List<Line>> shown;

		public ProgressDialog(Context context)
		{
		}

		public ProgressDialogStyle Style { get; private set; }

		public void SetProgressStyle(ProgressDialogStyle style)
		{
			Style = style;
		}

		public void SetMessage(string message)
		{
			this.message = message;
		}

		public void Show()
		{
			shown = lines => lines.Add(new Line("(progress) " + message));
			Device.ShowModal(shown, null);
		}

		public void Dismiss()
		{
			Device.CloseModal(shown);
		}
	}

	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
	}

	public class PendingIntent : Java.Lang.Object
	{
		Intent intent;

		/// <summary>
		/// The request code and flags are ignored and each call gives a new PendingIntent, whereas
		/// Android returns the existing one for an equal intent and request code, and UpdateCurrent
		/// replaces its extras.
		/// </summary>
		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent { intent = intent };
		}

		public void Send()
		{
			Device.StartActivity(intent);
		}
	}

	public class Notification : Java.Lang.Object
	{
		public Notification(int icon, string tickerText)
		{
			Icon = icon;
			TickerText = tickerText;
		}

		public int Icon { get; private set; }
		public string TickerText { get; private set; }
		public NotificationFlags Flags { get; set; }
		public string ContentTitle { get; private set; }
		public string ContentText { get; private set; }
		public PendingIntent ContentIntent { get; private set; }

		public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
		{
			ContentTitle = contentTitle;
			ContentText = contentText;
			ContentIntent = contentIntent;
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		internal readonly SortedDictionary<int, Notification> Shown = new SortedDictionary<int, Notification>();

		public void Notify(int id, Notification notification)
		{
			Shown[id] = notification;
		}

		internal void Tap(int id)
		{
			var notification = Shown[id];
			if ((notification.Flags & NotificationFlags.AutoCancel) != 0)
				Shown.Remove(id);
			notification.ContentIntent.Send();
		}
	}
}
