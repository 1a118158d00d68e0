/*
 * Picasso target that puts a loaded product image into a ProductViewHolder's image view and picks
 * the scale type from the bitmap's size against the item width. It clears the image before each
 * load and leaves it cleared when loading fails.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using AndroidX.Transitions;
using BELLERIA.Data;
using Square.Picasso;
using System;
using static EvdeRio.HelperMethods;

namespace EvdeRio
{
    public class PicassoLoaderTarget : Java.Lang.Object, ITarget
    {
        public ProductViewHolder viewHolder;
        public AppCompatActivity context;
        public int itemWidth;

        public PicassoLoaderTarget(AppCompatActivity context, ProductViewHolder viewHolder, int itemWidth)
        {
            this.context = context;
            this.viewHolder = viewHolder;
            this.itemWidth = itemWidth;
        }

        public void OnBitmapFailed(Drawable drawable)
        {
        }

        public void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom p1)
        {
            // The bitmap's pixel sizes are passed as dp, so they are scaled by screen density
            // before being compared with itemWidth.
            int width = ConvertDPToPixel(context, bitmap.Width);
            int height = ConvertDPToPixel(context, bitmap.Height);

            // E.g. density 2 and itemWidth 500: a 300×400 bitmap becomes 600×800 and gets
            // CenterCrop; 300×200 becomes 600×400 and gets FitCenter; 200×400 becomes 400 wide,
            // below 500, and gets FitCenter.
            if (width >= itemWidth)
            {
                if (width <= height)
                {
                    viewHolder.ProductImage.SetScaleType(Android.Widget.ImageView.ScaleType.CenterCrop);
                }
                else
                {
                    viewHolder.ProductImage.SetScaleType(Android.Widget.ImageView.ScaleType.FitCenter);
                }
            }
            else
            {
                viewHolder.ProductImage.SetScaleType(Android.Widget.ImageView.ScaleType.FitCenter);
            }
            viewHolder.ProductImage.SetImageDrawable(new BitmapDrawable(context.Resources, bitmap));
        }

        public void OnPrepareLoad(Drawable p0)
        {
            // Clearing first stops a reused holder from showing its previous image while the new
            // one loads.
            viewHolder.ProductImage.SetImageDrawable(null);
        }
    }
}
