/*
 * Shows a filterable list of records fetched from the web service for one function tag and filter
 * set, and opens RelaListDetail for a tapped record. OnCreate reads the server, session and filter
 * values from the launching intent and calls WebService.GetFuncData2 once. It then builds two
 * arrays. The display array includes group header rows; the data array holds only record labels,
 * in the same order as the fetched list. The text box drives the adapter's filter, and a tap maps
 * the adapter position back into the record list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Widget;


namespace VELSAVEL
{
    [Activity(Label = "FuncListData",WindowSoftInputMode = Android.Views.SoftInput.StateHidden, Theme = "@android:style/Theme.Holo.Light")]
    public class FuncListData : Activity
    {

        ListView _listview;
        EditText _filterText;
        FilterableAdapter _adapter;
        /// <summary>
        /// Static, so it is shared by every instance of this activity; each OnCreate overwrites it.
        /// </summary>
        static string[] _items;
        /// <summary>
        /// Holds one label per record with no header rows, so index i here matches singledatas[i].
        /// An index found in this array can therefore be used directly on the record list.
        /// </summary>
        static string[] _dataItems;

        List<FuncData> singledatas;


        string EFuncTag;
        string EServer;
        string ESessionGuid;
        int ESystemType;
        string EFuncName;
        string EGroupBy;     
        string EMainTag;
        string ESubTag;

        protected override void OnCreate(Bundle bundle)
        {
            List<string> listItems = new List<string>();
            List<string> dataItems = new List<string>();
            string glastkey = String.Empty;
            string gkey = String.Empty;

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.FuncListData);

            EFuncTag = Intent.GetStringExtra("FuncTag");
            EServer = Intent.GetStringExtra("Server");
            ESessionGuid = Intent.GetStringExtra("SessionGuid");
            // Defaults to 1 when the launching intent carries no SystemType.
            ESystemType = Intent.GetIntExtra("SystemType", 1);
           
            EFuncName = Intent.GetStringExtra("FuncName");
            EGroupBy = Intent.GetStringExtra("GroupBy");
            
            EMainTag = Intent.GetStringExtra("MainTag");
            ESubTag = Intent.GetStringExtra("SubTag");

            Title = EFuncName;

            // Runs synchronously during OnCreate. On a service or connection failure it returns
            // its initial empty list, so the screen shows no rows.
            singledatas = WebService.GetFuncData2(EServer, ESessionGuid, ESystemType, EFuncTag, EGroupBy, EMainTag, ESubTag);

            string tString;

            foreach (FuncData data in singledatas)
            {
                gkey = data.GroupBy;

                // A header row is added whenever GroupBy differs from the previous record's, so
                // records must arrive ordered by group to get one header per group. For example,
                // groups A, A, B give " A", a1, a2, " B", b1. Because glastkey starts empty, a
                // first record with an empty GroupBy gets no header.
                if (glastkey != gkey)
                {
                    glastkey = gkey;
                    // Header rows exist only in listItems; they are never added to dataItems,
                    // which keeps dataItems aligned with singledatas.
                    listItems.Add(" " + glastkey );
                }

                // The label is MainTag, or MainTag#SubTag when SubTag is non-empty. The same
                // trimmed label goes into both arrays.
                if (data.SubTag != string.Empty)
                    tString = data.MainTag + "#" + data.SubTag;
                else
                    tString = data.MainTag;

                tString = tString.Trim();

                dataItems.Add(tString);
                listItems.Add(tString );

            }

            _items = listItems.ToArray();
            _dataItems = dataItems.ToArray();

            _listview = FindViewById<ListView>(Resource.Id.itemsvalue);

            _filterText = FindViewById<EditText>(Resource.Id.filtertext);

            _adapter = new FilterableAdapter(this, Android.Resource.Layout.SimpleListItem1, _items);
            _listview.Adapter = _adapter;

            _filterText.TextChanged += (sender, e) =>
            {
                string text = _filterText.Text;

                // Clearing the box restores the full list rather than filtering on an empty
                // string.
                if (string.IsNullOrEmpty(text))
                {
                    _adapter.ResetSearch();
                }
                else
                {
                    _adapter.Filter.InvokeFilter(text);
                }

            };
            _listview.ItemClick += (sender, e) =>
            {
                // e.Position refers to the displayed list, which may be filtered and also contains
                // header rows, so it cannot index singledatas directly. The adapter maps it to an
                // index in _dataItems, which lines up with singledatas. Any negative result is
                // ignored.
                int idx = _adapter.IndexIn(_dataItems, e.Position);

                if(idx >= 0)
                {
                    FuncData pdata = singledatas[idx];

                    // Forwards this screen's server, session, system type and title together with
                    // the tapped record's own FuncTag and ID.
                    Intent intent = new Intent(this, typeof(RelaListDetail));
                    intent.PutExtra("Server", EServer);
                    intent.PutExtra("SessionGuid", ESessionGuid);
                    intent.PutExtra("FuncTag", pdata.FuncTag);
                    intent.PutExtra("ID", pdata.ID);
                    intent.PutExtra("SystemType", ESystemType);
                    intent.PutExtra("FuncName", EFuncName);
                    
                    this.StartActivity(intent);
                }


            };

        }

    }



}
