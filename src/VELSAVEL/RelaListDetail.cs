/*
 * Shows the details of one record and links it to related functions. OnCreate fetches the record
 * as JSON through WebService.GetFuncDetail and shows it in a DialogListView, where tapping a phone
 * or address row opens the dialer or a map search. The options menu lists related function names
 * from WebService.GetRelationFuncName; choosing one looks up the tag and system type at the same
 * index and opens RelaListData with this record as the source.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Json;
using Android.Dialog;
using Android.Text;

namespace VELSAVEL
{
    [Activity(Label = "RelaListDetail", Theme = "@android:style/Theme.Holo.Light")]
    public class RelaListDetail : Activity
    {
        string EFuncTag;
        string EServer;
        string ESessionGuid;
        int ESystemType;
        string EID;
        string EFuncName;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            
            EFuncTag = Intent.GetStringExtra("FuncTag");
            EServer = Intent.GetStringExtra("Server");
            ESessionGuid = Intent.GetStringExtra("SessionGuid");
            ESystemType = Intent.GetIntExtra("SystemType", 1);
            EID = Intent.GetStringExtra("ID");
            EFuncName = Intent.GetStringExtra("FuncName");
            
            JsonObject detail = WebService.GetFuncDetail(EServer, ESessionGuid, ESystemType, EFuncTag, EID);

            JsonElement je = JsonElement.FromJson(detail);
            SetContentView(Resource.Layout.DetailData);

            DialogListView dialogListView = FindViewById<DialogListView>(Android.Resource.Id.List);
            dialogListView.Root = je;
            Title = EFuncName + "明細";

            dialogListView.ItemClick += (sender, e) =>
            {
                var item = dialogListView.DialogAdapter.ElementAtIndex(e.Position) as StringElement;
                System.Console.WriteLine(item.Caption + " " + item.Value);
                // Captions are matched by substring: the traditional and simplified forms of the
                // word for telephone open the value as a tel: URI, and the word for address opens
                // a Google Maps query with the value URL-escaped.
                if (item.Caption.IndexOf("電話") >= 0)
                {
                    Intent dial = new Intent(Intent.ActionView, Android.Net.Uri.Parse(string.Format("tel:{0}", item.Value)));
                    this.StartActivity(dial);
                }
                else if (item.Caption.IndexOf("电话") >= 0)
                {
                    Intent dial = new Intent(Intent.ActionView, Android.Net.Uri.Parse(string.Format("tel:{0}", item.Value)));
                    this.StartActivity(dial);
                }
                else if (item.Caption.IndexOf("地址") >= 0)
                {
                    Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(string.Format("http://maps.google.com/maps?q={0}", Uri.EscapeDataString(item.Value))));
                    this.StartActivity(intent);
                }
            };
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            JsonArray FunctionName = WebService.GetRelationFuncName();
           
            if (FunctionName.Count > 0)
            {
                string func;
                foreach (JsonValue val in FunctionName)
                {
                    func = val.ToString();

                    // ToString on a JSON string value returns it with its quotes, so Substring
                    // drops the first and last characters, e.g. a quoted Orders (8 characters)
                    // becomes Orders (6).
                    menu.Add(func.Substring(1, func.Length - 2));
                }
                
                return true;
            }
            else
            {
                // Returning false when the server lists no related functions means no options menu
                // is shown.
                return false;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            WebService.GetFuncDetail(EServer, ESessionGuid, ESystemType, EFuncTag, EID);

            JsonArray FunctionTag = WebService.GetRelationFuncTag();
            JsonArray FunctionName = WebService.GetRelationFuncName();
            JsonArray SystemType = WebService.GetRelationSystemType();

            string func = item.TitleFormatted.ToString();
            int funcIndex = 0;

            int index = 0;
            string funcName;
            // Finds the position of the chosen title in the same stripped form used for the menu;
            // with duplicate names the last match wins, and with no match funcIndex stays 0.
            foreach (JsonValue val in FunctionName)
            {
                funcName = val.ToString();
                if (funcName.Substring(1, funcName.Length - 2) == func)
                {
                    funcIndex = index;
                }
                index++;
            }

            // FunctionTag, SystemType and FunctionName are read as parallel arrays, so one index
            // picks the tag and system type that belong to the chosen name.
            string oppFunctionTag = (string)FunctionTag[funcIndex];
            int oppSystemType = (int)SystemType[funcIndex];

            Intent i = new Intent(this, typeof(RelaListData));
            i.PutExtra("Server", EServer);
            i.PutExtra("SessionGuid", ESessionGuid);
            i.PutExtra("FuncTag", oppFunctionTag);
            i.PutExtra("SystemType", oppSystemType);
            // The F-prefixed extras carry this record as the source, which RelaListData passes to
            // GetRelaData to find its related rows.
            i.PutExtra("FFuncTag", EFuncTag);
            i.PutExtra("FSystemType", ESystemType);
            i.PutExtra("FBillID", EID);
            i.PutExtra("FuncName", func);

            this.StartActivity(i);
            return true;
        }
    }
}
