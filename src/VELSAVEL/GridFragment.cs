/*
 * Builds the main menu screen: a logo above a grid of six labelled icons, each opening a section
 * fragment in the home content frame. Before swapping fragments, the click handler maps the grid
 * position to a function-type code stored in HomeActivity's static EAppFunctionType. The order of
 * the list built here must therefore match the switch cases.
 */
using System;
using System.Collections.Generic;

using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;

namespace VELSAVEL
{
	public class GridFragment : Fragment
	{
		List<MenuItem> mitems;
		GridView _gridView;

		public GridFragment()
		{
			// Keeps this fragment instance across configuration changes such as rotation.
			// OnCreateView still runs again and rebuilds the view and item list.
			RetainInstance = true;
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			View rootView = inflater.Inflate(Resource.Layout.ServeLayout, null);

      Activity.ActionBar.Title = "主要選單";
			mitems=new List<MenuItem>();
      mitems.Add(new MenuItem { Name = "我的選單", ImageID =Resource.Drawable.ic_action_star });
      mitems.Add(new MenuItem { Name = "基本資料", ImageID = Resource.Drawable.ic_action_move });
      mitems.Add(new MenuItem { Name = "單據資料", ImageID = Resource.Drawable.ic_action_file });
			mitems.Add (new MenuItem {Name = "電子表單", ImageID = Resource.Drawable.ic_action_paste});
			mitems.Add (new MenuItem {Name = "簽核表單", ImageID = Resource.Drawable.ic_action_edit});
			mitems.Add (new MenuItem {Name = "報表分析", ImageID = Resource.Drawable.ic_action_graph});
			ImageView imgLogo = rootView.FindViewById<ImageView> (Resource.Id.imgLogo);
			imgLogo.SetImageResource (Resource.Drawable.logo);
			_gridView=rootView.FindViewById<GridView>(Resource.Id.gvMenu);
			_gridView.Adapter = new MainGridViewAdapter(rootView.Context,mitems);
			_gridView.ItemClick += delegate(object sender, AdapterView.ItemClickEventArgs e)
			{
			  var transaction = FragmentManager.BeginTransaction();
			  Fragment fragment = null;
			  // Positions 1 to 3 all open FuncFragment and differ only by the type code set first.
			  // For example, tapping position 2 stores 2 and then shows FuncFragment.
			  switch (e.Position)
			  {
			    case 0:
			      HomeActivity.EAppFunctionType = 0;
			      fragment = new FavouriteFragment();
			      break;
			    case 1:
			      HomeActivity.EAppFunctionType = 1;
			      fragment = new FuncFragment();
			      break;
			    case 2:
			      HomeActivity.EAppFunctionType = 2;
			      fragment = new FuncFragment();
			      break;
			    case 3:
			      HomeActivity.EAppFunctionType = 4;
			      fragment = new FuncFragment();
			      break;
			    case 4:
			      // This case sets no type code, so EAppFunctionType keeps whatever value it held
			      // before.
			      fragment = new FlowFragment();
			      break;
			    case 5:
			      HomeActivity.EAppFunctionType = 8;
			      fragment = new ReportFragment();
			      break;
			    default:
			      break;
			  }
			  // Replace swaps out the fragment currently in home_content_frame. The transaction is
			  // not added to the back stack.
			  transaction.Replace(Resource.Id.home_content_frame, fragment);
			  transaction.Commit();
			};
			
			return rootView;
		}
	}
}
