/*
 * Holds one delivery pass plan card's views, found once in the constructor and given the secondary
 * typeface, plus dpProductId, which DPPlansAdapter sets on bind and reads when the sign-up button
 * is clicked.
 */
using System;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class DPProductViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Product id of the bound plan, set on each bind so sign-up resolves the plan currently
        /// shown.
        /// </summary>
        public string dpProductId { get; set; }
        public TextView MembershipTerm { get; set; }
        public TextView PlanCost { get; set; }
        public TextView CostPerMonth { get; set; }
        public TextView PlanTax { get; set; }
        public Button Signup { get; set; }

        public DPProductViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            // Each lookup assumes the inflated layout contains these ids; a missing one fails at
            // the typeface assignments below.
            PlanCost = itemView.FindViewById<TextView>(Resource.Id.PlanCost);
            MembershipTerm = itemView.FindViewById<TextView>(Resource.Id.MembershipTerm);
            CostPerMonth = itemView.FindViewById<TextView>(Resource.Id.CostPerMonth);
            PlanTax = itemView.FindViewById<TextView>(Resource.Id.PlanTax);
            Signup = itemView.FindViewById<Button>(Resource.Id.Signup);

            PlanCost.Typeface = FontHelper.SecondaryTypeface;
            PlanTax.Typeface = FontHelper.SecondaryTypeface;
            CostPerMonth.Typeface = FontHelper.SecondaryTypeface;
            MembershipTerm.Typeface = FontHelper.SecondaryTypeface;
            Signup.Typeface = FontHelper.SecondaryTypeface;

        }
    }
}
