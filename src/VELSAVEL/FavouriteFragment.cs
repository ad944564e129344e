/*
 * Shows the user's saved shortcut list and sends each tap to the screen for that entry. LoadData
 * copies the favourites from FavouriteManager and builds a matching list of name and icon pairs,
 * so a row's position in the adapter is its index in xFavourite. One options item switches taps
 * between opening the entry and editing it in FavouriteDetail; the other opens FavouriteDetail
 * with empty values to add one. Server and session are copied from HomeActivity in OnCreateView
 * and passed on in every intent.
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
	public class FavouriteFragment : Android.Support.V4.App.Fragment {
		/// <summary>
		/// Display rows; the row at index i always describes xFavourite[i], and the click handler
		/// relies on this.
		/// </summary>
		List<Tuple<string,int>> menuitems;
		List<Favourite> xFavourite;

		ListView _listview;
		
		/// <summary>
		/// Static, so these values are shared by every instance of this fragment and overwritten
		/// each time a view is created.
		/// </summary>
		static string ESessionGuid;
		static string EServer = null;
		/// <summary>
		/// When true, taps open the edit screen instead of the function; the second options item
		/// flips it.
		/// </summary>
		bool xMode = false;

		public FavouriteFragment()
		{
			RetainInstance = true;
		}
		
		/// <summary>
		/// Reloads on every resume so that entries added, changed or deleted in FavouriteDetail
		/// appear on return. The adapter is replaced rather than notified. OnCreateView runs before
		/// this, so _listview is already set.
		/// </summary>
		public override void OnResume() {
			base.OnResume();			
			LoadData();
			_listview.Adapter = new ActivityListItem_Adapter(base.Activity, menuitems);
		}
		
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {			
			base.OnCreateView(inflater, container, savedInstanceState);

			View view = inflater.Inflate(Resource.Layout.FavouriteFrag ,null);
			
			Activity.ActionBar.Title = "我的選單";
			HasOptionsMenu = true;
			
			EServer = HomeActivity.EServer;
			ESessionGuid = HomeActivity.ESessionGuid;
			
			// Must run before the adapter is created below, because the adapter takes menuitems.
			LoadData();
			
			_listview = view.FindViewById<ListView>(Resource.Id.list);
			_listview.Adapter = new ActivityListItem_Adapter(base.Activity, menuitems);
			_listview.ItemClick += (sender, e) => {
				// With no favourites there are no entries to map a row to.
				if(xFavourite.Count == 0)
					return;

				var favourite = xFavourite[e.Position];
				// Entries with AppFunctionType 0, such as the welcome entry seeded by
				// FavouriteManager, do nothing when tapped outside edit mode.
				if(favourite.AppFunctionType == 0 && !xMode)
					return;
				
				if(xMode) {		// modify menu item
					var favouriteDetail = new Intent(Activity, typeof(FavouriteDetail));
					favouriteDetail.PutExtra("Server", EServer);
					favouriteDetail.PutExtra("SessionGuid", ESessionGuid);
					favouriteDetail.PutExtra("ID", favourite.ID);
					favouriteDetail.PutExtra("FuncTag", favourite.FuncTag);
					favouriteDetail.PutExtra("FuncName", favourite.FuncName);
					favouriteDetail.PutExtra("SystemType", favourite.SystemType);
					favouriteDetail.PutExtra("AppFunctionType", favourite.AppFunctionType);
					StartActivity(favouriteDetail);
				} else if(favourite.AppFunctionType == 8) {
					// report fragment
					var reportActivity = new Intent(Activity, typeof(ReportActivity));
					// Type 8 entries are reports: the URL is built here from system type and tag
					// and handed to ReportActivity with the display title.
					var rptURL = WebService.GetReportUrl(
						EServer, ESessionGuid, favourite.SystemType, favourite.FuncTag);
					reportActivity.PutExtra("RptTitle", favourite.FuncName);
					reportActivity.PutExtra("RptURL", rptURL);
					StartActivity(reportActivity);
				} else {
					// interface fragment
					var filterActivity = new Intent(Activity, typeof(FilterActivity));
					// Every other non-zero type, including 1, 2 and 4, goes to the filter screen.
					filterActivity.PutExtra("Server", EServer);
					filterActivity.PutExtra("SessionGuid", ESessionGuid);
					filterActivity.PutExtra("FuncTag", favourite.FuncTag);
					filterActivity.PutExtra("FuncName", favourite.FuncName);
					filterActivity.PutExtra("SystemType", favourite.SystemType);
					StartActivity(filterActivity);
				}
			};
			
			return view;
		}
		
		/// <summary>
		/// Rebuilds both lists from the manager. ToList copies the manager's live list, so changes
		/// made there are seen only on the next call.
		/// </summary>
		protected void LoadData() {
			xFavourite = FavouriteManager.GetFavourites().ToList();
			
			menuitems = new List<Tuple<string,int>>();
			if(xFavourite.Count > 0) {
				foreach(var fa in xFavourite) {
					// Only the icon depends on the type. Types 1, 2, 4 and 8 each have their own
					// icon, and any other value, including 0, gets the interface icon. For
					// example, a type 2 entry shows the briefcase icon.
					switch(fa.AppFunctionType) {
						case 1: //basic fragment
							menuitems.Add(
								new Tuple<string,int>(fa.FuncName, Resource.Drawable.basic));
							break;
							
						case 2: //bill fragment
							menuitems.Add(
								new Tuple<string,int>(fa.FuncName, Resource.Drawable.Briefcase_icon));
							break;
							
						case 4: //flow fragment
							menuitems.Add(
								new Tuple<string,int>(fa.FuncName, Resource.Drawable.flow));
							break;
							
						case 8: // report fragment
							menuitems.Add(
								new Tuple<string,int>(fa.FuncName, Resource.Drawable.Chart_icon));
							break;
							
						default: // interface fragment
							menuitems.Add(
								new Tuple<string,int>(fa.FuncName, Resource.Drawable.interface_icon));
							break;
					}
				}
			}
		}
		
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater menuInflater) {
			base.OnCreateOptionsMenu(menu, menuInflater);
			
			// OnOptionsItemSelected tells the items apart by title text, so these strings must
			// match the ones there.
			menu.Add("新增選單");
			menu.Add("修改/取消");
		}

		public override bool OnOptionsItemSelected(IMenuItem item) {
			// Any title other than the add item toggles edit mode.
			var sel = item.TitleFormatted.ToString();
			if(sel == "新增選單") {
				var favouriteDetail = new Intent(Activity, typeof(FavouriteDetail));
				favouriteDetail.PutExtra("Server", EServer);
				favouriteDetail.PutExtra("SessionGuid", ESessionGuid);
				// ID 0 marks a new entry; SaveFavourite assigns the next free ID when it sees 0.
				favouriteDetail.PutExtra("ID", 0);
				favouriteDetail.PutExtra("FuncTag", string.Empty);
				favouriteDetail.PutExtra("FuncName", string.Empty);
				favouriteDetail.PutExtra("SystemType", 0);
				favouriteDetail.PutExtra("AppFunctionType", 0);
				StartActivity(favouriteDetail);
			} else {
				// The action bar title is the only visible sign of edit mode.
				xMode = !xMode;
				if(xMode) {
					Activity.ActionBar.Title = "我的選單(修改)";
				} else {
					Activity.ActionBar.Title = "我的選單";
				}
			}
			return true;	// handled
		}
	}	
}
