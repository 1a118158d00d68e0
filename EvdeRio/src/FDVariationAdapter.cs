/*
 * Shows one RecyclerView row per variation group and lets the user pick one option per group from
 * a wheel picker shown in a bottom dialog. The choose button calls VariationChooseBtnClick, which
 * records the row in CurrentPosition; the picker's OnItemSelected and the dialog's Done handler
 * both rely on that field to know which group they change. OnItemSelected only stores the picked
 * index, while Done copies the chosen option into the confirmed selections, reports it through
 * IUpdateConfigurationData and rebinds all rows. Tapping a row opens the product page for its
 * confirmed or only option.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Android.App;
using Java.Lang;
using Android.Content.PM;
using Android.Gms.Common;
using Talvador.Droid.Shared;
using Talvador;
using AndroidX.AppCompat.App;
using Android.Graphics.Drawables;
using Android.Database;
using Com.Aigestudio.Wheelpicker;
using BELLERIA.Data;

namespace EvdeRio
{
    /// <summary>
    /// Implements the wheel picker's selection listener itself, so OnItemSelected receives changes
    /// from whichever picker VariationChooseBtnClick created last.
    /// </summary>
    class FDRVariationAdapter : RecyclerView.Adapter,WheelPicker.IOnItemSelectedListener
    {
        /// <summary>
        /// Confirmed options keyed by row position; a row has an entry only after Done was tapped
        /// for it.
        /// </summary>
        Dictionary<int,Tuple<string,string,string>> VariationSelectedItemList = new Dictionary<int, Tuple<string,string,string>>();
        /// <summary>
        /// Picker index per row position, updated on every wheel movement; an entry is added as
        /// soon as a dialog opens, even if Done is never tapped.
        /// </summary>
        Dictionary<int, int> VariationSelectedItemPositionList = new Dictionary<int, int>();

        IUpdateConfigurationData UpdateConfigurationData;

        /// <summary>
        /// One list per row of option tuples: Item1 is sent as the configuration value, Item2 is
        /// the text shown in the picker and label, and Item3 is the product id looked up on row
        /// tap. The title and row id lists are indexed by the same row position.
        /// </summary>
        List<List<Tuple<string, string,string>>> VariationCollectionList;
        List<string> VariationTitleList;
        List<string> VariationRowIdList;

        AppCompatActivity context;

        RecyclerView mRecyclerView;

        WheelPicker variation_picker;

        string chooseBtnText;

        Dialog variationDialog = null;

        /// <summary>
        /// Row whose dialog is open; shared by the dialog, picker and Done callbacks.
        /// </summary>
        int CurrentPosition;

        public FDRVariationAdapter(AppCompatActivity context, RecyclerView mRecyclerView,IUpdateConfigurationData UpdateConfigurationData, List<List<Tuple<string, string,string>>> VariationCollectionList, List<string> VariationTitleList,List<string> VariationRowIdList )
        {
            this.context = context;
            this.mRecyclerView = mRecyclerView;
            this.VariationCollectionList = VariationCollectionList;
            this.VariationTitleList = VariationTitleList;
            this.VariationRowIdList = VariationRowIdList;
            this.UpdateConfigurationData = UpdateConfigurationData;
        }

        public override int ItemCount
        {
            get { return VariationCollectionList.Count; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        void VariationChooseBtnClick(int position)
        {
            this.CurrentPosition = position;

            var VariationOptionsList = VariationCollectionList[CurrentPosition];

            var VariationTitle = VariationTitleList[CurrentPosition];

            string[] items = null;

            if(VariationOptionsList != null && VariationOptionsList.Count > 0){
                // Only the display text goes to the picker; items stays null when the group has no
                // options.
                items = VariationOptionsList.Select((item) => { return item.Item2; }).ToArray();
            }

            View view = context.LayoutInflater.Inflate(Resource.Layout.wheelpicker_lay, null);
            variation_picker = view.FindViewById<WheelPicker>(Resource.Id.picker_variation);

            TextView variation_title = view.FindViewById<TextView>(Resource.Id.variation_picker_title);
            TextView variation_done = view.FindViewById<TextView>(Resource.Id.variation_picker_done);

            variation_title.Text = VariationTitle;

            variation_done.Click += VariationBtnDone_Click;

            variationDialog = new Dialog(context,Android.Resource.Style.ThemeLight);

            variationDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            variationDialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

            variationDialog.SetContentView(view);

            // Converts 250 density-independent pixels to pixels, for example 500 at density 2.0.
            var newHeight = (int)(250 * context.Resources.DisplayMetrics.Density);
            variationDialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, newHeight); 

            variationDialog.Window.SetGravity(GravityFlags.Bottom);

            variationDialog.SetCanceledOnTouchOutside(true);

            variationDialog.SetCancelable(true);

            variation_picker.Data = items;

            // Reopening a group starts the wheel at the index last recorded for it, which may
            // differ from the confirmed option if the dialog was dismissed without Done.
            int SelectedVariationPosition = 0;

            if (VariationSelectedItemPositionList != null)
            {
                if (VariationSelectedItemPositionList.ContainsKey(CurrentPosition))
                {
                    SelectedVariationPosition = VariationSelectedItemPositionList[CurrentPosition];
                }
                else
                {
                    // Storing 0 here means Done confirms the first option even if the wheel is
                    // never moved.
                    VariationSelectedItemPositionList.Add(CurrentPosition, 0);
                }
            }

            variation_picker.SelectedItemPosition = SelectedVariationPosition;
            variation_picker.SetOnItemSelectedListener(this);

            variationDialog.Show();
           
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            FDRVariationViewHolder variationHolder = holder as FDRVariationViewHolder;

            variationHolder.VariationLabel.Text = VariationTitleList[position];

            Tuple<string,string,string> VariationValues = null;

            // The label shows the chosen option's text once a choice is confirmed with Done.
            if (VariationSelectedItemList.ContainsKey(position)){
                VariationValues = VariationSelectedItemList[position];
            }


            if(VariationValues != null)
            {
                variationHolder.VariationLabel.Text = VariationValues.Item2;
                variationHolder.VariationChooseBtn.Text = "Edit";
            }
            else
            {
                variationHolder.VariationChooseBtn.Text = chooseBtnText;
            }

            int count = VariationCollectionList[position].Count;

            // The position is stored on the row view because the click handler attached in
            // OnCreateViewHolder reads it from the sender to find its row.
            variationHolder.ItemView.Tag = position;

            // A group with a single option hides the choose button. Other groups show it.
            if (count == 1){
                variationHolder.VariationChooseBtn.Visibility = ViewStates.Gone;
            }else{
                variationHolder.VariationChooseBtn.Visibility = ViewStates.Visible;
            }

        }

        void VariationBtnDone_Click(object sender, EventArgs e){

           

            var VariationOptionsList = VariationCollectionList[CurrentPosition];
            // The key exists because opening the dialog adds it when absent.
            int SelectedItem = VariationSelectedItemPositionList[CurrentPosition];

            // With no options, or an index past the end, the dialog closes without recording a
            // choice or calling UpdateConfigurationData.
            if (VariationOptionsList == null || SelectedItem >= VariationOptionsList.Count){
                if (variationDialog != null){
                    variationDialog.Dismiss();
                }
                return;
            }

            var VariationItem = VariationOptionsList[SelectedItem];


            if (VariationSelectedItemList.ContainsKey(CurrentPosition))
            {
                VariationSelectedItemList[CurrentPosition] = VariationItem;
            }else{
                VariationSelectedItemList.Add(CurrentPosition, VariationItem);
            }

            // Reports the row id together with the chosen option's Item1.
            UpdateConfigurationData.UpdateConfigurationData(VariationRowIdList[CurrentPosition],new Tuple<string,string>(VariationRowIdList[CurrentPosition], VariationItem.Item1),true);

            // Rebinding makes the row show the chosen text and switch its button to "Edit".
            NotifyDataSetChanged();

            if (variationDialog != null){
                variationDialog.Dismiss();
            }

           

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.fdr_variation_adapter_row, null);

            FDRVariationViewHolder viewHolder = new FDRVariationViewHolder(view, (position) => { this.VariationChooseBtnClick(position); });

            // Read before any binding changes the text, so it keeps the layout's own label, which
            // rows without a confirmed choice are reset to.
            if (chooseBtnText == null){
                chooseBtnText = viewHolder.VariationChooseBtn.Text;
            }

            viewHolder.ItemView.Click += (sender,e) => {
                Product product = null;

                // A recorded picker index selects the option; otherwise a group with exactly one
                // option uses that option. With neither, product stays null and the tap does
                // nothing.
                if (VariationSelectedItemPositionList.ContainsKey((int)((View)sender).Tag)){
                    product = ProductService.Instance.GetProductByIdIfAvailable(VariationCollectionList[(int)((View)sender).Tag][VariationSelectedItemPositionList[(int)((View)sender).Tag]].Item3);
                }else if (VariationCollectionList[(int)((View)sender).Tag].Count == 1){
                    product = ProductService.Instance.GetProductByIdIfAvailable(VariationCollectionList[(int)((View)sender).Tag][0].Item3);
                }

                if(product != null){

                    // The page opens only when the group has one option, so the button is hidden,
                    // or when Done set the text to "Edit". A group with several options that was
                    // never confirmed may still have a recorded index from an opened dialog, but
                    // it is skipped here.
                    if (viewHolder.VariationChooseBtn.Visibility == ViewStates.Gone || viewHolder.VariationChooseBtn.Text == "Edit"){
                        SharedForms.Interfaces.FormsHelperMethods.FormsHelper.ShowPDP(product, 0, false, null, true);
                    }
                }

            };

            return viewHolder;
        }

        public void OnItemSelected(WheelPicker picker, Java.Lang.Object data, int position) {
            // Other pickers are ignored; changes are kept only for the row in CurrentPosition.
            if (picker.Id == Resource.Id.picker_variation)
            {
                if (VariationSelectedItemPositionList.ContainsKey(CurrentPosition))
                {
                    VariationSelectedItemPositionList[CurrentPosition] = position;
                }else{
                    VariationSelectedItemPositionList.Add(CurrentPosition, position);
                }
            }
        }


    }

    public class FDRVariationViewHolder : RecyclerView.ViewHolder
    {
        public TextView VariationLabel { get; set; }
        public TextView VariationChooseBtn { get; set; }

        /// <summary>
        /// The listener gets AdapterPosition read at click time, rather than a position fixed when
        /// the holder was created.
        /// </summary>
        public FDRVariationViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            this.VariationLabel = itemView.FindViewById<TextView>(Resource.Id.txtSizeName);
            this.VariationChooseBtn = itemView.FindViewById<TextView>(Resource.Id.txtEditFDR);

            VariationChooseBtn.Click += (sender, e) => { listener(base.AdapterPosition); };

        }
    }

}
