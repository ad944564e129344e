/*
 * Supplies grid cells for a list of MenuItem values, each cell showing the item's name and image.
 * The adapter keeps a reference to the caller's list, not a copy. The indexer, Count and GetView
 * all read from that same list.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Views;
using Android.Widget;

namespace VELSAVEL
{
	public class MainGridViewAdapter : BaseAdapter<MenuItem>
	{
		readonly Context _context;
    List<MenuItem> items;

		public MainGridViewAdapter (Context context, List<MenuItem> menuItems)
		{
			_context = context;
			items = menuItems;
		}
		
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			MenuItem item = items[position];
			// A recycled cell is reused when the grid offers one. Otherwise the cell is inflated
			// with the parent for layout parameters but not attached, because the GridView
			// attaches it itself.
			View view = convertView ??
					LayoutInflater.From (_context).Inflate (Resource.Layout.LaunchCell, parent, false);
			TextView itmTextView = view.FindViewById<TextView> (Resource.Id.LaunchCellText);
			ImageView itmImageView = view.FindViewById<ImageView> (Resource.Id.LaunchCellImage);
			// Scale type and padding are set on every call, so recycled and new cells look the
			// same.
			itmImageView.SetScaleType (ImageView.ScaleType.CenterCrop);
			itmImageView.SetPadding (8,8,8,8);
			

			itmTextView.Text = item.Name;
			itmImageView.SetImageResource (item.ImageID);
			return view;
		}

    public override MenuItem this[int position]
    {
      get{ return items[position]; }
    }

		public override long GetItemId (int position)
		{
			// The position doubles as the ID, so IDs follow list order.
			return position;
		}

    public override int Count
    {
      get { return items.Count; }
    }
	}
}
