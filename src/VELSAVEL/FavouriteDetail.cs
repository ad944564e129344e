/*
 * Edits one saved favourite. OnCreate reads server, session and item fields from the launching
 * Intent, loads the favourite by ID and builds a dialog form with its display text and save and
 * delete buttons. The options menu lists four function groups; picking one records its type code
 * and opens PickActivity. PickActivity writes its choice back into the public static fields, so
 * the form shows the picked name. Save copies those static values onto the favourite before
 * storing it, delete removes it by ID, and both close the activity.
 */
using System.Collections.Generic;
using System.Json;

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
	[Activity (Label = "選單內容", WindowSoftInputMode = SoftInput.AdjustPan,Theme = "@android:style/Theme.Holo.Light")]			
	public class FavouriteDetail : Activity
	{
    
    string EServer;
    string ESessionGuid;
    /// <summary>
    /// These are static so PickActivity can write its selection into them while this activity waits
    /// underneath.
    /// </summary>
    public static int EID;
    public static string EFuncTag;
    /// <summary>
    /// Assigned inside InitializeRoot, so it is null until OnCreate has built the form;
    /// PickActivity sets its Value directly.
    /// </summary>
    public static EntryElement EFuncName;
    public static int ESystemType, EAppFunctionType;
    Favourite currentFavourite;

    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      EServer = Intent.GetStringExtra("Server");
      ESessionGuid = Intent.GetStringExtra("SessionGuid");
      // A missing "ID" extra falls back to 0, which is then passed to GetFavourite.
      EID = Intent.GetIntExtra("ID", 0);
      EFuncTag = Intent.GetStringExtra("FuncTag");
      ESystemType = Intent.GetIntExtra("SystemType", 0);
      EAppFunctionType = Intent.GetIntExtra("AppFunctionType", 0);
      currentFavourite = FavouriteManager.GetFavourite(EID);
      SetContentView(Resource.Layout.FavouriteLayout);
      var dialog = FindViewById<DialogListView>(Android.Resource.Id.List);
      dialog.Root = InitializeRoot();
    }
    private RootElement InitializeRoot()
    {
      return new RootElement("Elements")
      {
        new Section("自訂選單","右上選取功能或直接輸入顯示文字")
          {
            (EFuncName = new EntryElement("內容：",currentFavourite.FuncName)),
          },
          new Section(string.Empty)
          {
            new ButtonElement("儲存",delegate{
              // The tag and types come from the static fields, so a pick made in PickActivity is
              // what gets saved; without a pick, the Intent's values are kept.
              currentFavourite.FuncTag = EFuncTag;
              currentFavourite.FuncName = EFuncName.Value;
              currentFavourite.SystemType = ESystemType;
              currentFavourite.AppFunctionType = EAppFunctionType;
              FavouriteManager.SaveFavourite(currentFavourite);
              this.Finish();
            }),
            new ButtonElement("刪除",delegate{
              FavouriteManager.DeleteFavourite(currentFavourite.ID);
              this.Finish();
            })
          },
      };
    }

    public override bool OnCreateOptionsMenu(IMenu menu)
    {
      menu.Add("基本資料");
      menu.Add("單據資料");
      menu.Add("電子表單");
      menu.Add("報表分析");
      return true;
    }
    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      // Titles are compared with the strings added in OnCreateOptionsMenu; for example "單據資料"
      // gives type 2. The codes 1, 2, 4 and 8 match those GridFragment uses for the same groups.
      string FuncName = item.TitleFormatted.ToString();
      if (FuncName == "基本資料")
      {
        EAppFunctionType = 1;
      }
      else if (FuncName == "單據資料")
      {
        EAppFunctionType = 2;
      }
      else if (FuncName == "電子表單")
      {
        EAppFunctionType = 4;
      }
      else if (FuncName == "報表分析")
      {
        EAppFunctionType = 8;
      }
      else
      {
        // Any other title is not handled here and goes back to the framework.
        return false;
      }
      var intent = new Intent(this, typeof(PickActivity));
      intent.PutExtra("Server", EServer);
      intent.PutExtra("SessionGuid", ESessionGuid);
      intent.PutExtra("FuncName", FuncName);
      intent.PutExtra("AppFunctionType", EAppFunctionType);
      StartActivity(intent);
      return true;
    }
	}
}
