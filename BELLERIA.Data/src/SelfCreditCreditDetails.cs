/*
 * A bindable credit entry with amount, order, store, status, type and date. Each setter returns
 * early on an equal value. Otherwise it stores the value and raises PropertyChanged, passing an
 * event-args object taken from EventArgsCache instead of building a new one on each change.
 */
using System.ComponentModel;

namespace BELLERIA.Data
{
	public class SelfCreditCreditDetails : INotifyPropertyChanged
	{
		private float _amount;
		public float Amount {
			get {
				return _amount;
			}
			set {
				// Exact float comparison: any difference, however tiny, counts as a change and
				// raises the event.
				if (_amount == value) {
					return;
				}

				_amount = value;
				this.OnPropertyChanged(EventArgsCache.Amount);
			}
		}


		private long _order;
		public long Order {
			get { return _order; }
			set {
				if (_order == value) {
					return;
				}

				_order = value;
				this.OnPropertyChanged(EventArgsCache.Order);
			}
		}

		private string _store;
		public string Store {
			get { return _store; }
			set {
				if (_store == value) {
					return;
				}

				_store = value;
				this.OnPropertyChanged(EventArgsCache.Store);
			}
		}

		private string _status;
		public string Status {
			get { return _status; }
			set {
				if (_status == value) {
					return;
				}

				_status = value;
				this.OnPropertyChanged(EventArgsCache.Status);
			}
		}

		private string _type;
		public string Type {
			get { return _type; }
			set {
				if (_type == value) {
					return;
				}

				_type = value;
				this.OnPropertyChanged(EventArgsCache.Type);
			}
		}

		/// <summary>
		/// Date is kept as a raw string; nothing here parses or checks its format.
		/// </summary>
		private string _date;
		public string Date {
			get {
				return _date;
			}
			set {
				if (_date == value) {
					return;
				}

				_date = value;
				this.OnPropertyChanged(EventArgsCache.Date);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The handler is copied to a local so it cannot become null between the check and the
		/// call.
		/// </summary>
		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			var handler = this.PropertyChanged;
			if (handler != null) {
				handler(this, eventArgs);
			}
		}
	}
}
