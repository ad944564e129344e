/*
 * Shows a list of functions fetched from the web service for one function-type code and returns
 * the chosen entry to FavouriteDetail. Type 8 uses the report list call and other types use the
 * function list call. A tap writes the function's tag, name and system type, plus the type code,
 * into FavouriteDetail's static fields, including its live entry element, and then finishes.
 * FavouriteDetail must therefore have built its form before this activity opens.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Dialog;

namespace VELSAVEL
{
  [Activity(Label = "PickActivity", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@android:style/Theme.Holo.Light")]
  public class PickActivity : Activity
  {
    List<Func> funcs;
    string EServer, ESessionGuid, EFuncName;
    int EAppFunctionType;
    /// <summary>
    /// Starts with one slot so an empty result still gives the adapter a single blank row.
    /// </summary>
    string[] items = new string[1];
    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      EServer = Intent.GetStringExtra("Server");
      ESessionGuid = Intent.GetStringExtra("SessionGuid");
      EFuncName = Intent.GetStringExtra("FuncName");
      EAppFunctionType = Intent.GetIntExtra("AppFunctionType", 0);
      Title = EFuncName;
      SetContentView(Resource.Layout.FavouriteLayout);
      var dialog = FindViewById<DialogListView>(Android.Resource.Id.List);
      if (EAppFunctionType == 8)
      {
        funcs = WebService.GetReportList(EServer, ESessionGuid, EAppFunctionType);
      }
      else
      {
        funcs = WebService.GetFuncList(EServer, ESessionGuid, EAppFunctionType);
      }
      if (funcs.Count == 0)
      {
        items[0] = "";
      }
      else
      {
        // Sizes the array to the result count, for example 3 functions give 3 rows. Filling in
        // list order keeps each row position equal to its funcs index.
        System.Array.Resize(ref items, funcs.Count);
        int i = 0;
        foreach (Func func in funcs)
        {
          items[i++] = func.FuncName;
        }
      }
      dialog.Adapter = new ArrayAdapter<string>(this,
        Android.Resource.Layout.SimpleListItem1, items);
      dialog.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e)
      {
        // The blank row shown for an empty result has position 0 but no matching Func, so taps are
        // ignored.
        if (funcs.Count > 0)
        {
          Func func = funcs[e.Position];
          FavouriteDetail.EFuncTag = func.FuncTag;
          // Setting Value changes the entry field on FavouriteDetail's form directly, so the
          // picked name is showing when that screen returns.
          FavouriteDetail.EFuncName.Value = func.FuncName;
          FavouriteDetail.ESystemType = func.SystemType;
          FavouriteDetail.EAppFunctionType = EAppFunctionType;
          this.Finish();
        }
      };
    }
  }
}
