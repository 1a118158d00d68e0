/*
 * Binds a list of API environments to selectable rows, each showing the environment name and its
 * URL.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using AndroidX.AppCompat.App;

namespace EvdeRio
{
    public class ApiSelectionAdapter : BaseAdapter<ApiUrls>
    {
        AppCompatActivity context;
        List<ApiUrls> serverList;

        public ApiSelectionAdapter(AppCompatActivity context, List<ApiUrls> serverList) : base()
        {
            this.context = context;
            this.serverList = serverList;
        }

        public override int Count
        {
            get { return serverList.Count; }
        }

        public override ApiUrls this[int index]
        {
            get { return serverList[index]; }
        }

        /// <summary>
        /// Rows are read through the typed indexer, while the id and Java item accessors return 0
        /// and null.
        /// </summary>
        public override long GetItemId(int position)
        {
            return 0;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// Reuses a recycled row when one is given. The URL string is stored in the row's Tag, so a
        /// click handler can read the chosen URL from the view without going back to the list.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ApiUrls apiList = serverList[position];

            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.ApiUrlSelectionRow, null);
            }

            convertView.FindViewById<TextView>(Resource.Id.envName).Text = apiList.EnvironmentName;
            convertView.FindViewById<TextView>(Resource.Id.urlView).Text = apiList.Url;
            convertView.Tag = apiList.Url;

            return convertView;
        }
    }
}
