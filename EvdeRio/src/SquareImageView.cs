using System;
using Android.Runtime;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace EvdeRio
{
    [Register("com.EvdeRio.SquareImageView")]
    internal class SquareImageView : ImageView
    {
        public SquareImageView(Context context) : base(context) { }
        public SquareImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public SquareImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        /// <summary>
        /// When exactly one side has an exact size, that side is used for both. Otherwise the
        /// smaller of the two spec sizes is used. For example, an exact width of 300 with an open
        /// height gives 300x300, while two limits of 300 and 200 give 200x200.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            //Getting width and height from SpecSize with a mask (removing mode flags)
            var width = MeasureSpec.GetSize(widthMeasureSpec);
            var height = MeasureSpec.GetSize(heightMeasureSpec);
            int finalDimen;
            //Checking if only one dimension is provided and choosing that one
            if (MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly ^ MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Exactly)
            {
                if (MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Exactly)
                    finalDimen = width;
                else
                    finalDimen = height;
            }
            else //choosing smaller dimension if theres no constraints
            {
                finalDimen = Math.Min(width, height);
            }
            // Forcing view to have one dimension value (forcing square)
            SetMeasuredDimension(finalDimen, finalDimen);
        }
    }
}
