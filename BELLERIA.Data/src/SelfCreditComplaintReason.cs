/*
 * A bindable complaint reason. Each setter returns early when the value is unchanged; otherwise it
 * stores the value and raises PropertyChanged under its own property name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
	public class SelfCreditComplaintReason : INotifyPropertyChanged
	{
		private long _id;
		public long id {
			get { return _id; }
			set {
				if (_id == value)
					return;

				_id = value;
				OnPropertyChanged();
			}
		}

		private string _reason;
		public string Reason {
			get { return _reason; }
			set {
				if (_reason == value)
					return;

				_reason = value;
				OnPropertyChanged();
			}
		}

		private string selectionImage;
		public string SelectionImage {
			get { return selectionImage; }
			set {
				if (selectionImage == value)
					return;

				selectionImage = value;
				OnPropertyChanged();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling setter's name, so setting id raises "id". The
		/// handler is copied to a local first, so an unsubscribe between the null check and the
		/// call cannot null it.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
