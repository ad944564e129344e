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

		static string[] _items, _items2;

		List<Flow> flows;
		string EServer, ESessionGuid;

		public FlowFragment()
		{
			RetainInstance = true;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			List<string> items = new List<string>(), items2 = new List<string>();
			string now = string.Empty, lastDate = string.Empty;
			base.OnCreateView(inflater, container, savedInstanceState);
			
			View view = inflater.Inflate(Resource.Layout.FlowFrag ,null);
			
			Activity.ActionBar.Title = "簽核表單";			
			
			EServer = HomeActivity.EServer;
			ESessionGuid = HomeActivity.ESessionGuid;

			flows = WebService.GetMyFlowList(EServer, ESessionGuid);
			foreach(var flow in flows) {
				lastDate = flow.BillDate.Substring(0, 10);
				if(now != lastDate) {
					now = lastDate;
					items.Add(" " + now);
				}
				string fulltext = flow.ProposerName + "#" + flow.BillName;
				fulltext = fulltext.Trim();
				items2.Add(fulltext);
				items.Add(fulltext);
			}
			_items = items.ToArray();
			_items2 = items2.ToArray();
			
			_listview = view.FindViewById<ListView>(Resource.Id.list);
			_filterText = view.FindViewById<EditText>(Resource.Id.filterText);
			_adapter = new FilterableAdapter(Activity, Android.Resource.Layout.SimpleListItem1, _items);
			_listview.Adapter = _adapter;
			
			_filterText.TextChanged += (sender, e) => {
				string text = _filterText.Text;
				if (string.IsNullOrEmpty(text))
					_adapter.ResetSearch();
				else
					_adapter.Filter.InvokeFilter(text);
			};
			
			_listview.ItemClick += (sender, e) => {
				int i = _adapter.IndexIn(_items2, e.Position);
				if(i >= 0) {
					Flow flow = flows[i];

					var flowOK = new Intent(Activity, typeof(FlowDetail));
					flowOK.PutExtra("Server", EServer);
					flowOK.PutExtra("SessionGuid", ESessionGuid);
					flowOK.PutExtra("FuncTag", flow.FuncTag);
					flowOK.PutExtra("ID", flow.BillID);
					flowOK.PutExtra("SystemType", flow.SystemType);
					StartActivity(flowOK);
				}
			};

			return view;
		}
	}
}
