/*
 * Handles GCM events for the app: registration results, incoming messages and errors, each logged
 * under the receiver's tag. A successful registration stores its ID in a static property and, like
 * unregistration and each message, posts a status notification through createNotification.
 * Incoming messages are also saved as text to shared preferences before their notification is
 * shown.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.Util;
using PushSharp.Client;
using Android.Preferences;

namespace VELSAVEL
{
	[Service] // Must use the service tag
	public class PushHandlerService : PushHandlerServiceBase
	{
		public PushHandlerService() : base(PushHandlerBroadcastReceiver.SENDER_IDS)
		{
			Log.Info(PushHandlerBroadcastReceiver.TAG, "PushHandlerService() constructor");
		}

		/// <summary>
		/// Set only by OnRegistered; stays null until a registration succeeds in this process.
		/// </summary>
		public static string RegistrationID { get; private set; }

		protected override void OnRegistered(Context context, string registrationId)
		{
            Log.Verbose(PushHandlerBroadcastReceiver.TAG, "GCM Registered: " + registrationId);
            PushHandlerService.RegistrationID = registrationId;
            createNotification("正航行動家", "推播啟用成功");
		}

		protected override void OnUnRegistered(Context context, string registrationId)
		{
            Log.Verbose(PushHandlerBroadcastReceiver.TAG, "GCM Unregistered: " + registrationId);
            createNotification("正航行動家", "推播啟用失敗");
		}

		protected override void OnMessage(Context context, Intent intent)
		{
			Log.Info(PushHandlerBroadcastReceiver.TAG, "GCM Message Received!");

			StringBuilder sb = new StringBuilder();
			if (intent != null && intent.Extras != null)
			{
				// Every extra becomes one key=value line, e.g. extras message=Hi and from=123 give
				// two lines; the whole block overwrites the last_msg entry in the preferences file
				// named after the package.
				foreach (var key in intent.Extras.KeySet())
					sb.AppendLine(key + "=" + intent.Extras.Get(key).ToString());
			}

			ISharedPreferences prefs = GetSharedPreferences(context.PackageName, FileCreationMode.Private);
			ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutString("last_msg", sb.ToString());
            editor.Commit();
            // Only the message extra is shown in the notification; the other extras are kept only
            // in the saved block.
            string message = intent.Extras.GetString("message");
            createNotification("正航行動家", "推播通知: " + message);
		}

		protected override bool OnRecoverableError(Context context, string errorId)
		{
			Log.Warn(PushHandlerBroadcastReceiver.TAG, "Recoverable Error: " + errorId);

			return base.OnRecoverableError(context, errorId);
		}

		protected override void OnError(Context context, string errorId)
		{
            Log.Error(PushHandlerBroadcastReceiver.TAG, "GCM Error: " + errorId);
		}
        /// <summary>
        /// Always posts with notification ID 1, so each new notification replaces the previous one
        /// instead of stacking; tapping it opens LoginActivity, and AutoCancel removes it.
        /// </summary>
        private void createNotification(string title, string desc)
        {
            //Create notification
            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

            //Create an intent to show ui
            var uiIntent = new Intent(this, typeof(LoginActivity));

            //Create the notification
            var notification = new Notification(17301647, title);

            //Auto cancel will remove the notification once the user touches it
            notification.Flags = NotificationFlags.AutoCancel;

            //Set the notification info
            //we use the pending intent, passing our ui intent over which will get called
            //when the notification is tapped.
            notification.SetLatestEventInfo(this, title, desc, PendingIntent.GetActivity(this, 0, uiIntent, 0));

            //Show the notification
            notificationManager.Notify(1, notification);
        }
	}
}
