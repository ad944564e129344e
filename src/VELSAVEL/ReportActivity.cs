/*
 * Shows a report page in a WebView. The title and URL come from the intent. A spinner dialog is
 * shown before loading, and the nested client dismisses it when a page finishes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace VELSAVEL
{
	[Activity(Label = "ReportActivity", Theme="@android:style/Theme.Holo.Light")]
	public class ReportActivity : Activity
	{
		WebView EWebView;
		Android.Webkit.WebViewClient webViewClient = new MyWebViewClient ();
		/// <summary>
		/// Static so the nested client, which holds no reference to the activity, can reach it;
		/// each new ReportActivity replaces it.
		/// </summary>
		static ProgressDialog mDialog;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			
			Title = Intent.GetStringExtra("RptTitle");
			string rptURL = Intent.GetStringExtra("RptURL");
			SetContentView(Resource.Layout.Report);

			mDialog = new ProgressDialog(this);
			mDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
			mDialog.SetMessage("Loading ...");
			mDialog.Show();

			EWebView = FindViewById<WebView>(Resource.Id.webview);
			EWebView.Settings.JavaScriptEnabled = true;
			EWebView.LoadUrl(rptURL);
			// These settings fit wide pages to the screen and allow zooming with built-in
			// controls.
			EWebView.Settings.LoadWithOverviewMode = true;
			EWebView.Settings.UseWideViewPort = true;
			EWebView.Settings.BuiltInZoomControls = true;
			EWebView.Settings.SetSupportZoom(true);
			EWebView.SetWebViewClient(webViewClient);
		}

		private class MyWebViewClient : WebViewClient
		{
			public override void OnPageFinished(WebView view, string url)
			{
				base.OnPageFinished(view, url);
				// Runs for every finished page, including later navigation, and each call
				// dismisses the same static dialog.
				mDialog.Dismiss();
			}
		}
	}
}
