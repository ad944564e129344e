/*
 * Collects up to three filter values for one function and passes them to FuncListData, along with
 * the server, session and function details from the starting intent. Values can be typed into the
 * three entry fields or filled by a barcode scan: a popup menu picks the field, and GetBarcode
 * writes the scan result into it. No query runs here; the list screen receives the raw field
 * values.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Dialog;
using Android.Util;

using ZXing;
using ZXing.Mobile;

namespace VELSAVEL
{
	/// <summary>
	/// AdjustPan pans the window when the keyboard opens so the focused entry stays visible.
	/// </summary>
	[Activity(Label = "FilterActivity", Theme="@android:style/Theme.Holo.Light", WindowSoftInputMode = SoftInput.AdjustPan)]
	public class FilterActivity : Activity
	{
		EntryElement EFilterGroup, EFilterMain, EFilterSub;
		string EFuncTag, EServer, ESessionGuid, EFuncName;
		int ESystemType;
		PopupMenu mainMenu;
		
		protected override void OnCreate(Bundle bundle) {
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.SampleFilter);
			
			EFuncTag = Intent.GetStringExtra("FuncTag");
			EServer = Intent.GetStringExtra("Server");
			ESessionGuid = Intent.GetStringExtra("SessionGuid");
			// Defaults to 1 when the caller gives no system type.
			ESystemType = Intent.GetIntExtra("SystemType", 1);
			EFuncName = Intent.GetStringExtra("FuncName");
			Title = EFuncName;
			
			Button btnMain = FindViewById<Button>(Resource.Id.btnMain);
			btnMain.Click += delegate {
				// The popup and its handler are built on the first tap and reused afterwards, so
				// the handler is attached only once.
				if(mainMenu == null) {
					mainMenu = new PopupMenu(this, btnMain);
					
					mainMenu.Menu.Add("群組條件");
					mainMenu.Menu.Add("主要條件");
					mainMenu.Menu.Add("次要條件");
					
					mainMenu.Menu.Add("取消");
					
					mainMenu.MenuItemClick += async (sender, e) => {
						var sel = e.Item.TitleFormatted.ToString();
						// Items are matched by title. Cancel does nothing; any other title is
						// passed to GetBarcode to choose the field.
						if(sel != "取消") {
							await GetBarcode(sel);
						}
					};
				}
				mainMenu.Show();
			};
			
			var root = InitializeRoot();
			var dv = FindViewById<DialogListView>(Android.Resource.Id.List);
			dv.Root = root;			
		}
		
		RootElement InitializeRoot() {
			var root = new RootElement("Elements");
			var sect = new Section("資料過濾", "不確定條件可直接按查詢瀏覽前500筆資料");
			// The three entries are kept in fields so QueryClick and GetBarcode can read and set
			// their values later.
			EFilterGroup = new EntryElement("群組：", string.Empty);
			EFilterGroup.Hint = "例如類別、單據日期";
			sect.Add(EFilterGroup);
			
			EFilterMain = new EntryElement("主要：", string.Empty);
			EFilterMain.Hint = "例如編號、單據對象";
			sect.Add(EFilterMain);
			
			EFilterSub = new EntryElement("次要：", string.Empty);
			EFilterSub.Hint = "例如名稱、單據金額";
			sect.Add(EFilterSub);
			
			root.Add(sect);
			
			sect = new Section(string.Empty);
			sect.Add(
				new ButtonElement("查詢", delegate {
					QueryClick();
				})
			);
			root.Add(sect);			
			return root;
		}
		
		/// <summary>
		/// Field values are passed as they are, including empty strings when nothing was entered.
		/// </summary>
		protected void QueryClick() {
			var listActivity = new Intent(this, typeof(FuncListData));
			listActivity.PutExtra("Server", EServer);
			listActivity.PutExtra("SessionGuid", ESessionGuid);
			listActivity.PutExtra("FuncTag", EFuncTag);
			listActivity.PutExtra("FuncName", EFuncName);
			listActivity.PutExtra("SystemType", ESystemType);
			listActivity.PutExtra("GroupBy", EFilterGroup.Value);
			listActivity.PutExtra("MainTag", EFilterMain.Value);
			listActivity.PutExtra("SubTag", EFilterSub.Value);
			this.StartActivity(listActivity);
		}
		
		/// <summary>
		/// A null scan result leaves every field unchanged.
		/// </summary>
		public async Task GetBarcode(string sel) {
			var scanner = new MobileBarcodeScanner();
			var result = await scanner.Scan();

			if(result != null) {
				// Any title other than the group and main items writes to the sub field.
				if(sel == "群組條件") {
					EFilterGroup.Value = result.ToString();
				} else if(sel == "主要條件") {
					EFilterMain.Value = result.ToString();
				} else {
					EFilterSub.Value = result.ToString();
				}
			}
		}
	}
}
