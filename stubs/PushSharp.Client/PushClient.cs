// Stands in for PushSharp's GCM client (PushSharp.Client) and, behind it, Google's GCM service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android;
using Android.App;
using Android.Content;

namespace PushSharp.Client
{
	/// <summary>
	/// Register broadcasts a made-up registration id and sets Device.Push to turn each push into a
	/// message broadcast. The receiver base forwards broadcasts to the service base, whose
	/// OnHandleIntent picks OnRegistered or OnMessage by action.
	/// </summary>
	public static class GCMConstants
	{
		public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
		public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
		public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
		public const string PERMISSION_GCM_INTENTS = "com.google.android.c2dm.permission.SEND";
		public const string EXTRA_REGISTRATION_ID = "registration_id";
	}

	public static class PushClient
	{
		// The phone stand-in always has Google's services.
		public static void CheckDevice(Context context)
		{
		}

		public static void CheckManifest(Context context)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			var manifest = XElement.Load(Device.ManifestPath);
			var used = manifest.Elements("uses-permission").Select(p => (string)p.Attribute(android + "name")).ToList();
			string own = context.PackageName + ".permission.C2D_MESSAGE";
			foreach (var permission in new[] { "android.permission.INTERNET", "android.permission.WAKE_LOCK", "com.google.android.c2dm.permission.RECEIVE", own })
				if (!used.Contains(permission))
					throw new InvalidOperationException("Application does not define permission " + permission);
			if (!manifest.Elements("permission").Any(p => (string)p.Attribute(android + "name") == own))
				throw new InvalidOperationException("Application does not declare permission " + own);
		}

		// GCM gives the app a new registration id and from then on hands it the messages sent to the phone.
		public static void Register(Context context, params string[] senderIds)
		{
			// Sender ids are ignored, and the id is random on each call rather than issued by GCM.
			var registration = new Intent(GCMConstants.INTENT_FROM_GCM_REGISTRATION_CALLBACK);
			registration.PutExtra(GCMConstants.EXTRA_REGISTRATION_ID, "APA91" + Guid.NewGuid().ToString("N"));
			context.SendBroadcast(registration);
			Device.Push = extras => {
				var message = new Intent(GCMConstants.INTENT_FROM_GCM_MESSAGE);
				foreach (var extra in extras)
					message.PutExtra(extra.Key, extra.Value);
				context.SendBroadcast(message);
			};
		}
	}

	public abstract class PushHandlerBroadcastReceiverBase<T> : BroadcastReceiver where T : PushHandlerServiceBase
	{
		public override void OnReceive(Context context, Intent intent)
		{
			context.StartService(intent.SetClass(context, typeof(T)));
		}
	}

	public abstract class PushHandlerServiceBase : IntentService
	{
		protected PushHandlerServiceBase(params string[] senderIds)
		{
			SenderIds = senderIds;
		}

		public string[] SenderIds { get; private set; }

		protected override void OnHandleIntent(Intent intent)
		{
			if (intent.Action == GCMConstants.INTENT_FROM_GCM_REGISTRATION_CALLBACK)
				OnRegistered(this, intent.GetStringExtra(GCMConstants.EXTRA_REGISTRATION_ID));
			else if (intent.Action == GCMConstants.INTENT_FROM_GCM_MESSAGE)
				OnMessage(this, intent);
		}

		protected abstract void OnRegistered(Context context, string registrationId);
		protected abstract void OnUnRegistered(Context context, string registrationId);
		protected abstract void OnMessage(Context context, Intent intent);
		protected abstract void OnError(Context context, string errorId);

		protected virtual bool OnRecoverableError(Context context, string errorId)
		{
			return true;
		}
	}
}
