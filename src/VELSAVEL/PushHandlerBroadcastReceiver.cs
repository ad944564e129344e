/*
 * Registers a receiver for GCM message, registration-callback and retry broadcasts, limited to
 * senders holding the GCM permission, and hands them to PushHandlerService through its generic
 * base class. That service's constructor reads SENDER_IDS when it registers.
 */
using Android.App;
using Android.Content;
using PushSharp.Client;
using Android.Util;

namespace VELSAVEL
{
    [BroadcastReceiver(Permission = GCMConstants.PERMISSION_GCM_INTENTS)]
    [IntentFilter(new string[] { GCMConstants.INTENT_FROM_GCM_MESSAGE }, Categories = new string[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new string[] { GCMConstants.INTENT_FROM_GCM_REGISTRATION_CALLBACK }, Categories = new string[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new string[] { GCMConstants.INTENT_FROM_GCM_LIBRARY_RETRY }, Categories = new string[] { "@PACKAGE_NAME@" })]
    public class PushHandlerBroadcastReceiver : PushHandlerBroadcastReceiverBase<PushHandlerService>
    {
        public const string TAG = "PushSharp-GCM";

        // IMPORTANT: set these sender IDs before compiling!
        public static string[] SENDER_IDS = new string[] { "YOUR_GCM_SENDER_ID" };
    }
}
