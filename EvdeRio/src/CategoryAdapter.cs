/*
 * Supplies a RecyclerView with one row per category in the given list, showing each name in the
 * brownish grey color, and passes row taps on to ItemClick subscribers as the tapped position.
 */
using BELLERIA.Data;
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;
using System.Collections.Generic;

namespace EvdeRio
{
    public class CategoryAdapter : RecyclerView.Adapter
    {
        public int selectedItem = 0;
        public List<Category> categories;
        AppCompatActivity context;
        public event EventHandler<int> ItemClick;

        public CategoryAdapter(AppCompatActivity context, List<Category> categories)
        {
            this.categories = categories;
            this.context = context;
        }

        /// <summary>
        /// Reads the list's count on every call, so changes made to categories appear once the
        /// adapter is notified of them.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                return  categories.Count;
            }
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var id = Resource.Layout.depts_item;
            var view = context.LayoutInflater.Inflate(id, null);
            return new DeptViewHolder(view, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // A holder of any other type makes vh null, and the Name access below then throws.
            DeptViewHolder vh = holder as DeptViewHolder;
            var item = categories[position];
            vh.Name.Text = item.Name;
            
            vh.Name.SetTextColor(HelperMethods.GetColor(Resource.Color.brownish_grey, context));
        }

        /// <summary>
        /// Handed to every DeptViewHolder as its click callback; when nothing subscribes to
        /// ItemClick the tap is dropped.
        /// </summary>
        void OnClick(int position)
        {

            if (ItemClick != null)
                ItemClick(this, position);
        }
    }
}
