/*
 * Shows the parameter screen opened from the login options menu: a dialog form filled from
 * LoginActivity.loginPara with server, company, account and password entries, a password-keep
 * switch and a save button. Saving copies the edited values back into that shared object, writes
 * it to the XML file through ParaManager, and starts a new LoginActivity, whose OnCreate reads the
 * file again.
 */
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

namespace VELSAVEL
{
    [Activity(Label = "參數設定", WindowSoftInputMode = SoftInput.AdjustPan, Theme = "@android:style/Theme.Holo.Light")]
    public class SetupActivity : Activity
    {
        /// <summary>
        /// These are kept as fields so SaveData can read what the user typed after InitializeRoot
        /// has built the form.
        /// </summary>
        EntryElement EServer, ECompany, EID, EPassword;
        BooleanElement EPassKeep;

        // **************************************************************************
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // 設定連線資料 **********************
            SetContentView(Resource.Layout.dialogView);
            var dialog = FindViewById<DialogListView>(Android.Resource.Id.List);
            dialog.Root = InitializeRoot();
        }

        protected void SaveData()
        {
            // LoginActivity.loginPara must already be loaded. It is changed in place, so the same
            // object serves as the data that WritePara serializes.
            LoginActivity.loginPara.Server = EServer.Value;
            LoginActivity.loginPara.Company = ECompany.Value;
            LoginActivity.loginPara.ID = EID.Value;
            LoginActivity.loginPara.Password = EPassword.Value;
            LoginActivity.loginPara.PassKeep = EPassKeep.Value;
            ParaManager.WritePara(LoginActivity.loginPara);
            // The new LoginActivity rereads the file in OnCreate, so its form shows the values
            // just saved.
            StartActivity(typeof(LoginActivity));

        }
        #region DailogView
        private RootElement InitializeRoot()
        {
            // create a new root object with 1 section and a title
            var root = new RootElement("Elements")
            {
                new Section("連線資料")
                {                    
                }
            };

            EServer = new EntryElement("主機：", LoginActivity.loginPara.Server) { Hint = "輸入連線主機網址" };
            root[0].Add(EServer);

            ECompany = new EntryElement("公司：", LoginActivity.loginPara.Company) { Hint = "輸入公司代號" };
            root[0].Add(ECompany);

            EID = new EntryElement("帳號：", LoginActivity.loginPara.ID) { Hint = "輸入連線帳號" };
            root[0].Add(EID);

            // Unlike the login form, this entry always shows the stored password, whatever
            // PassKeep holds.
            EPassword = new EntryElement("密碼：", LoginActivity.loginPara.Password) { Hint = "輸入連線密碼", Password = true };
            root[0].Add(EPassword);

            var section1 = new Section(string.Empty);
            EPassKeep = new BooleanElement("密碼自動帶入：", LoginActivity.loginPara.PassKeep);
            section1.Add(EPassKeep);
            root.Add(section1);

            var section2 = new Section(string.Empty);
            section2.Add(new ButtonElement("存檔", delegate {
                SaveData();
            }));
            root.Add(section2);

            return root;
        }
        #endregion
    }
}
