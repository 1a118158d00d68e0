using SQLite;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
	/// <summary>
	/// One order line's entry in a self-credit request. Invalid is derived and is not stored or
	/// serialized.
	/// </summary>
	public class SelfCreditOrderLineParam : INotifyPropertyChanged
	{
		private long orderLineId;
		public long OrderLineId {
			get { return orderLineId; }
			set {
				if (orderLineId == value)
					return;

				orderLineId = value;
				this.OnPropertyChanged(EventArgsCache.OrderLineId);
			}
		}

		/// <summary>
		/// This is a plain field, so setting it raises no event and Invalid is not re-announced.
		/// </summary>
		public long ComplaintId;

		private int quantity;
		public int Quantity {
			get { return quantity; }
			set {
				if (quantity == value)
					return;

				quantity = value;
				// Invalid depends on Quantity, so bound views are told it may have changed too.
				this.OnPropertyChanged(EventArgsCache.Invalid);
				this.OnPropertyChanged(EventArgsCache.Quantity);
			}
		}

		public List<long> CartonNumbers;

		[Ignore, IgnoreDataMember]
		public bool Invalid {
			// True when a reason is chosen with zero quantity, or a quantity is set with no
			// reason. Zero in both fields counts as valid.
			get { return (this.ComplaintId != 0 && this.Quantity == 0) || (this.ComplaintId == 0 && this.Quantity > 0); }
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			var handler = this.PropertyChanged;
			if (handler != null) {
				handler(this, eventArgs);
			}
		}
	}
}
