// Replacement for Aigestudio's WheelPicker (not served here): a view holding a list of items, the selected position and a listener told when the wheel stops on an item.
using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Com.Aigestudio.Wheelpicker
{
	[Register("com/aigestudio/wheelpicker/WheelPicker", DoNotGenerateAcw = true)]
	public class WheelPicker : View
	{
		public interface IOnItemSelectedListener
		{
			void OnItemSelected(WheelPicker picker, Java.Lang.Object data, int position);
		}

		IList data;
		int selectedItemPosition;
		IOnItemSelectedListener listener;

		public WheelPicker(Context context) : base(context)
		{
		}

		public WheelPicker(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected WheelPicker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		/// <summary>The items on the wheel; a new list puts the wheel back on its first item.</summary>
		public IList Data
		{
			get => data;
			set
			{
				data = value;
				selectedItemPosition = 0;
			}
		}

		/// <summary>The item the wheel shows; setting it moves the wheel without telling the listener, as a program's scroll does.</summary>
		public int SelectedItemPosition
		{
			get => selectedItemPosition;
			set => selectedItemPosition = Clamp(value);
		}

		/// <summary>The item shown at the selected position, as text.</summary>
		public string SelectedItemText => data != null && selectedItemPosition < data.Count ? data[selectedItemPosition]?.ToString() : null;

		public void SetOnItemSelectedListener(IOnItemSelectedListener listener)
		{
			this.listener = listener;
		}

		/// <summary>The user's scroll that stops the wheel on an item: the item is selected and the listener told.</summary>
		public void SelectItem(int position)
		{
			selectedItemPosition = Clamp(position);
			var item = data != null && selectedItemPosition < data.Count ? data[selectedItemPosition] : null;
			listener?.OnItemSelected(this, item as Java.Lang.Object ?? (item == null ? null : new Java.Lang.String(item.ToString())), selectedItemPosition);
		}

		int Clamp(int position)
		{
			var count = data?.Count ?? 0;
			return count == 0 ? 0 : Math.Max(0, Math.Min(position, count - 1));
		}
	}
}
