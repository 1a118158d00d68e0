/*
 * Handles the completion of a Play Core task by reading its ReviewInfo result and starting the
 * review flow on the current activity, then chains another listener with the same review manager
 * onto that flow's task.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Google.Android.Play.Core.Review;
using Com.Google.Android.Play.Core.Tasks;
using Talvador.Droid.Shared;
using Java.Lang;
namespace EvdeRio
{
    public class OnCompleteListener : Java.Lang.Object, IOnCompleteListener
    {
        IReviewManager _reviewManager;
        void IOnCompleteListener.OnComplete(Task p0)
        {
            // Failed tasks are dropped without reading a result.
            if (!p0.IsSuccessful)
                return;
            try
            {
                LaunchReview(p0);
            }
            catch (System.Exception ex)
            {
                // Errors from reading the result or launching the flow are only written to the
                // console and do not propagate out of the callback.
                System.Console.WriteLine(ex.Message);
            }
        }

        void LaunchReview(Task p0)
        {
            var info = p0.GetResult(Class.FromType(typeof(ReviewInfo)));
            _reviewManager.LaunchReviewFlow(RegisterActivity.CurrentActivity, (ReviewInfo)info).
            AddOnCompleteListener(new OnCompleteListener(_reviewManager));
        }

        public OnCompleteListener(IReviewManager reviewManager)
        {
            _reviewManager = reviewManager;
        }

    }
}
