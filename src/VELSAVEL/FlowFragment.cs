/*
 * Lists the user's approval items fetched from WebService under date header rows, with a text box
 * that filters the list. One loop builds two arrays: _items holds headers and entries for display,
 * while _flowItems holds only entries, so an entry's index in _flowItems equals its index in
 * flows. A tap maps the shown row back through _flowItems and opens FlowDetail for that item.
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
using Android.Text;

namespace VELSAVEL
{
	public class FlowFragment : Android.Support.V4.App.Fragment {
		ListView _listview;
		EditText _filterText;
		
		FilterableAdapter _adapter;

		/// <summary>
		/// Static, so these arrays are shared by every instance and replaced each time a view is
		/// created.
		/// </summary>
		static string[] _items, _flowItems;

		List<Flow> flows;
		string EServer, ESessionGuid;

		public FlowFragment()
		{
			RetainInstance = true;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			List<string> items = new List<string>(), flowItems = new List<string>();
			string groupDate = string.Empty, billDate = string.Empty;
			base.OnCreateView(inflater, container, savedInstanceState);
			
			View view = inflater.Inflate(Resource.Layout.FlowFrag ,null);
			
			Activity.ActionBar.Title = "簽核表單";			
			
			EServer = HomeActivity.EServer;
			ESessionGuid = HomeActivity.ESessionGuid;

			flows = WebService.GetMyFlowList(EServer, ESessionGuid);
			foreach(var flow in flows) {
				// The first ten characters of BillDate serve as the date. A header row, prefixed
				// with a space, is added whenever this date differs from the previous flow's, so
				// consecutive flows on the same day share one header.
				billDate = flow.BillDate.Substring(0, 10);
				if(groupDate != billDate) {
					groupDate = billDate;
					items.Add(" " + groupDate);
				}
				string fulltext = flow.ProposerName + "#" + flow.BillName;
				fulltext = fulltext.Trim();
				flowItems.Add(fulltext);
				items.Add(fulltext);
			}
			_items = items.ToArray();
			_flowItems = flowItems.ToArray();
			
			_listview = view.FindViewById<ListView>(Resource.Id.list);
			_filterText = view.FindViewById<EditText>(Resource.Id.filterText);
			_adapter = new FilterableAdapter(Activity, Android.Resource.Layout.SimpleListItem1, _items);
			_listview.Adapter = _adapter;
			
			_filterText.TextChanged += (sender, e) => {
				string text = _filterText.Text;
				// Clearing the text restores the full list; any other text is passed to the
				// adapter's filter.
				if (string.IsNullOrEmpty(text))
					_adapter.ResetSearch();
				else
					_adapter.Filter.InvokeFilter(text);
			};
			
			_listview.ItemClick += (sender, e) => {
				// A negative result is ignored, so rows that IndexIn cannot map open nothing.
				int i = _adapter.IndexIn(_flowItems, e.Position);
				if(i >= 0) {
					Flow flow = flows[i];

					var flowDetail = new Intent(Activity, typeof(FlowDetail));
					flowDetail.PutExtra("Server", EServer);
					flowDetail.PutExtra("SessionGuid", ESessionGuid);
					flowDetail.PutExtra("FuncTag", flow.FuncTag);
					flowDetail.PutExtra("ID", flow.BillID);
					flowDetail.PutExtra("SystemType", flow.SystemType);
					StartActivity(flowDetail);
				}
			};

			return view;
		}
	}
}
