/*
 * Keeps the one TextView of a chef table row, found once when the row view is created.
 */
using Android.Widget;
using Android.Views;

namespace EvdeRio
{
    public class ChefTableViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder
    {
        public TextView TextLabel { get; set; }


        public ChefTableViewHolder(View itemView) : base(itemView)
        {
            TextLabel = itemView.FindViewById<TextView>(Resource.Id.chef_table_doneness_text);
        }
    }
}
