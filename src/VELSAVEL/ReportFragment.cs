/*
 * Lists the available reports from WebService and opens the tapped one in ReportActivity. The
 * report URL is built by WebService.GetReportUrl from the report's system type and tag. When there
 * are no reports, a single blank row is shown; otherwise there is one row per report, in the order
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;

namespace VELSAVEL
{
	public class ReportFragment : Android.Support.V4.App.ListFragment {
		List<Func> funcs;
		/// <summary>
		/// Static, so these values are shared by every instance and overwritten in each OnCreate.
		/// </summary>
		static string EServer, ESessionGuid;
		int EAppFunctionType;

		public ReportFragment()
		{
			RetainInstance = true;
		}
		/// <summary>
		/// One null slot lets an empty result still show a blank row; OnListItemClick ignores taps
		/// on it.
		/// </summary>
		string[] items = new string[] {null};
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
			
			EServer = HomeActivity.EServer;
			ESessionGuid = HomeActivity.ESessionGuid;
			EAppFunctionType = HomeActivity.EAppFunctionType;
			
			Activity.ActionBar.Title = "報表分析";
			
			funcs = WebService.GetReportList(EServer, ESessionGuid, EAppFunctionType);

			if(funcs.Count == 0) {
				items[0] = string.Empty;
			} else {
				// One slot per report, filled in order, so a list position equals the index in
				// funcs.
				Array.Resize(ref items, funcs.Count);
				int i = 0;
				foreach(var func in funcs) {
					items[i++] = func.FuncName;
				}
			}
			
			ListAdapter = new ArrayAdapter<string>(Activity,  Android.Resource.Layout.SimpleListItem1, items);
		}
		
		public override void OnListItemClick(ListView l, View v, int position, long id) {
			if(funcs.Count == 0)
				return;
			
			Func func = funcs[position];

			// The URL is built at tap time from the server and session read in OnCreate.
			var rptURL = WebService.GetReportUrl(
				EServer, ESessionGuid, func.SystemType, func.FuncTag);
			
			var reportActivity = new Intent(Activity, typeof(ReportActivity));
			reportActivity.PutExtra("RptTitle", func.FuncName);
			reportActivity.PutExtra("RptURL", rptURL);
			StartActivity(reportActivity);
		}
	}
}
