// Stands in for Mono.Android's Android.Views: views, inflaters and menus.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
	[Flags]
	public enum SoftInput
	{
		StateHidden = 2,
		AdjustPan = 32,
	}

	[Flags]
	public enum GravityFlags
	{
		Start = 8388611,
	}

	public class View : Java.Lang.Object
	{
		public View(Context context)
		{
			Context = context;
		}

		public Context Context { get; private set; }
		public int Id { get; set; }
		public Color BackgroundColor { get; private set; }
		public int[] Padding { get; private set; }

		public event EventHandler Click;

		public T FindViewById<T>(int id) where T : View
		{
			return Find(id) as T;
		}

		internal virtual View Find(int id)
		{
			return Id == id ? this : null;
		}

		public void SetBackgroundColor(Color color)
		{
			BackgroundColor = color;
		}

		public void SetPadding(int left, int top, int right, int bottom)
		{
			Padding = new[] { left, top, right, bottom };
		}

		internal void PerformClick()
		{
			if (Click != null)
				Click(this, EventArgs.Empty);
		}

		// What the view shows on the device's screen, top to bottom.
		protected internal virtual void Render(List<Line> lines)
		{
		}
	}

	public class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		public ViewGroup(Context context) : base(context)
		{
		}

		/// <summary>
		/// There is no check that the child already has a parent. Android throws
		/// IllegalStateException in that case.
		/// </summary>
		public void AddView(View child)
		{
			Children.Add(child);
		}

		public void RemoveAllViews()
		{
			Children.Clear();
		}

		internal override View Find(int id)
		{
			return base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
		}

		protected internal override void Render(List<Line> lines)
		{
			foreach (var child in Children)
				child.Render(lines);
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		internal LayoutInflater(Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From(Context context)
		{
			return new LayoutInflater(context);
		}

		public View Inflate(int resource, ViewGroup root)
		{
			return Inflate(resource, root, root != null);
		}

		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Device.Inflate(context, resource);
			// When a root is given but not attached, this stub ignores it. Android uses it to
			// build the view's layout parameters.
			if (root == null || !attachToRoot)
				return view;
			root.AddView(view);
			return root;
		}
	}

	public class MenuInflater : Java.Lang.Object
	{
		/// <summary>
		/// Reads the menu's XML file and casts the menu to this stub's Menu, so any other IMenu
		/// throws InvalidCastException. Android's inflater takes any Menu.
		/// </summary>
		public void Inflate(int menuRes, IMenu menu)
		{
			var xml = XElement.Load(Device.ResourcePath("menu", menuRes, ".xml"));
			foreach (var item in xml.Descendants("item"))
				((Menu)menu).Add(Device.IdOf((string)item.Attribute(Device.Ns + "id")), Device.Text((string)item.Attribute(Device.Ns + "title")));
		}
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
	}

	public interface IMenu
	{
		IMenuItem Add(string title);
	}

	class MenuItem : Java.Lang.Object, IMenuItem
	{
		public int ItemId { get; set; }
		public Java.Lang.ICharSequence TitleFormatted { get; set; }
	}

	class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<IMenuItem> Items = new List<IMenuItem>();

		public IMenuItem Add(string title)
		{
			return Add(0, title);
		}

		internal IMenuItem Add(int id, string title)
		{
			var item = new MenuItem { ItemId = id, TitleFormatted = new Java.Lang.String(title) };
			Items.Add(item);
			return item;
		}

		internal void Render(List<Line> lines, string mark, Action<IMenuItem> choose)
		{
			foreach (var item in Items)
			{
				string title = item.TitleFormatted.ToString();
				lines.Add(new Line(mark + " " + title) { Label = title, Tap = () => { Device.CloseModal(); choose(item); } });
			}
		}
	}
}

namespace Android
{
	// One line of the device's screen: what it shows, the text a tap finds it by, and what a tap or typing does.
	public class Line
	{
		public Line(string text)
		{
			Text = text;
			Label = text;
		}

		public string Text;
		public string Label;
		public Action Tap;
		public Action<string> Type;
		public string[] Names = new string[0];
	}
}
