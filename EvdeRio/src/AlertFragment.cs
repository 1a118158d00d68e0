/*
 * A dismissible alert panel that shows a header and body text passed to its constructor. Tapping
 * the close icon or anywhere on the content layout removes the fragment from the activity's
 * fragment manager. The click handlers are attached in OnCreateView and detached in OnDestroyView.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;

namespace EvdeRio
{
    public class AlertFragment : AndroidX.Fragment.App.Fragment
    {
        private string header;
        private string body;
        private ImageView closeButton;
        private RelativeLayout parentLayout;

        /// <summary>
        /// Header and body are kept only in fields, not in Arguments, so an instance built with the
        /// defaults shows empty text.
        /// </summary>
        public AlertFragment(string header = "", string body = "")
        {
            this.header = header;
            this.body = body;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.FragmentAlert, container, false);

            parentLayout = view.FindViewById<RelativeLayout>(Resource.Id.linearLayoutContent);
            // The whole content area works as a close target, not just the icon.
            parentLayout.Click += CloseAlert;

            closeButton = view.FindViewById<ImageView>(Resource.Id.closeButton);
            closeButton.Click += CloseAlert;

            TextView headerText = view.FindViewById<TextView>(Resource.Id.headerText);
            TextView bodyText = view.FindViewById<TextView>(Resource.Id.bodyText);

            headerText.Text = header;
            bodyText.Text = body;

            return view;
        }

        /// <summary>
        /// The null checks let teardown run even if OnCreateView never assigned these fields.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (closeButton != null)
            {
                closeButton.Click -= CloseAlert;
            }

            if (parentLayout != null)
            {
                parentLayout.Click -= CloseAlert;
            }
        }

        private void CloseAlert(Object sender, EventArgs e)
        {
            // No transaction is started once the activity is finishing.
            if (!this.Activity.IsFinishing)
            {
                this.Activity
                    .SupportFragmentManager
                    .BeginTransaction()
                    .Remove(this)
                    .Commit();
            }
        }
    }
}
