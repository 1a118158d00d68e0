/*
 * Shows a list of strings in a RecyclerView, one string per row, styling rows alternately by
 * index. The holder created for each row exposes the single TextView that OnBindViewHolder fills.
 */
using System.Collections.Generic;
using Android.Content;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    class ChefTableListAdapter : RecyclerView.Adapter
    {
        List<string> ChefDataList;
        Context context;

        public ChefTableListAdapter(Context context,List<string> ChefDataList) {
            this.context = context;
            this.ChefDataList = ChefDataList;
        }

        public override int ItemCount
        {
            get { return ChefDataList.Count; }
        }

        public override long GetItemId(int position)
        {
            // The position doubles as the row id, so ids stay distinct while the list does not
            // change.
            return position;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
           View view = LayoutInflater.FromContext(parent.Context).Inflate(Resource.Layout.chef_table_data_interview_row, null);
            RecyclerView.ViewHolder viewHolder = new ChefTableViewHolder(view);

            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
		{
			ChefTableViewHolder holder = viewHolder as ChefTableViewHolder;

            string data = ChefDataList[position];

            holder.TextLabel.Text = data;

            // Position 0 gives 1, which is odd, so rows 0, 2 and 4 use the primary typeface in
            // grey, and rows 1, 3 and 5 use the secondary typeface in brown.
            if((position+1) % 2 != 0)
            {
                holder.TextLabel.Typeface = FontHelper.PrimaryTypeface;
                holder.TextLabel.SetTextColor(HelperMethods.GetColor(Resource.Color.CHEF_INTERVIEW_GREY,context));
            } else
            {
                holder.TextLabel.Typeface = FontHelper.SecondaryTypeface;
                holder.TextLabel.SetTextColor(HelperMethods.GetColor(Resource.Color.WINE_BROWN, context));
            }

        }
    }
}
