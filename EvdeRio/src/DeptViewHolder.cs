/*
 * Holds one recycler row's title view and forwards taps on the row to a callback.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace EvdeRio {
	public class DeptViewHolder : RecyclerView.ViewHolder {
		public TextView Name { get; set; }
	
		public DeptViewHolder(View itemView, System.Action<int> listener) : base(itemView){
			Name = itemView.FindViewById<TextView>(Resource.Id.tv_title);
	
			// The position is read when the tap happens, so it follows later moves, and it can be
			// NoPosition (-1).
			itemView.Click += (sender, e) => listener.Invoke(AdapterPosition);
		}
	}
}
