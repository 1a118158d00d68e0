/*
 * Supplies rows for a list of shopping lists, each showing the list's label and its product count.
 * GetView follows the convertView pattern: a new row is inflated and its views are looked up once,
 * then the ShoppingListViewHolder stored in the row's Tag is reused when Android recycles that row
 * for another position.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.App;
using Java.Lang;
using Android.Content;
using BELLERIA.Data;
using Android.Graphics;
using Talvador.Droid.Shared;
using static Android.Graphics.Drawables.LayerDrawable;
using Android.Graphics.Drawables;
using SharedForms;
using Android.Runtime;

namespace EvdeRio
{
    public class FDRShoppingListAdapter : BaseAdapter<MyShoppingListItem>
    {
        AndroidX.Fragment.App.FragmentActivity context;

        List<MyShoppingListItem> shoppingList = null;

        public FDRShoppingListAdapter(AndroidX.Fragment.App.FragmentActivity context, List<MyShoppingListItem> shoppingList)
        {
            this.context = context;

            this.shoppingList = shoppingList;
        }

        public override int Count
        {
            get { return shoppingList.Count; }
        }

        public override MyShoppingListItem this[int index]
        {
            get { return shoppingList[index]; }
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        /// <summary>
        /// Returns null for every position; callers needing the item use the typed indexer, which
        /// reads shoppingList directly.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ShoppingListViewHolder viewHolder;

            MyShoppingListItem myShoppingListItem = shoppingList[position];

            // A null convertView means no recycled row is available, so the layout is inflated and
            // its views are cached in a new holder.
            if (convertView == null)
            {
                viewHolder = new ShoppingListViewHolder();

                convertView = context.LayoutInflater.Inflate(Resource.Layout.listview_listname_item, null);
                viewHolder.Caption = convertView.FindViewById<TextView>(Resource.Id.tv_Title);

                viewHolder.ProductCount = convertView.FindViewById<TextView>(Resource.Id.tv_productCount);

                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = convertView.Tag as ShoppingListViewHolder;
            }

            // These assignments run on both paths, so a recycled row shows the item at the current
            // position rather than the one it last held.
            viewHolder.MyShoppingListItem = myShoppingListItem;
            viewHolder.Caption.Text = myShoppingListItem.Label;
            viewHolder.ProductCount.Text = Convert.ToString(myShoppingListItem.ProductCount);

            viewHolder.Caption.Typeface = FontHelper.SecondaryTypeface;
            viewHolder.ProductCount.Typeface = FontHelper.SecondaryTypeface;

            return convertView;
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so it can be assigned to View.Tag, which only accepts Java
    /// objects.
    /// </summary>
    public class ShoppingListViewHolder : Java.Lang.Object
    {
        public MyShoppingListItem MyShoppingListItem { get; set; }

        public TextView Caption { get; set; }

        public TextView ProductCount { get; set; }
    }
}
