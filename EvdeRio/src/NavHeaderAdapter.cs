/*
 * Builds the category rows of a navigation list, decoding HTML entities in each name and
 * highlighting the selected category. The selected row is the one whose CatId equals that of
 * currentCategory; when currentCategory is null, the row with CatId "all_shops" is highlighted
 * instead.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using BELLERIA.Data;


namespace EvdeRio
{
    class NavHeaderAdapter:BaseAdapter<Category>
    {
        readonly Android.App.Activity context;

        /// <summary>
        /// May be null. Count then reports zero, so the list shows no rows.
        /// </summary>
        public List<Category> DataList { get; set; }

        public Category currentCategory { get; set; }

        public NavHeaderAdapter(Android.App.Activity newContext, List<Category> newData, Category currentCategory = null)
        {
            this.context = newContext;
            DataList = newData;
            this.currentCategory = currentCategory;
        }

        public override int Count
        {
            get {
                if(DataList!=null)
                    return DataList.Count;

                return 0;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is ignored. Every call inflates a new row, with no view reuse.
            var view = context.LayoutInflater.Inflate(Resource.Layout.row_nav_header, null);

            var item = DataList[position];
            var navRow = view.FindViewById<LinearLayout>(Resource.Id.nav_row);
            var navName = view.FindViewById<TextView>(Resource.Id.nav_name);

            // Decodes entities in category names, for example "Fruit &amp; Veg" becomes "Fruit &
            // Veg".
            navName.Text = System.Net.WebUtility.HtmlDecode(item.Name);

            view.Tag = position;

            if (currentCategory!=null)
            {
                // Matches by CatId rather than by reference, so a separately deserialized copy of
                // the category still highlights.
                if (item.CatId == currentCategory.CatId)
                {
                    navRow.SetBackgroundResource(Resource.Drawable.selected_row);
                    navName.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_orange,context));
                }
                else
                {
                    // Only non-selected rows receive the next-page arrow on the left. The selected
                    // row gets the highlight and orange text instead.
                    navRow.SetBackgroundResource(Resource.Color.transparent);
                    navName.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.next_page, 0, 0, 0);
                }
            }
            else if(item.CatId == "all_shops")
            {
                navRow.SetBackgroundResource(Resource.Drawable.selected_row);
                navName.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_orange, context));
            }

           

            navName.Typeface = Talvador.Droid.Shared.FontHelper.Newslab;

            return view;
        }

        /// <summary>
        /// The row id is just the position.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Requires a non-null DataList and an in-range index.
        /// </summary>
        public override Category this[int index] {  get { return DataList[index]; } }
    }
}
