// Stands in for MonoDroid.Dialog (namespace Android.Dialog): lists of sections and elements built in code or from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using Android;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Dialog
{
	public abstract class Element : Java.Lang.Object
	{
		protected Element(string caption)
		{
			Caption = caption;
		}

		public string Caption { get; set; }

		internal virtual void Render(Context context, List<Line> lines)
		{
		}

		internal virtual void Selected()
		{
		}
	}

	public class Section : Element, IEnumerable<Element>
	{
		internal readonly List<Element> Elements = new List<Element>();

		public Section(string caption) : base(caption)
		{
		}

		public Section(string caption, string footer) : base(caption)
		{
			Footer = footer;
		}

		public string Footer { get; set; }

		public void Add(Element element)
		{
			Elements.Add(element);
		}

		internal override void Render(Context context, List<Line> lines)
		{
			if (!string.IsNullOrEmpty(Caption))
				lines.Add(new Line("-- " + Caption + " --") { Label = null });
		}

		public IEnumerator<Element> GetEnumerator()
		{
			return Elements.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class RootElement : Element, IEnumerable<Section>
	{
		internal readonly List<Section> Sections = new List<Section>();

		public RootElement(string caption) : base(caption)
		{
		}

		public Section this[int index]
		{
			get { return Sections[index]; }
		}

		public void Add(Section section)
		{
			Sections.Add(section);
		}

		public IEnumerator<Section> GetEnumerator()
		{
			return Sections.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class JsonElement : RootElement
	{
		public JsonElement(string caption) : base(caption)
		{
		}

		static string Get(JsonValue json, string key)
		{
			return json.ContainsKey(key) ? (string)json[key] : string.Empty;
		}

		public static JsonElement FromJson(JsonObject json)
		{
			var root = new JsonElement(Get(json, "title"));
			if (!json.ContainsKey("sections"))
				return root;
			foreach (JsonValue jsonSection in json["sections"])
			{
				var section = new Section(Get(jsonSection, "header"), Get(jsonSection, "footer"));
				if (jsonSection.ContainsKey("elements"))
					foreach (JsonValue element in jsonSection["elements"])
						if (Get(element, "type") == "string")
							section.Add(new StringElement(Get(element, "caption"), Get(element, "value")));
				root.Add(section);
			}
			return root;
		}
	}

	public class StringElement : Element
	{
		readonly int layoutId;

		public StringElement(string caption) : base(caption)
		{
		}

		public StringElement(string caption, string value) : base(caption)
		{
			Value = value;
		}

		public StringElement(string caption, string value, int layoutId) : this(caption, value)
		{
			this.layoutId = layoutId;
		}

		public string Value { get; set; }

		internal override void Render(Context context, List<Line> lines)
		{
			if (layoutId == 0)
			{
				lines.Add(new Line((Caption + " " + Value).Trim()));
				return;
			}
			var view = LayoutInflater.From(context).Inflate(layoutId, null);
			view.FindViewById<TextView>(Resource.Id.dialog_LabelField).Text = Caption;
			view.FindViewById<TextView>(Resource.Id.dialog_ValueField).Text = Value;
			var parts = new List<Line>();
			view.Render(parts);
			lines.Add(new Line(string.Join(" ", parts.Select(p => p.Text))));
		}
	}

	public class EntryElement : Element
	{
		public EntryElement(string caption, string value) : base(caption)
		{
			Value = value;
		}

		public string Value { get; set; }
		public string Hint { get; set; }
		public bool Password { get; set; }

		internal override void Render(Context context, List<Line> lines)
		{
			string value = string.IsNullOrEmpty(Value) ? (Hint == null ? string.Empty : "(" + Hint + ")") : Password ? new string('*', Value.Length) : Value;
			lines.Add(new Line(Caption + " " + value) { Label = Caption, Names = new[] { Caption, Hint }, Type = text => Value = text });
		}
	}

	public class BooleanElement : Element
	{
		public BooleanElement(string caption, bool value) : base(caption)
		{
			Value = value;
		}

		public bool Value { get; set; }

		internal override void Render(Context context, List<Line> lines)
		{
			lines.Add(new Line(Caption + " " + (Value ? "[ON]" : "[OFF]")) { Label = Caption });
		}

		internal override void Selected()
		{
			Value = !Value;
		}
	}

	public class ButtonElement : Element
	{
		readonly EventHandler click;

		public ButtonElement(string caption, EventHandler click) : base(caption)
		{
			this.click = click;
		}

		internal override void Render(Context context, List<Line> lines)
		{
			lines.Add(new Line("<" + Caption + ">") { Label = Caption });
		}

		internal override void Selected()
		{
			click(this, EventArgs.Empty);
		}
	}

	// One row for each section's header and footer and for each of its elements.
	public class DialogAdapter : BaseAdapter<Element>
	{
		readonly Context context;
		readonly List<Element> rows = new List<Element>();

		public DialogAdapter(Context context, RootElement root)
		{
			this.context = context;
			foreach (var section in root.Sections)
			{
				rows.Add(section);
				rows.AddRange(section.Elements);
				if (!string.IsNullOrEmpty(section.Footer))
					rows.Add(new StringElement(section.Footer));
			}
		}

		public override Element this[int position]
		{
			get { return rows[position]; }
		}

		public override int Count
		{
			get { return rows.Count; }
		}

		public Element ElementAtIndex(int index)
		{
			return rows[index];
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override bool IsEnabled(int position)
		{
			return !(rows[position] is Section);
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return new ElementView(context, rows[position]);
		}

		class ElementView : View
		{
			readonly Element element;

			public ElementView(Context context, Element element) : base(context)
			{
				this.element = element;
			}

			protected internal override void Render(List<Line> lines)
			{
				element.Render(Context, lines);
			}
		}
	}

	public class DialogListView : ListView
	{
		RootElement root;

		public DialogListView(Context context) : base(context)
		{
			ItemClick += (sender, e) => {
				if (DialogAdapter != null)
					DialogAdapter.ElementAtIndex(e.Position).Selected();
			};
		}

		protected internal override string Mark(int position)
		{
			return string.Empty;
		}

		public DialogAdapter DialogAdapter
		{
			get { return Adapter as DialogAdapter; }
		}

		public RootElement Root
		{
			get { return root; }
			set
			{
				root = value;
				Adapter = new DialogAdapter(Context, value);
			}
		}
	}

	// The ids that the app's Resource.UpdateIdValues hands to this library.
	public class Resource
	{
		public class Drawable
		{
			public static int dialog_disclosure;
			public static int expander_ic_minimized;
		}

		public class Id
		{
			public static int dialog_BoolField;
			public static int dialog_Button;
			public static int dialog_DisclosureField;
			public static int dialog_HtmlField;
			public static int dialog_ImageLeft;
			public static int dialog_ImageRight;
			public static int dialog_LabelField;
			public static int dialog_LabelPercentageField;
			public static int dialog_LabelSubtextField;
			public static int dialog_Panel;
			public static int dialog_RadioButtonList;
			public static int dialog_SliderField;
			public static int dialog_Spinner;
			public static int dialog_ValueField;
		}

		public class Layout
		{
			public static int dialog_achievements;
			public static int dialog_boolfieldleft;
			public static int dialog_boolfieldright;
			public static int dialog_boolfieldsubleft;
			public static int dialog_boolfieldsubright;
			public static int dialog_button;
			public static int dialog_datefield;
			public static int dialog_fieldsetlabel;
			public static int dialog_floatimage;
			public static int dialog_html;
			public static int dialog_labelfieldbelow;
			public static int dialog_labelfieldright;
			public static int dialog_multiline_labelfieldbelow;
			public static int dialog_multiline_twolabelfield;
			public static int dialog_onofffieldright;
			public static int dialog_panel;
			public static int dialog_root;
			public static int dialog_selectlist;
			public static int dialog_selectlistfield;
			public static int dialog_textarea;
			public static int dialog_textfieldbelow;
			public static int dialog_textfieldright;
		}
	}
}
