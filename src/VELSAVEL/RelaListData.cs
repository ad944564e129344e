/*
 * Lists the records related to a source record and lets the user filter them and open one.
 * OnCreate reads the target function and the source record's system type, function tag and bill ID
 * from the intent, fetches the related rows through WebService.GetRelaData, and builds two arrays:
 * the displayed list including group header rows, and the data keys alone. A text box filters the
 * adapter as the user types, and a tap maps the shown position back to a row in singledatas and
 * opens RelaListDetail for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Dialog;
using System.Json;

namespace VELSAVEL
{
    [Activity(Label = "RelaListData", Theme = "@android:style/Theme.Holo.Light", WindowSoftInputMode = SoftInput.StateHidden)]
    public class RelaListData : Activity
    {
        private ListView _listview;
        private EditText _filterText;
        private FilterableAdapter _adapter;

        private string[] _items;
        private string[] _dataItems;

        private List<FuncData> singledatas;

        private string EFuncTag;
        private string EServer;
        private string ESessionGuid;
        private int ESystemType;
        private string EFuncName;
        /// <summary>
        /// Identify the source record; RelaListDetail supplies them as FSystemType, FFuncTag and
        /// FBillID when it opens this list.
        /// </summary>
        private int xFSystemType;
        private string xFFuncTag;
        private string xFBillID;

        protected override void OnCreate(Bundle bundle)
        {
            List<string> vals = new List<string>();
            List<string> dataItems = new List<string>();
            string groupby = string.Empty;
            string groupby_next = string.Empty;

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.RelaListData);
            EFuncTag = Intent.GetStringExtra("FuncTag");
            EServer = Intent.GetStringExtra("Server");
            ESessionGuid = Intent.GetStringExtra("SessionGuid");
            ESystemType = Intent.GetIntExtra("SystemType", 1);
            EFuncName = Intent.GetStringExtra("FuncName");

            xFSystemType = Intent.GetIntExtra("FSystemType", 1);
            xFFuncTag = Intent.GetStringExtra("FFuncTag");
            xFBillID = Intent.GetStringExtra("FBillID");

            Title = EFuncName;
            
            singledatas = WebService.GetRelaData(EServer, ESessionGuid, ESystemType, EFuncTag, xFSystemType, xFFuncTag, xFBillID);
            
            foreach (FuncData single in singledatas)
            {
                groupby_next = single.GroupBy;

                // A header row, prefixed with a space, is added whenever GroupBy differs from the
                // previous row's; groupby starts empty, so a leading group with an empty name gets
                // no header. Example: groups A, A, B give " A", row1, row2, " B", row3.
                if (groupby != groupby_next)
                {
                    groupby = groupby_next;
                    vals.Add(" " + groupby);
                }
                string valstr;
                if (single.SubTag != string.Empty)
                    valstr = single.MainTag + "#" + single.SubTag;
                else
                    valstr = single.MainTag;

                valstr = valstr.Trim();
                // dataItems gets exactly one entry per row, in order, so its indexes line up with
                // singledatas, while vals also holds the headers.
                dataItems.Add(valstr);
                vals.Add(valstr);
            }

           
            _items = vals.ToArray();
            _dataItems = dataItems.ToArray();

            _listview = FindViewById<ListView>(Resource.Id.lvItems);
            _filterText = FindViewById<EditText>(Resource.Id.filterText);
            
            _adapter = new FilterableAdapter(this, Android.Resource.Layout.SimpleListItem1, _items);

            _listview.Adapter = _adapter;

            _filterText.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
            {
                string filter = _filterText.Text;

                if (string.IsNullOrEmpty(filter))
                {
                    // Reset search to show all
                    _adapter.ResetSearch();
                }
                else
                {
                    // Filter and display result
                    _adapter.Filter.InvokeFilter(filter);
                }
            };

            _listview.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // The clicked position refers to the shown, possibly filtered list that includes
                // headers, so it is mapped to an index in _dataItems, which equals the index in
                // singledatas; a negative result opens nothing.
                int index = _adapter.IndexIn(_dataItems, e.Position);

                if (index >= 0)
                {
                    FuncData single = singledatas[index];

                    // SystemType and FuncName are the ones this list was opened with, while
                    // FuncTag and ID come from the chosen row.
                    Intent i = new Intent(this, typeof(RelaListDetail));
                    i.PutExtra("Server", EServer);
                    i.PutExtra("SessionGuid", ESessionGuid);
                    i.PutExtra("FuncTag", single.FuncTag);
                    i.PutExtra("ID", single.ID);
                    i.PutExtra("SystemType", ESystemType);
                    i.PutExtra("FuncName", EFuncName);

                    this.StartActivity(i);
                }
                
            };
        
        }

    }
}
