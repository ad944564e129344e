/*
 * Supplies name-and-icon rows to a list by binding each MenuItem into the MainMenu layout. The
 * adapter keeps the caller's list by reference rather than copying it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace VELSAVEL
{
	public class MenuItem {
		public MenuItem() { }
		
		public string Name { get; set; }
		public int ImageID { get; set; }
	}
	
	public class MenuItemAdapter : BaseAdapter<MenuItem>
	{
		List<MenuItem> items;
		Activity context;
		
		public MenuItemAdapter(Activity context, List<MenuItem> items) {
			this.context = context;
			this.items = items;
		}
		
		/// <summary>
		/// The row position serves as the id, so ids change if the list's order changes.
		/// </summary>
		public override long GetItemId(int position) {
				return position;
		}
		
		public override MenuItem this[int position] {
			get { return items[position]; }
		}
		
		public override int Count {
			get { return items.Count; }
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent) {
			MenuItem item = items[position];
			View view = convertView;
			// A recycled view is reused as is, and both the text and the image are rebound below,
			// so nothing from its previous row remains.
			if (view == null) // no view to re-use, create new
				view = context.LayoutInflater.Inflate(Resource.Layout.MainMenu, null);
			view.FindViewById<TextView>(Resource.Id.Text1).Text = item.Name;
			view.FindViewById<ImageView>(Resource.Id.Image1).SetImageResource(item.ImageID);
			return view;
		}
	}
}
