/*
 * Builds a static about screen. The fragment inflates its layout, sets a fixed image, and fills
 * the dialog list view with sections built in code, each holding read-only string elements.
 * Nothing is loaded from outside: every value shown is a literal in InitializeRoot.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Dialog;

namespace VELSAVEL
{
	public class AboutFragment : Fragment {
		
		public AboutFragment()
		{
			// Retaining the instance keeps this fragment object across configuration changes such
			// as rotation, while its view is still rebuilt in OnCreateView.
			RetainInstance = true;
		}
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			base.OnCreateView(inflater, container, savedInstanceState);

			// Inflating with a null parent means layout parameters from the container are not
			// applied to the root view.
			View view = inflater.Inflate(Resource.Layout.AboutFrag, null);

			ImageView img = view.FindViewById<ImageView>(Resource.Id.img);
			img.SetImageResource(Resource.Drawable.Treasure);

			// The list is found by the platform list id, so the layout must give its
			// DialogListView that id.
			DialogListView dialog = view.FindViewById<DialogListView>(Android.Resource.Id.List);
			dialog.Root = InitializeRoot();

			return view;
		}

		/// <summary>
		/// Each section is created, filled and added before the variable is reused for the next
		/// one. Elements given Resource.Layout.AboutText are drawn with that layout; the phone
		/// entries use the default one.
		/// </summary>
		private RootElement InitializeRoot() {
			var root = new RootElement ("Elements");
			var rootSect = new Section("正航行動家");
			rootSect.Add(new StringElement("Version: 2.1"));
			root.Add (rootSect);
			rootSect = new Section("正航資訊股份有限公司");
			rootSect.Add(new StringElement(string.Empty, "提供兩岸三地企業最佳之進銷存、薪資、維修、ERP、BI商業智慧、MPS、MRP等技術與解決方案，並為企業電腦化之領導供應商。", Resource.Layout.AboutText));
			root.Add (rootSect);
			rootSect = new Section("台北總公司");
			rootSect.Add(new StringElement("地址", "範例市範例區範例路1號1樓", Resource.Layout.AboutText));
			rootSect.Add(new StringElement("電話", "00-0000-0001"));
			root.Add (rootSect);
			rootSect = new Section("台中分公司");
			rootSect.Add(new StringElement("地址", "範例市範例區範例路2號2樓", Resource.Layout.AboutText));
			rootSect.Add(new StringElement("電話", "00-0000-0002"));
			root.Add (rootSect);
			rootSect = new Section("高雄分公司");
			rootSect.Add(new StringElement("地址", "範例市範例區範例路3號3樓", Resource.Layout.AboutText));
			rootSect.Add(new StringElement("電話", "00-0000-0003"));
			root.Add (rootSect);
			
			return root;
		}
	}
}
