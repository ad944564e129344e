// Stands in for Xamarin's Android Support Library v4: fragments, the drawer layout and its action bar toggle.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
	public class FragmentActivity : Activity
	{
		public FragmentManager SupportFragmentManager
		{
			// Each get builds a new manager, where Android gives the activity's one manager.
			// Nothing is kept in the manager here, so the copies act alike.
			get { return new FragmentManager(this); }
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly FragmentActivity activity;

		internal FragmentManager(FragmentActivity activity)
		{
			this.activity = activity;
		}

		public FragmentTransaction BeginTransaction()
		{
			return new FragmentTransaction(activity);
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentActivity activity;
		readonly List<KeyValuePair<int, Fragment>> replaces = new List<KeyValuePair<int, Fragment>>();

		internal FragmentTransaction(FragmentActivity activity)
		{
			this.activity = activity;
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment)
		{
			replaces.Add(new KeyValuePair<int, Fragment>(containerViewId, fragment));
			return this;
		}

		/// <summary>
		/// Runs every replacement at once and returns 0. Android schedules the commit on the main
		/// thread and returns a back stack id, or a negative number when the transaction was not
		/// added to the back stack.
		/// </summary>
		public int Commit()
		{
			foreach (var replace in replaces)
			{
				var container = activity.FindViewById<ViewGroup>(replace.Key);
				if (container == null)
					throw new System.ArgumentException("No view found for id 0x" + replace.Key.ToString("x") + " for fragment " + replace.Value.GetType().Name);
				var fragment = replace.Value;
				activity.Fragments.RemoveAll(f => f.ContainerId == replace.Key);
				fragment.Activity = activity;
				fragment.ContainerId = replace.Key;
				fragment.OnCreate(null);
				var view = fragment.OnCreateView(activity.LayoutInflater, container, null);
				container.RemoveAllViews();
				if (view != null)
					container.AddView(view);
				activity.Fragments.Add(fragment);
				fragment.OnResume();
			}
			activity.InvalidateOptionsMenu();
			return 0;
		}
	}

	public class Fragment : Java.Lang.Object
	{
		internal int ContainerId;

		public bool RetainInstance { get; set; }
		public bool HasOptionsMenu { get; set; }
		public FragmentActivity Activity { get; internal set; }

		public FragmentManager FragmentManager
		{
			get { return Activity.SupportFragmentManager; }
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
		}

		public virtual bool OnOptionsItemSelected(IMenuItem item)
		{
			return false;
		}

		public void StartActivity(Intent intent)
		{
			Activity.StartActivity(intent);
		}
	}

	public class ListFragment : Fragment
	{
		ListView list;
		BaseAdapter adapter;

		public BaseAdapter ListAdapter
		{
			get { return adapter; }
			set
			{
				adapter = value;
				if (list != null)
					list.Adapter = value;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			list = new ListView(Activity) { Id = Android.Resource.Id.List, Adapter = adapter };
			list.ItemClick += (sender, e) => OnListItemClick(list, e.View, e.Position, e.Id);
			return list;
		}

		public virtual void OnListItemClick(ListView l, View v, int position, long id)
		{
		}
	}

	public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
	{
		readonly Android.Support.V4.Widget.DrawerLayout drawerLayout;

		public ActionBarDrawerToggle(Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			this.drawerLayout = drawerLayout;
			Indicator = Device.ResourceName("drawable", drawerImageRes, ".png");
			OpenDescription = Device.Text(Device.ResourceName("string", openDrawerContentDescRes, null));
			CloseDescription = Device.Text(Device.ResourceName("string", closeDrawerContentDescRes, null));
		}

		public string Indicator { get; private set; }
		public string OpenDescription { get; private set; }
		public string CloseDescription { get; private set; }
		public bool IndicatorOpen { get; private set; }

		public void SyncState()
		{
			IndicatorOpen = drawerLayout.IsDrawerOpen(drawerLayout.Drawer);
		}

		public void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			SyncState();
		}

		public bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item == null || item.ItemId != Android.Resource.Id.Home)
				return false;
			if (drawerLayout.IsDrawerOpen(drawerLayout.Drawer))
				drawerLayout.CloseDrawer(drawerLayout.Drawer);
			else
				drawerLayout.OpenDrawer(drawerLayout.Drawer);
			return true;
		}

		public virtual void OnDrawerClosed(View drawerView)
		{
			IndicatorOpen = false;
		}

		public virtual void OnDrawerOpened(View drawerView)
		{
			IndicatorOpen = true;
		}

		/// <summary>
		/// Empty here. The library's toggle moves its indicator with the slide offset.
		/// </summary>
		public virtual void OnDrawerSlide(View drawerView, float slideOffset)
		{
		}

		public virtual void OnDrawerStateChanged(int newState)
		{
		}
	}
}

namespace Android.Support.V4.Widget
{
	// The first child is the content; the last is the drawer, on the screen only while it is open.
	public class DrawerLayout : ViewGroup
	{
		IDrawerListener listener;
		View opened;

		public DrawerLayout(Context context) : base(context)
		{
		}

		public string Shadow { get; private set; }

		internal View Drawer
		{
			get { return Children.Last(); }
		}

		/// <summary>
		/// The gravity argument is ignored here. The library draws the shadow on the drawer at that
		/// edge.
		/// </summary>
		public void SetDrawerShadow(int resId, int gravity)
		{
			Shadow = Device.ResourceName("drawable", resId, ".png");
		}

		public void SetDrawerListener(IDrawerListener listener)
		{
			this.listener = listener;
		}

		public bool IsDrawerOpen(View drawerView)
		{
			return opened != null && opened == drawerView;
		}

		/// <summary>
		/// Opens at once and calls the listener straight away, with none of the slide or state
		/// calls that the library makes while the drawer animates.
		/// </summary>
		public void OpenDrawer(View drawerView)
		{
			if (opened != null)
				return;
			opened = drawerView;
			if (listener != null)
				listener.OnDrawerOpened(drawerView);
		}

		public void CloseDrawer(View drawerView)
		{
			if (opened == null)
				return;
			opened = null;
			if (listener != null)
				listener.OnDrawerClosed(drawerView);
		}

		protected internal override void Render(List<Line> lines)
		{
			(opened ?? Children.First()).Render(lines);
		}

		public interface IDrawerListener
		{
			void OnDrawerClosed(View drawerView);
			void OnDrawerOpened(View drawerView);
			void OnDrawerSlide(View drawerView, float slideOffset);
			void OnDrawerStateChanged(int newState);
		}
	}
}
