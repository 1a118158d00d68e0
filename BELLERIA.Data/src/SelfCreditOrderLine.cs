/*
 * A bindable order line for self-credit. It holds product details, price and quantity, the list of
 * complaint reasons to choose from, and selection state such as the chosen reason text, the edit
 * label and image names. Setters raise PropertyChanged only on a real change. Credit is derived
 * from Quantity times BasePrice, so both of those setters also announce Credit. Members marked
 * Ignore and IgnoreDataMember are kept out of the SQLite table and out of data-contract
 * serialization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using SQLite;

namespace BELLERIA.Data
{
	public class SelfCreditOrderLine : INotifyPropertyChanged
	{
		public long OrderLineId;

		string _brand;
		public string Brand {
			get { return _brand; }
			set {
				if (_brand == value)
					return;

				_brand = value;
				OnPropertyChanged();
			}
		}

		string _productName;
		public string ProductName {
			get { return _productName; }
			set {
				if (_productName == value)
					return;

				_productName = value;
				OnPropertyChanged();
			}
		}

		float _quantity;
		public float Quantity {
			get { return _quantity; }
			set {
				if (_quantity == value)
					return;

				_quantity = value;
				// Credit has no setter, so announcing it here is the only way bound views learn
				// that its value moved.
				OnPropertyChanged("Credit");
				OnPropertyChanged();
			}
		}

		string _productImage;
		public string ProductImage {
			get { return _productImage; }
			set {
				if (_productImage == value)
					return;

				_productImage = value;
				OnPropertyChanged();
			}
		}

		List<SelfCreditComplaintReason> _complaintReasons;
		public List<SelfCreditComplaintReason> ComplaintReasons {
			get { return _complaintReasons; }
			set {
				if (_complaintReasons == value)
					return;
				// Compared by reference: assigning a different list with the same items still
				// raises the event, while editing the current list in place does not.
				_complaintReasons = value;

				OnPropertyChanged();
			}
		}

		float _basePrice = 0;
		public float BasePrice {
			get { return _basePrice; }
			set {
				if (_basePrice == value)
					return;

				_basePrice = value;
				OnPropertyChanged("Credit");
				OnPropertyChanged();
			}
		}

		string _basePriceUnit;
		public string BasePriceUnit {
			get { return _basePriceUnit; }
			set {
				if (_basePriceUnit == value)
					return;

				_basePriceUnit = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// These plain fields, like OrderLineId, raise no change event when written.
		/// </summary>
		public bool Sample;
		public bool Free;
		public bool MealBundle;
		public float FinalPrice;
		public float TaxDepositSum;
		public float SavedAmount;

		public List<long> CartonNumbers;

		[Ignore, IgnoreDataMemberAttribute]
		public float Credit {
			get {
				return this.Quantity * this.BasePrice;
			}
		}

		/// <summary>
		/// Keeps this text until a reason is assigned; it is not persisted or serialized.
		/// </summary>
		private string complaintReason = "Select An Issue";
		[Ignore, IgnoreDataMemberAttribute]
		public string ComplaintReason {
			get { return complaintReason; }
			set {
				if (complaintReason == value)
					return;

				complaintReason = value;
				OnPropertyChanged();
			}
		}

		float quantityChanged;
		[Ignore, IgnoreDataMemberAttribute]
		public float QuantityChanged {
			get { return quantityChanged; }
			set {
				if (quantityChanged == value) {
					return;
				}

				quantityChanged = value;
				OnPropertyChanged();
			}
		}

		string chooseEdit = "Choose";
		[Ignore, IgnoreDataMemberAttribute]
		public string ChooseEdit {
			get { return chooseEdit; }
			set {
				if (chooseEdit == value) {
					return;
				}

				chooseEdit = value;
				OnPropertyChanged();
			}
		}

		string plusImage = "IconPlusGreen";
		[Ignore, IgnoreDataMemberAttribute]
		public string PlusImage {
			get { return plusImage; }
			set {
				if (plusImage == value) {
					return;
				}

				plusImage = value;
				OnPropertyChanged();
			}
		}

		string minusImage = "IconMinusGray";
		[Ignore, IgnoreDataMemberAttribute]
		public string MinusImage {
			get { return minusImage; }
			set {
				if (minusImage == value) {
					return;
				}

				minusImage = value;
				OnPropertyChanged();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// CallerMemberName fills in the setter's name unless a name is passed explicitly, as with
		/// "Credit". The handler is copied to a local so a concurrent unsubscribe cannot null it
		/// mid-call.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
