/*
 * Binds a list of category filter options to RecyclerView rows and reports taps through the
 * ItemClick event. Each row's view holder receives a callback that forwards the tapped position to
 * OnClick, which raises ItemClick with that index into categories.
 */
using System;
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Android.Content;
using SharedForms;
using Talvador.Core;
using Talvador.Droid.Shared;
using static SharedForms.Interfaces.FormsHelperMethods;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using Android.App;

namespace EvdeRio
{
    public class CategoryNavAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        public List<FilterOption> categories;

        public int selectedItem;

        private Activity context;

        public CategoryNavAdapter(Activity context, List<FilterOption> categories)
        {
            this.categories = categories;
            this.context = context;
        }

        public event EventHandler<int> ItemClick;

        public override int ItemCount
        {
            get { return categories.Count; }
        }

        /// <summary>
        /// Returns 0 for every row, so ids do not tell rows apart.
        /// </summary>
        public override long GetItemId(int position)
        {
            return 0;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var test = context.LayoutInflater.Inflate(Resource.Layout.department_nav_row, null);

            // The lambda hands the holder's reported position back to this adapter, so subscribers
            // to ItemClick never deal with the holder.
            RecyclerView.ViewHolder viewHolder = new DeptViewHolder(test, (position) => { this.OnClick(position);});

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            DeptViewHolder _holder = holder as DeptViewHolder;

            FilterOption _category = this.categories[position];

            _holder.Name.Typeface = FontHelper.PrimaryTypeface;

            // Shows the label with its hit count: for example, Label "Dairy" with HitCount 12
            // gives "Dairy (12)".
            _holder.Name.Text = _category.Label + " (" + _category.HitCount + ")";

            _holder.Name.SetTextColor(HelperMethods.GetColor(Resource.Color.FDBlue, context));
        }

        private void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }
}
