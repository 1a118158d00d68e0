/*
 * Holds references to the views of one cart row together with the row's LineItem, as a set of
 * settable properties with no logic of its own. It derives from Java.Lang.Object, so an instance
 * can be stored in an Android View's Tag and read back when a row view is reused, the same way
 * ShoppingListViewHolder is used in the shopping list adapter.
 */
using System;
using Android.Views;
using Android.App;
using Android.Widget;
using Android.Util;
using Android.Content;
using AndroidX.RecyclerView.Widget;
using BELLERIA.Data;
using Android.OS;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views.Animations;
using Android.Runtime;
using Android.Text.Method;
using Fragment = AndroidX.Fragment.App.Fragment;
using Android.Net;
using AndroidX.AppCompat.App;
using static SharedForms.Interfaces.FormsHelperMethods;
using Talvador.Droid.Shared;
using Xamarin.Essentials;
using static Android.Gms.Common.Apis.GoogleApiClient;
using SharedForms;

namespace EvdeRio
{
    /// <summary>
    /// Every property starts out null and nothing here fills it; whoever inflates the row layout
    /// must look up and assign each view before it is read.
    /// </summary>
    public class CartViewHolder : Java.Lang.Object
    {
        /// <summary>
        /// Unlike the other properties, which are view references, this one holds the row's data
        /// item; nothing here keeps it in step with the views.
        /// </summary>
        public LineItem lineItem { get; set; }
        public LinearLayout RowLayout { get; set; }
        public TextView ProductName { get; set; }
        public TextView ProductQty { get; set; }
        public TextView Plus { get; set; }
        public TextView Minus { get; set; }
        public TextView ProductSubtotal { get; set; }
        public ImageView ProductImage { get; set; }
        public TextView DeleteButton { get; set; }
        public TextView BrandName { get; set; }
        public TextView ProductUnitPrice { get; set; }
        public TextView ProductUnitDesc { get; set; }
        public TextView ProductPrice { get; set; }
        public TextView ProductBasePrice { get; set; }
        public TextView ScalePriceDescText { get; set; }
        public LinearLayout ProductDataLayout { get; set; }
        public TextView QuickAddQuantity { get; set; }
        public ProgressBar QuickAddProgress { get; set; }
        public LinearLayout UnavailableView { get; set; }
        public RelativeLayout CouponHeaderSection { get; set; }
        public LinearLayout CouponBodySection { get; set; }
        public ImageView CouponExpand { get; set; }
        public ImageView CouponCollapse { get; set; }
        public ImageView CouponHeaderImage { get; set; }
        public TextView SaveCouponAmount { get; set; }
        public TextView CouponBodyDesc { get; set; }
        public TextView CouponExpiryDate { get; set; }
        public TextView CouponTapToSave { get; set; }
        public RelativeLayout MainItemViewholder { get; set; }
        public LinearLayout CartProductQuickAddSection { get; set; }
        public LinearLayout WineFooterAlcohol { get; set; }
        public View ReplaceableRowItemView { get; set; }
        public RelativeLayout MainListContainer { get; set; }
        public View ItemDivider { get; set; }
    }
}
