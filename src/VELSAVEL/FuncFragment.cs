/*
 * Lists the functions of the type chosen in HomeActivity, fetched from WebService, and opens the
 * filter screen for the tapped function. Types 1 and 2 each have their own action bar title; any
 * other value shares a third.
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
	public class FuncFragment : Android.Support.V4.App.ListFragment {
		List<Func> funcs;
		/// <summary>
		/// Static, so these values are shared by every instance and overwritten in each OnCreate.
		/// </summary>
		static string EServer, ESessionGuid;
		int EAppFunctionType;

		public FuncFragment()
		{
			RetainInstance = true;
		}
		/// <summary>
		/// Starts with one null slot so an empty result can still show a single blank row.
		/// </summary>
		string[] items = new string[] {null};
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);

			EServer = HomeActivity.EServer;
			ESessionGuid = HomeActivity.ESessionGuid;
			EAppFunctionType = HomeActivity.EAppFunctionType;

			if(EAppFunctionType == 1) {
				Activity.ActionBar.Title = "基本資料";
			} else if(EAppFunctionType == 2) {
				Activity.ActionBar.Title = "單據資料";
			} else {
				Activity.ActionBar.Title = "電子表單";
			}

			funcs = WebService.GetFuncList(EServer, ESessionGuid, EAppFunctionType);

			// With no functions, the single blank row is shown, and OnListItemClick ignores taps
			// on it.
			if(funcs.Count == 0) {
				items[0] = string.Empty;
			} else {
				// Resized to exactly one slot per function, filled in the same order, so list
				// positions match indexes in funcs.
				Array.Resize(ref items, funcs.Count);
				int i = 0;
				foreach(var func in funcs) {
					// A non-zero count is appended in parentheses; for example, a count of 3 shows
					// "Name (3)".
					if(func.Count == 0) {
						items[i++] = func.FuncName;
					} else {
						items[i++] = func.FuncName + " (" + func.Count.ToString() + ")";
					}
				}
			}

			ListAdapter = new ArrayAdapter<string>(Activity,  Android.Resource.Layout.SimpleListItem1, items);
		}

		public override void OnListItemClick(ListView l, View v, int position, long id) {
			if(funcs.Count == 0)
				return;

			Func func = funcs[position];

			var filterActivity = new Intent(Activity, typeof(FilterActivity));
			filterActivity.PutExtra("Server", EServer);
			filterActivity.PutExtra("SessionGuid", ESessionGuid);
			filterActivity.PutExtra("FuncTag", func.FuncTag);
			filterActivity.PutExtra("FuncName", func.FuncName);
			filterActivity.PutExtra("SystemType", func.SystemType);
			StartActivity(filterActivity);
		}
	}
}
