/*
 * Shows one workflow form's details and lets the user approve or reject it with a comment.
 * OnCreate reads the server, session and record keys from the launching intent, fetches the form
 * as JSON through WebService.GetFlowDetail and renders it in a DialogListView. Each button awaits
 * showInputDialog, which inflates a prompt with a comment box, stores that box in the edittext
 * field and returns a task completed by the dialog's buttons. Only after confirmation do Approve
 * or Reject send the comment to the server, toast the outcome and close the activity.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Dialog;
using System.Json;

namespace VELSAVEL
{
    [Activity(Label = "FlowDetail", Theme = "@android:style/Theme.Holo.Light")]
    public class FlowDetail : Activity
    {
        /// <summary>
        /// Request keys copied from the launching intent in OnCreate and passed unchanged to each
        /// WebService call in this class.
        /// </summary>
        string EFuncTag;
        string EServer;
        string ESessionGuid;
        int ESystemType;
        string EID;

        Button ApproveButton;
        Button RejectButton;

        /// <summary>
        /// Comment box of the most recently shown input dialog; showInputDialog replaces it on each
        /// call, and Approve and Reject read it only after their await, so they get the text typed
        /// into the dialog they just opened.
        /// </summary>
        EditText edittext;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            EFuncTag = Intent.GetStringExtra("FuncTag");
            EServer = Intent.GetStringExtra("Server");
            ESessionGuid = Intent.GetStringExtra("SessionGuid");
            ESystemType = Intent.GetIntExtra("SystemType", 1);
            EID = Intent.GetStringExtra("ID");

            JsonObject flow = WebService.GetFlowDetail(EServer, ESessionGuid, ESystemType, EFuncTag, EID);

            JsonElement je = JsonElement.FromJson(flow);
            SetContentView(Resource.Layout.FlowDetail);

            DialogListView dialogListView = FindViewById<DialogListView>(Android.Resource.Id.List);
            dialogListView.Root = je;
            Title = "簽核表單明細";

            ApproveButton = FindViewById<Button>(Resource.Id.ApproveButton);
            RejectButton = FindViewById<Button>(Resource.Id.RejectButton);

            ApproveButton.Click += async (sender, e) =>
            {
                await Approve();
            };

            RejectButton.Click += async (sender, e) =>
            {
                await Reject();
            };
        }

        public async Task Approve()
        {
            bool? result = await showInputDialog("簽核同意確認");
            // A false result (Cancel) leaves the activity open and sends nothing; the comment and
            // the server call happen only on OK.
            if (result == true)
            {
                if (WebService.WorkflowAgree(EServer, ESessionGuid, ESystemType, EFuncTag, EID, edittext.Text))
                    Toast.MakeText(this, "同意成功", ToastLength.Short).Show();
                else
                    Toast.MakeText(this, "同意失敗", ToastLength.Short).Show();

                // Finish runs whether the server reported success or failure, returning the user
                // to the previous screen.
                this.Finish();
            }
        }

        public async Task Reject()
        {
            bool? result = await showInputDialog("簽核駁回確認");
            if (result == true)
            {
                if (WebService.WorkflowUnAgree(EServer, ESessionGuid, ESystemType, EFuncTag, EID, edittext.Text))
                    Toast.MakeText(this, "駁回成功", ToastLength.Short).Show();
                else
                    Toast.MakeText(this, "駁回失敗", ToastLength.Short).Show();

                this.Finish();
            }
        }

        public Task<bool?> showInputDialog(string msg)
        {
            var alert = new AlertDialog.Builder(this);
            View dialogView = LayoutInflater.Inflate(Resource.Layout.Dialog_Layout, null);
            alert.SetView(dialogView);
            // The returned task completes with true on OK and false on Cancel; only these two
            // buttons complete it.
            var tcs = new TaskCompletionSource<bool?>();

            TextView promptTV = dialogView.FindViewById<TextView>(Resource.Id.textview);   
            edittext = dialogView.FindViewById <EditText>(Resource.Id.EditText);   

            promptTV.Text = msg;
            edittext.Text = string.Empty;
            edittext.Hint = "輸入意見內容";
            
            alert.SetTitle("訊息");
            alert.SetPositiveButton("確定", (sender, e) =>
            {
                tcs.SetResult(true);
            });
            alert.SetNegativeButton("取消", (sender, e) =>
            {
                tcs.SetResult(false);
            });
            alert.Show();
            return tcs.Task;
        }
    }
}
