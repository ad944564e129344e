/*
 * Shows the launcher login screen. On creation it registers the device for push notifications,
 * loads the saved connection parameters into the shared static loginPara through ParaManager, and
 * builds a dialog form with account and password entries and a login button. Pressing the button
 * runs CheckLogin, which sends server, account, password, company and push registration id to
 * WebService and opens HomeActivity on success. The options menu opens SetupActivity, which edits
 * the same loginPara object.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.Net;
using Android.Dialog;
using Android.Database;

using System.Json;
using System.Collections.Generic;

using PushSharp.Client;
using Android.Support.V4.App;


namespace VELSAVEL
{
    [Activity(Label = "正航行動家", MainLauncher = true, WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@android:style/Theme.Holo.Light")]
    public class LoginActivity : Activity
    {
        /// <summary>
        /// SetupActivity reads and overwrites this object, and it stays null until OnCreate here
        /// has called ParaManager.GetPara.
        /// </summary>
        public static Para loginPara;

        /// <summary>
        /// InitializeRoot creates these entries and CheckLogin reads their current Value.
        /// </summary>
        EntryElement EID, EPassword;
        static string RegistrationId;

        // **************************************************************************
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RegistrationId = string.Empty;

            // 推播訊息 **************************
            try
            {
                // Check to ensure everything's set up right
                PushClient.CheckDevice(this);
                PushClient.CheckManifest(this);

                // Register for push notifications
                PushClient.Register(this, PushHandlerBroadcastReceiver.SENDER_IDS);
            }
            catch (Exception e)
            {
                // A failed device check, manifest check or registration only shows a short
                // message, and the rest of OnCreate still builds the login form.
                Toast.MakeText(this, e.Message, ToastLength.Short).Show();
            }

            // 讀參數 ****************************
            loginPara = ParaManager.GetPara();
            SetContentView(Resource.Layout.title);

            // 設定主畫面 ************************
            ImageView imgview = FindViewById<ImageView>(Resource.Id.title);
            imgview.SetImageResource(Resource.Drawable.Title);

            // 設定連線資料 **********************
            var dialog = FindViewById<DialogListView>(Android.Resource.Id.List);
            // The form goes into the list with the framework id android:id/list, so the title
            // layout must contain such a list.
            dialog.Root = InitializeRoot();
 
       }

        protected void CheckLogin()
        {
            string xSGuid = string.Empty;
            // The registration id is taken from PushHandlerService when the button is pressed, not
            // from the Register call in OnCreate.
            RegistrationId = PushHandlerService.RegistrationID;
            xSGuid = WebService.CheckLoginData(loginPara.Server, EID.Value, EPassword.Value, loginPara.Company, RegistrationId);
            string xMessage = WebService.GetMessage();

            // An empty message means the login succeeded and xSGuid is passed on as the session
            // id; any other text is shown as a toast and the user stays here.
            if (xMessage == string.Empty)
            {
                Intent i = new Intent(this, typeof(HomeActivity));
                i.PutExtra("Server", loginPara.Server);
                i.PutExtra("SessionGuid", xSGuid);
                i.PutExtra("AppFunctionType", 1);    // 1: Main Menu 2: ScanQR Code
                StartActivity(i);
                // Finishing removes the login screen, so Back from HomeActivity does not return to
                // it.
                Finish();
            }
            else
            {
                Toast.MakeText(this, xMessage, ToastLength.Short).Show();
            }
        }
        #region DailogView
        private RootElement InitializeRoot()
        {
            // create a new root object with 1 section and a title
            var root = new RootElement("Elements")
            {
                new Section("連線身分")
                {                    
                }
            };

            EID = new EntryElement("帳號：", loginPara.ID) { Hint = "輸入連線帳號" };
            root[0].Add(EID);

            string xPassword = "";
            // The stored password is filled in only when PassKeep is set; otherwise the field
            // starts empty.
            if (loginPara.PassKeep == true)
            {
                xPassword = loginPara.Password;
            }
            else
            {
                xPassword = string.Empty;
            }
            EPassword = new EntryElement("密碼：", xPassword) { Hint = "輸入連線密碼", Password = true };
            root[0].Add(EPassword);

            var section2 = new Section(string.Empty);
            section2.Add(new ButtonElement("登入", delegate {
                CheckLogin();
            }));
            root.Add(section2);
            
            return root;
        }
        #endregion

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.SetupMenu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // itemMenu1 opens the parameter screen, and any other item goes to the base
                // handler.
                case Resource.Id.itemMenu1:
                    this.StartActivity(typeof(SetupActivity));
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }

        }
    }
}
