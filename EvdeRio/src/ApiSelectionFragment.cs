/*
 * A screen for choosing which API server the app calls. It lists named environments from
 * FdApiClientUrl and prefills an edit box from the cached ApiClientUrl.txt file. Tapping a row
 * copies that row's value into the box. Saving writes the box to the same file, logs the user out,
 * and offers to close the app so the new URL is used on the next start.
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
using Talvador.Core;
using BELLERIA.Data;

namespace EvdeRio
{
    public class ApiSelectionFragment : BaseFragment
    {
        Android.Views.View rootView;
        public Dictionary<string, string> ApiClientList { get; set; } = new Dictionary<string, string>();
        Android.Widget.Button saveButton;
        Android.Widget.EditText proxySelector;
        Android.Widget.ListView serverList;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            rootView = inflater.Inflate(Resource.Layout.FragmentApiSelection, container, false);

            serverList = rootView.FindViewById<ListView>(Resource.Id.serverList);
            proxySelector = rootView.FindViewById<EditText>(Resource.Id.proxySelector);
            saveButton = rootView.FindViewById<Button>(Resource.Id.updateApi);
            saveButton.Click += SetURL;
            serverList.ItemClick += ServerList_ItemClick;

            // Shows the URL saved last time, so the box reflects the current choice before
            // anything is tapped.
            proxySelector.Text = FileHelper.ReadFile(FileHelper.GetCachesDirectory() + "/ApiClientUrl.txt");

            LoadApiList(serverList);

            return rootView;
        }

        void ServerList_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // Only fills the box; nothing is written until the save button is pressed.
            proxySelector.Text = (string)e.View.Tag;

        }

        /// <summary>
        /// The order matters. The file is written before logout, and the app closes only when the
        /// user answers OK; any other answer leaves the app running with the old session ended.
        /// </summary>
        async void SetURL(object sender, EventArgs e)
        {
            FileHelper.WriteAllBytes(FileHelper.GetCachesDirectory() + "/ApiClientUrl.txt", proxySelector.Text);
            await BELLERIA.Data.AccountService.Instance.Logout(true);
            var returnValue = AlertHelper.ShowAlert("Warning", "Please restart for your changes to take effect", new[] { "OK" });
            if (await returnValue.ClickedButtonTask == "OK")
            {
                AppHelper.CloseApp();
            }
        }

        void LoadApiList(ListView apiServerList)
        {
            try
            {
                // Each dictionary key becomes an environment name and each value its URL.
                ApiClientList = FdApiClientUrl.GetApiClientUrls();
                ApiUrls ApiObject = null;

                List<ApiUrls> apiUrlList = null;
                // A null or empty dictionary leaves apiUrlList null, and the adapter is still
                // created with that null list.
                if (ApiClientList != null && ApiClientList.Count > 0)
                {
                    apiUrlList = new List<ApiUrls>();
                    foreach (var item in ApiClientList)
                    {
                        ApiObject = new ApiUrls();
                        ApiObject.EnvironmentName = item.Key;
                        ApiObject.Url = item.Value;
                        apiUrlList.Add(ApiObject);
                    }
                }

                var apiAdapter = new ApiSelectionAdapter((AndroidX.AppCompat.App.AppCompatActivity)Activity, apiUrlList);

                apiServerList.Adapter = apiAdapter;
                apiAdapter.NotifyDataSetChanged();
            }
            catch (Exception ex)
            {
                // Any failure while building or binding the list is only reported as a warning,
                // and the list then has no adapter.
                InsightsHelper.Warn(ex, null);
            }
        }
    }

}
