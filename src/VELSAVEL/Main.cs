/*
 * Hosts the home screen: a navigation drawer whose nine entries swap fragments into the content
 * frame, with a drawer toggle wired to the action bar. OnCreate copies the server, session and
 * function-type extras into static fields, fills the drawer list and selects entry 0 on first
 * creation. ListItemClicked maps a drawer position to a fragment, sets the static EAppFunctionType
 * for the entries that need one, and updates the checked item and title; the last entry instead
 * returns to LoginActivity. MyActionBarDrawerToggle turns the toggle's drawer callbacks into
 * events, which switch the title between the drawer title and the selected entry's name.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace VELSAVEL
{
    [Activity(Label = "正航行動家", Theme = "@android:style/Theme.Holo.Light")]
    public class HomeActivity : FragmentActivity
    {
        private MyActionBarDrawerToggle m_DrawerToggle;
        private string m_DrawerTitle;
        private string m_Title;
        private DrawerLayout m_Drawer;
        private ListView m_DrawerList;

        /// <summary>
        /// Drawer entries in display order; a drawer position indexes both this list and the switch
        /// in ListItemClicked, so adding or reordering items means updating both.
        /// </summary>
        private List<MenuItem> menuitems;

        /// <summary>
        /// Static, so the values set here stay readable from other classes after OnCreate without
        /// passing the intent along; EAppFunctionType starts from the intent (default 1) and is
        /// overwritten by ListItemClicked.
        /// </summary>
        public static string EServer;
        public static string ESessionGuid;
        public static int EAppFunctionType;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.Home);
            EServer = Intent.GetStringExtra("Server");
            ESessionGuid = Intent.GetStringExtra("SessionGuid");
            EAppFunctionType = Intent.GetIntExtra("AppFunctionType", 1);

            
            // Both start as the activity label; m_DrawerTitle stays fixed and is shown while the
            // drawer is open, while m_Title later follows the selected entry's name.
            m_Title = m_DrawerTitle = Title;
            m_Drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            m_DrawerList = FindViewById<ListView>(Resource.Id.left_drawer);

            menuitems = new List<MenuItem>();
            menuitems.Add(new MenuItem() { Name = "主要選單", ImageID = Resource.Drawable.home });
            menuitems.Add(new MenuItem() { Name = "我的選單", ImageID = Resource.Drawable.favourite });            
            menuitems.Add(new MenuItem() { Name = "基本資料", ImageID = Resource.Drawable.fun });
            menuitems.Add(new MenuItem() { Name = "單據資料", ImageID = Resource.Drawable.order });
            menuitems.Add(new MenuItem() { Name = "電子表單", ImageID = Resource.Drawable.style });
            menuitems.Add(new MenuItem() { Name = "簽核表單", ImageID = Resource.Drawable.store });
            menuitems.Add(new MenuItem() { Name = "報表分析", ImageID = Resource.Drawable.chart });
            menuitems.Add(new MenuItem() { Name = "關於正航", ImageID = Resource.Drawable.info });
            menuitems.Add(new MenuItem() { Name = "重新登入", ImageID = Resource.Drawable.close });
            m_DrawerList.Adapter = new MenuItemAdapter(this, menuitems);
            m_DrawerList.ItemClick += (sender, args) => ListItemClicked(args.Position);

            // Set window shadow
            m_Drawer.SetDrawerShadow(Resource.Drawable.drawer_shadow, (int)GravityFlags.Start);
            // Set list background color
            m_DrawerList.SetBackgroundColor(Color.White);
            // Set up drawer toggle
            m_DrawerToggle = new MyActionBarDrawerToggle(this, m_Drawer, Resource.Drawable.ic_drawer, Resource.String.drawer_open, Resource.String.drawer_close);

            // Restoring m_Title on close and showing m_DrawerTitle on open keeps the action bar
            // title in step with the drawer; InvalidateOptionsMenu has the menu rebuilt for the
            // new state.
            m_DrawerToggle.DrawerClosed += (o, args) =>
            {
                this.ActionBar.Title = m_Title;
                this.InvalidateOptionsMenu();
            };

            m_DrawerToggle.DrawerOpened += (o, args) =>
            {
                this.ActionBar.Title = m_DrawerTitle;
                this.InvalidateOptionsMenu();
            };

            // Hookup toggle to drawer layout
            m_Drawer.SetDrawerListener(m_DrawerToggle);

            // Set start item
            if (savedInstanceState == null)
                ListItemClicked(0);

            this.ActionBar.SetDisplayHomeAsUpEnabled(true);
            this.ActionBar.SetHomeButtonEnabled(true);
        }

        /// <summary>
        /// SyncState runs after the saved state has been restored, so the toggle indicator matches
        /// whether the drawer is actually open.
        /// </summary>
        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Sync toggle state
            m_DrawerToggle.SyncState();
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Pass device configuration updates to drawer toggle
            m_DrawerToggle.OnConfigurationChanged(newConfig);
        }

        /// <summary>
        /// The toggle handles taps on the home icon, enabled at the end of OnCreate, by opening or
        /// closing the drawer and returns true; other items fall through to the base handling.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (m_DrawerToggle.OnOptionsItemSelected(item))
                return true;

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Listitem clicked
        /// </summary>
        /// <param name="position"></param>
        public void ListItemClicked(int position)
        {


            Android.Support.V4.App.Fragment fragment = null;

            
            // Entry 8 (re-login) opens the login screen and finishes this activity instead of
            // swapping a fragment, so none of the selection and title updates below run.
            if (position == 8)
            {
                StartActivity(typeof(LoginActivity));
                this.Finish();
                return;
            }



            // Positions 2, 3 and 4 share FuncFragment and differ only in the EAppFunctionType set
            // just before it, e.g. position 4 sets 4 and position 6 sets 8; positions 0, 5 and 7
            // leave the previous value in place.
            switch (position)
            {
                case 0:
                    fragment = new GridFragment();
                    break;
                case 1:
                    EAppFunctionType = 0;
                    fragment = new FavouriteFragment();
                    break;
                case 2:
                    EAppFunctionType = 1;
                    fragment = new FuncFragment();
                    break;
                case 3:
                    EAppFunctionType = 2;
                    fragment = new FuncFragment();
                    break;
                case 4:
                    EAppFunctionType = 4;
                    fragment = new FuncFragment();
                    break;
                case 5:
                    fragment = new FlowFragment();
                    break;
                case 6:
                    EAppFunctionType = 8;
                    fragment = new ReportFragment();
                    break;
                case 7:
                    fragment = new AboutFragment();
                    break;
            }

            SupportFragmentManager.BeginTransaction()
               .Replace(Resource.Id.home_content_frame, fragment)
               .Commit();

            m_DrawerList.SetItemChecked(position, true);
            // Storing the entry name in m_Title lets DrawerClosed put it back after the drawer is
            // opened and closed again.
            ActionBar.Title = m_Title = menuitems[position].Name;
            m_Drawer.CloseDrawer(m_DrawerList);
        }

    }

    /// <summary>
    /// Carries drawer callback data; each raising method fills only the fields it has, leaving the
    /// others at their defaults.
    /// </summary>
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }
    }

    /// <summary>
    /// Each override raises its event first and then calls the base implementation, so the toggle's
    /// own indicator handling still runs; the null checks skip events with no subscribers.
    /// </summary>
    public class MyActionBarDrawerToggle : ActionBarDrawerToggle
    {
        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout,
            int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerSlide;
        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

        public override void OnDrawerClosed(View drawerView)
        {
            if (DrawerClosed != null)
                DrawerClosed(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView });

            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            if (DrawerOpened != null)
                DrawerOpened(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView });

            base.OnDrawerOpened(drawerView);
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            if (DrawerSlide != null)
                DrawerSlide(this, new ActionBarDrawerEventArgs() { DrawerView = drawerView, SlideOffset = slideOffset });
            
            base.OnDrawerSlide(drawerView, slideOffset);
        }

        public override void OnDrawerStateChanged(int newState)
        {
            if (DrawerStateChanged != null)
                DrawerStateChanged(this, new ActionBarDrawerEventArgs() { NewState = newState });
            
            base.OnDrawerStateChanged(newState);
        }
    }
}
