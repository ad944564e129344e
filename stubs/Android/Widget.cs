// Stands in for Mono.Android's Android.Widget: text, fields, buttons, images, lists, adapters, filters, toasts and popups.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
	/// <summary>
	/// Widgets render themselves as text lines for Device. Fields and buttons add lines that accept
	/// typing or a tap. Adapter views build one row per item and keep those rows until the adapter
	/// is replaced or reports a change. Toasts and popups hand their text or menu to Device.
	/// </summary>
	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context)
		{
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}
	}

	public class TextView : View
	{
		string text = string.Empty;

		public TextView(Context context) : base(context)
		{
		}

		public string Hint { get; set; }

		public virtual string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; }
		}

		protected internal override void Render(List<Line> lines)
		{
			if (Text.Length > 0)
				lines.Add(new Line(Text));
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}

		public event EventHandler<TextChangedEventArgs> TextChanged;

		public override string Text
		{
			get { return base.Text; }
			set
			{
				bool changed = base.Text != (value ?? string.Empty);
				base.Text = value;
				if (changed && TextChanged != null)
					TextChanged(this, new TextChangedEventArgs(base.Text));
			}
		}

		protected internal override void Render(List<Line> lines)
		{
			lines.Add(new Line("[" + Hint + ": " + Text + "]") { Label = Hint, Names = new[] { Hint }, Type = value => Text = value });
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}

		protected internal override void Render(List<Line> lines)
		{
			lines.Add(new Line("<" + Text + ">") { Label = Text, Tap = PerformClick });
		}
	}

	public class ImageView : View
	{
		string drawable;

		public ImageView(Context context) : base(context)
		{
		}

		public ScaleType Scale { get; private set; }

		public void SetImageResource(int resId)
		{
			drawable = Device.ResourceName("drawable", resId, ".png");
		}

		public void SetScaleType(ScaleType scaleType)
		{
			Scale = scaleType;
		}

		protected internal override void Render(List<Line> lines)
		{
			if (drawable != null)
				lines.Add(new Line("[image " + drawable + "]") { Label = null });
		}

		public sealed class ScaleType
		{
			public static readonly ScaleType CenterCrop = new ScaleType();
		}
	}

	public abstract class BaseAdapter : Java.Lang.Object
	{
		internal event Action Changed;

		public abstract int Count { get; }
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);

		internal abstract object ItemAt(int position);

		public virtual bool IsEnabled(int position)
		{
			return true;
		}

		public void NotifyDataSetChanged()
		{
			if (Changed != null)
				Changed();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		internal override object ItemAt(int position)
		{
			return this[position];
		}
	}

	public class ArrayAdapter<T> : BaseAdapter
	{
		readonly Context context;
		readonly IList<T> objects;

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
		{
			this.context = context;
			this.objects = objects;
		}

		public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : this(context, textViewResourceId, (IList<T>)objects)
		{
		}

		public override int Count
		{
			get { return objects.Count; }
		}

		public virtual T GetItem(int position)
		{
			return objects[position];
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		internal override object ItemAt(int position)
		{
			return GetItem(position);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// The layout id given to the constructor is ignored and each row is a plain TextView,
			// where Android inflates the given layout.
			var view = convertView as TextView ?? new TextView(context) { Id = Android.Resource.Id.Text1 };
			view.Text = Convert.ToString(GetItem(position));
			return view;
		}
	}

	public interface IFilterable
	{
		Filter Filter { get; }
	}

	public abstract class Filter : Java.Lang.Object
	{
		public void InvokeFilter(string constraint)
		{
			var text = new Java.Lang.String(constraint);
			// PerformFiltering runs on the calling thread here, while Android runs it on a worker
			// thread and only publishes on the UI thread.
			var results = PerformFiltering(text);
			Device.Post(() => PublishResults(text, results));
		}

		protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
		protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

		public class FilterResults : Java.Lang.Object
		{
			public int Count { get; set; }
			public Java.Lang.Object Values { get; set; }
		}
	}

	public class AdapterView : ViewGroup
	{
		BaseAdapter adapter;
		List<View> rows;

		public AdapterView(Context context) : base(context)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public BaseAdapter Adapter
		{
			get { return adapter; }
			set
			{
				adapter = value;
				rows = null;
				if (value != null)
					value.Changed += () => rows = null;
			}
		}

		public Java.Lang.Object GetItemAtPosition(int position)
		{
			return Java.Lang.Object.From(adapter.ItemAt(position));
		}

		internal protected virtual string Mark(int position)
		{
			return "- ";
		}

		internal void PerformItemClick(int position)
		{
			if (ItemClick != null)
				ItemClick(this, new ItemClickEventArgs(rows[position], position, adapter.GetItemId(position)));
		}

		protected internal override void Render(List<Line> lines)
		{
			if (adapter == null)
				return;
			if (rows == null)
				rows = Enumerable.Range(0, adapter.Count).Select(i => adapter.GetView(i, null, this)).ToList();
			for (int i = 0; i < rows.Count; i++)
			{
				var parts = new List<Line>();
				rows[i].Render(parts);
				if (parts.Count == 0)
					continue;
				int position = i;
				lines.Add(new Line(Mark(i) + string.Join(" ", parts.Select(p => p.Text)))
				{
					Label = string.Join(" ", parts.Where(p => p.Label != null).Select(p => p.Label)),
					Names = parts.SelectMany(p => p.Names).ToArray(),
					Type = parts.Select(p => p.Type).FirstOrDefault(t => t != null),
					Tap = adapter.IsEnabled(i) ? () => PerformItemClick(position) : (Action)null,
				});
			}
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(View view, int position, long id)
			{
				View = view;
				Position = position;
				Id = id;
			}

			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context) : base(context)
		{
			CheckedItemPosition = -1;
		}

		public int CheckedItemPosition { get; private set; }

		public void SetItemChecked(int position, bool value)
		{
			// Unchecking any position clears the check here, while Android in single-choice mode
			// clears it only when that position is the one checked.
			CheckedItemPosition = value ? position : -1;
		}

		internal protected override string Mark(int position)
		{
			return position == CheckedItemPosition ? "* " : "- ";
		}
	}

	public class GridView : AdapterView
	{
		public GridView(Context context) : base(context)
		{
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	public class Toast : Java.Lang.Object
	{
		string text;

		public static Toast MakeText(Context context, string text, ToastLength duration)
		{
			return new Toast { text = text };
		}

		public void Show()
		{
			Device.Toast = text;
		}
	}

	public class PopupMenu : Java.Lang.Object
	{
		readonly Menu menu = new Menu();

		public PopupMenu(Context context, View anchor)
		{
		}

		public IMenu Menu
		{
			get { return menu; }
		}

		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

		public void Show()
		{
			Device.ShowModal(lines => menu.Render(lines, "(popup)", item => {
				if (MenuItemClick != null)
					MenuItemClick(this, new MenuItemClickEventArgs(item));
			}), null);
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs(IMenuItem item)
			{
				Item = item;
			}

			public IMenuItem Item { get; private set; }
		}
	}
}
