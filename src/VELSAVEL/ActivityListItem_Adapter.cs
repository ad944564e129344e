using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;

namespace VELSAVEL
{
	public class ActivityListItem_Adapter : ArrayAdapter<Tuple<string, int>>
	{
		// Define a local field to hold the current activity context
		private Activity context = null;

		public ActivityListItem_Adapter (Activity context, IList<Tuple<string, int>> objects) : base(context, Android.Resource.Id.Text1, objects)
		{
			// Save the reference to the activity in the field
			this.context = context;
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			// Inflates a new row on every call without reusing convertView, and with no parent.
			View v = context.LayoutInflater.Inflate(Resource.Layout.ActivityList_Row, null);
			Tuple<string, int> item = GetItem(position); // use inherited methods to get the item at the selected position
			// Item1 of each tuple is the row title; Item2 must be a drawable resource id.
			v.FindViewById<TextView>(Resource.Id.ActivityTitle).Text = item.Item1;
			v.FindViewById<ImageView>(Resource.Id.ActivityIcon).SetImageResource(item.Item2);
			return v;
		}
	}
}
