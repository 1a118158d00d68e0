/*
 * Shows a modal warning dialog whenever the cart service calls the handler that RegisterPopup
 * installs, and turns the user's answer into an FdResponse that the cart awaits. The warning is
 * HTML text loaded into a web view. The handler builds the dialog, wires Continue, Close and
 * dialog cancel to two static handlers, then awaits CloseTask. Those handlers complete the task,
 * dismiss the shared dialog and clear the task. Continue yields an empty response, while Close or
 * cancel yields one whose ErrorString is "User Cancelled".
 */
using AndroidX.AppCompat.App;

using Android.Views;
 
using Android.Webkit;
using Android.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using System;
using System.Threading.Tasks;

namespace EvdeRio
{
    public static class AlcoholWarningPopup
    {
        /// <summary>
        /// These two fields are shared between the installed handler and the click handlers, so
        /// only one dialog is tracked at a time. A second call overwrites both fields.
        /// </summary>
        static AlertDialog dialog = null;
        static TaskCompletionSource<FdResponse> CloseTask;

        public static void RegisterPopup()
        {
            // The handler is installed into CartService. The cart awaits the returned task until
            // the user taps Continue or Close, or cancels the dialog.
            CartService.Instance.ShowFirstAlcoholWarningPopup = async () =>
            {
                // A failure while inflating or showing the dialog is only logged. The task below
                // is still created and awaited.
                try
                {
                    var builder = new AlertDialog.Builder(RegisterActivity.CurrentActivity);

                    View view = RegisterActivity.CurrentActivity.LayoutInflater.Inflate(Resource.Layout.CommonPopup, null);

                    //Intialize ui for Popup
                    WebView webWarning = view.FindViewById<WebView>(Resource.Id.webWarning);
                    TextView txtContinue = view.FindViewById<TextView>(Resource.Id.txtContinue);
                    TextView txtPopupClose = view.FindViewById<TextView>(Resource.Id.txtPopupClose);

                    txtContinue.Visibility = ViewStates.Visible;
                    txtPopupClose.Visibility = ViewStates.Visible;
                    var btnClose = txtPopupClose;
                    btnClose.ContentDescription = "Close";

                    webWarning.SetWebViewClient(new WebViewClient());
                    webWarning.Settings.JavaScriptEnabled = true;
                    webWarning.LoadDataWithBaseURL("", AlcoholAcknowledgeHealthWarningRequest.HtmlWarning, "text/html", "UTF-8", "");
                    builder.SetView(view);
                    txtContinue.Click += ContinueClicked;
                    btnClose.Click += CloseClicked;

                    //Present the built dialoge
                    dialog = builder.Show();
                    dialog.CancelEvent += CloseClicked;
                }
                catch (Exception e)
                {
                    InsightsHelper.Warn(e);
                }
                // A new task is created for each call. The click handlers complete it and then set
                // the field to null.
                CloseTask = new TaskCompletionSource<FdResponse>();
                return await CloseTask.Task;
            };
        }

        /// <summary>
        /// This handler serves both the Close text and dialog cancel, which comes from the back key
        /// or a tap outside. The IsCompleted check avoids calling SetResult on a task that already
        /// has a result.
        /// </summary>
        static void CloseClicked(object sender, EventArgs e)
        {
            if (!CloseTask.Task.IsCompleted)
            {
                CloseTask.SetResult(new FdResponse() { ErrorString = "User Cancelled" });
            }
            dialog.Dismiss();
            CloseTask = null;
        }

        static void ContinueClicked(object sender, EventArgs e)
        {
            if (!CloseTask.Task.IsCompleted)
            {
                CloseTask.SetResult(new FdResponse());
            }
            dialog.Dismiss();
            CloseTask = null;
        }
    }
}
