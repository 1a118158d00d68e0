/*
 * Holds one stored payment method (card, bank account or e-wallet entry) and derives display text
 * from it. The brand is kept in three linked forms. The CardType setter normalises input to a
 * short code, and CardTypeFormatted turns that code into a label cached in a field. CCType parses
 * the label into the enum or, when set, writes both the label and the code. Setting
 * AccountNumberFormatted strips and groups the digits and pushes the detected brand through
 * CCType, while Source, read from EWalletType, picks the branch FormattedFullPayment uses.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Talvador.Core;

namespace BELLERIA.Data
{
	public class Payment
	{
		public long Id { get; set; }
		public long BillingRef { get; set; }
		public string MaskedAccountNumber { get; set; }
		string cardType;
		public string CardType
		{
			get { 
				return cardType; 
			}
			// Comparison ignores case under the current culture. "MasterCard"/"MC" store MC,
			// "American Express"/"Amex" store AMEX, "Discover" stores DISC and "Visa" stores VISA.
			// Any other value, such as null, "DISC" or "AmericanExpress", leaves the stored code
			// unchanged.
			set {
				if (string.Equals(value, "MasterCard", StringComparison.CurrentCultureIgnoreCase) ||
					string.Equals(value, "MC", StringComparison.CurrentCultureIgnoreCase))
					cardType = "MC";
				if (string.Equals(value, "American Express", StringComparison.CurrentCultureIgnoreCase) ||
					string.Equals(value, "Amex", StringComparison.CurrentCultureIgnoreCase))
					cardType = "AMEX";
				if (string.Equals(value, "Discover", StringComparison.CurrentCultureIgnoreCase))
					cardType = "DISC";
				if (string.Equals(value, "Visa", StringComparison.CurrentCultureIgnoreCase))
					cardType = "VISA";
			}
		}

        public bool DebitCard;

        string cardTypeFormatted;
        public string CardTypeFormatted
        {
            get
            {
                // The label is rederived from CardType on each read. MC gives "Mastercard", AMEX
                // matches "Amex" and gives "American Express", DISC gives "Discover", and VISA
                // gives "Visa". When CardType is null or unmatched, the cached field is returned
                // as is, which is how a label written by the CCType setter survives.
                if (CardType != null)
                {
                    if (string.Equals(CardType, "MasterCard", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(CardType, "MC", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Mastercard";
                    if (string.Equals(CardType, "American Express", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(CardType, "Amex", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(CardType, "AmericanExpress", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "American Express";
                    if (string.Equals(CardType, "Discover", StringComparison.CurrentCultureIgnoreCase) ||
					string.Equals(CardType, "DISC", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Discover";
                    if (string.Equals(CardType, "Visa", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Visa";
                }
                return cardTypeFormatted;
            }
            set
            { 
                // The assigned value is not read; this only rederives the cached label from
                // CardType, so assigning does nothing while CardType is null.
                if (CardType != null)
                {
                    if (string.Equals(CardType, "MasterCard", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(CardType, "MC", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Mastercard";
                    if (string.Equals(CardType, "AmericanExpress", StringComparison.CurrentCultureIgnoreCase) ||
                        string.Equals(CardType, "Amex", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Amex";
					if (string.Equals(CardType, "Discover", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Discover";
                    if (string.Equals(CardType, "Visa", StringComparison.CurrentCultureIgnoreCase))
                        cardTypeFormatted = "Visa";
                }
            }
        }

        public CCType CCType { 
			get { 
				CCType ccType;
				// TryParse is case-sensitive, so the label must match an enum name exactly;
				// "American Express" is mapped to "Amex" first. On a failed parse, such as a null
				// label, the result is default(CCType). Example: CardType MC gives "Mastercard",
				// which gives CCType.Mastercard.
				Enum.TryParse(CardTypeFormatted == "American Express" ? "Amex" : CardTypeFormatted, out ccType); return ccType; 
			} 
            // The enum name becomes the cached label, and the brand code is set to match. For any
            // value outside the four brands, the code is cleared.
            set { cardTypeFormatted = value.ToString();
				switch (value)
				{
					default:
						// With cardType null, the CardTypeFormatted getter returns the cached
						// name, so CCType reads back what was set: Unknown is stored as "Unknown"
						// and parses back to Unknown.
						cardType = null;
						break;
					case BELLERIA.Data.CCType.Mastercard:
						cardType = "MC";
						break;
					case BELLERIA.Data.CCType.Amex:
						cardType = "AMEX";
						break;
					case BELLERIA.Data.CCType.Discover:
						cardType = "DISC";
						break;
					case BELLERIA.Data.CCType.Visa:
						cardType = "VISA";
						break;
				}
			}
		}
		[DontCompareForUpdate]
		public string AccountNumberFormatted
		{
			get
			{
				return AccountNumber;
			}
			set
			{
				// AccountNumber receives the grouped digits, and assigning CCType also updates
				// CardType and the cached label.
				CCType cctype;
				AccountNumber = FormatCardNumber(value, out cctype);
				CCType = cctype;
			}
		}
		/// <summary>
		/// The patterns match Visa on 4, Mastercard on 51-55, Amex on 34 or 37 and Discover on 6011
		/// or 65. Each pattern needs at least seven digits, so shorter numbers come out Unknown.
		/// </summary>
		string regexVisa = "^4[0-9]{6,}$";
		string regexMC = "^5[1-5][0-9]{5,}$";
		string regexAmex = "^3[47][0-9]{5,}$";
		string regexDisc = "^6(?:011|5[0-9]{2})[0-9]{3,}$";

		public string FormatCardNumber (string num, out CCType cctype)
		{
			// Non-digits are removed before matching, so spaces and dashes affect neither brand
			// nor grouping, and a null num throws NullReferenceException here. The four patterns
			// begin with different digits, so the order of the checks does not change the result.
			var cardChars = num.ToCharArray ().ToList ();

			cardChars.RemoveAll (c => !Char.IsDigit (c)); //get rid of all the non numbers first;
			num = new string (cardChars.ToArray ());
			// match the cardtype
			if (Regex.IsMatch (num, regexAmex))
				cctype = CCType.Amex;					
			else if (Regex.IsMatch (num, regexVisa))
				cctype = CCType.Visa;
			else if (Regex.IsMatch (num, regexDisc))
				cctype = CCType.Discover;
			else if (Regex.IsMatch (num, regexMC))
				cctype = CCType.Mastercard;
			else
				cctype = CCType.Unknown;
			// format account number based on type
			if (cctype == CCType.Amex) {
				// Amex is cut to 15 digits and grouped 4-6-5. Spaces are inserted right to left so
				// an earlier insert does not shift a later position: "341234567890123" becomes
				// "3412345678 90123", then "3412 345678 90123".
				if (num.Length > 15) {
					num = num.Substring (0, 15);
				}
				if (num.Length > 10) {
					num = num.Insert (10, " ");
				}
				if (num.Length > 4) {
					num = num.Insert (4, " ");
				}
			} else {
				// Every other brand, Unknown included, is cut to 16 digits and grouped in fours,
				// right to left: "4000-1234-5678-9010" becomes "4000 1234 5678 9010". Four or
				// fewer digits get no spaces.
				if (num.Length > 16) {
					num = num.Substring (0, 16);
				}
				if (num.Length > 12) {
					num = num.Insert (12, " ");
				}
				if (num.Length > 8) {
					num = num.Insert (8, " ");
				}
				if (num.Length > 4) {
					num = num.Insert (4, " ");
				}


			}
			return num;


		}


		public string Description
		{
			get { return BankAccountType; }
			set {
				// Matching is exact and case-sensitive. "Checking Account" becomes "Checking",
				// "Savings Account" becomes "Savings", and anything else is stored unchanged in
				// BankAccountType.
				if (value == "Checking Account") {
					BankAccountType = "Checking";
				} else if (value == "Savings Account") {
					BankAccountType = "Savings";
				} else BankAccountType = value;
			}
		}
		public string EmailId { get; set; } // accounts key email id

		public string AccountHolder { get; set; }
		public string Name
		{
			get { return AccountHolder; }
			set { AccountHolder = value; }
		}

		public int? ExpirationMonth { get;	set; }
		public int? ExpirationYear { get; set; }
		public int? ExpirationYearMod
		{
			// Uses lifted int? arithmetic, so null stays null both ways. Example: 2027 reads as
			// 27, and assigning 27 stores 2027.
			get { return ExpirationYear % 100; }
			set { ExpirationYear = 2000 + value; }
		}
		public string AccountNumber { get;	set; }
		public string AbaRouteNumber { get; set; }
		public string Routing
		{
			get { return AbaRouteNumber; }
			set { AbaRouteNumber = value; }
		}

		public string AccountNumberVerify { get; set; }
		public string BankAccountType { get; set; }
		public string BankName { get; set; }
		public Address BillingAddress = new Address ();
		public string PaymentMethodType { get; set; } // cc or echeck
		public string Csv { get; set; }

		public string FormattedExp
		{
			get {
				// Empty unless both parts are present. The month is not zero-padded, so March 2027
				// gives "Exp. 3/27".
				if (! ExpirationMonth.HasValue || !ExpirationYear.HasValue) return String.Empty;
				return "Exp. " + ExpirationMonth + "/" + ExpirationYearMod; }
		}
		public string FormattedActnum
		{
			get {
				// Takes the last four characters, so "XXXX1234" gives "Ending: 1234". A non-empty
				// value shorter than four characters makes Substring throw
				// ArgumentOutOfRangeException.
				if (String.IsNullOrEmpty (MaskedAccountNumber))
					return String.Empty;
				return "Ending: " + MaskedAccountNumber.Substring (MaskedAccountNumber.Length - 4); }
		}
		public string FormattedActnumExpDate
		{
			get { return FormattedActnum + "   " + FormattedExp; }
		}
		public string FormattedBankAccountType
		{
			// Only "Checking" or "C", matched case-sensitively, give "Checking"; everything else,
			// null included, gives "Savings".
			get {  return (String.Equals(BankAccountType, "Checking") || String.Equals(BankAccountType, "C")) ? "Checking" : "Savings"; }
		}

		public string FormattedFullPayment
		{
			get
			{
				var s = string.Empty;
				// The branch follows Source. MasterPass joins label, ending and expiry, skipping
				// empty parts; PayPal shows name and email; Venmo shows the email alone. Other
				// payments count as bank accounts when BankName is non-null and as cards
				// otherwise, e.g. "Visa Ending: 9010 Exp. 3/27".
				if (IsMasterPass)
				{
					s = CardTypeFormatted;
					if (!string.IsNullOrWhiteSpace(s))
						s = s + " ";
					if (!String.IsNullOrEmpty(FormattedActnum))
						s = s + FormattedActnum;
					if (!String.IsNullOrEmpty(FormattedExp))
						s = s + " " + FormattedExp;
				}
				else if (IsPayPal)
				{
					s = Name + " - " + EmailId;
				}
				else if (IsVenmo)
				{
					s = EmailId;
				}
				else
				{
					if (BankName != null)
					{
						s = FormattedBankAccountType + " " + FormattedActnum;
					}
					else
					{
						s = CardTypeFormatted + " " + FormattedActnum + " " + FormattedExp;
					}
				}
				return s;
			}
		}

        public string EWalletType { get; set; }

        public PaymentMethodSource Source
        {
            get
            {
                // Codes match exactly and case-sensitively; null or any other code, such as "mp",
                // falls to default and counts as User.
                switch (EWalletType)
                {
                    case "MP":
                        return PaymentMethodSource.MasterPass;
                    case "PP":
                        return PaymentMethodSource.PayPal;
					case "VE":
						return PaymentMethodSource.Venmo;
                    default:
                        return PaymentMethodSource.User;
                }
            }
        }
          
        public bool IsPayPal
        {
            get { return Source == PaymentMethodSource.PayPal; }
        }

		public bool IsVenmo
		{
			get { return Source == PaymentMethodSource.Venmo; }
		}

        public bool IsMasterPass
        {
            get { return Source == PaymentMethodSource.MasterPass; }
        }
		public Payment Clone()
		{
			// MemberwiseClone copies field values only, so without the next step both Payments
			// would hold the same Address object; the strings need no copy because they are
			// immutable.
			var clone = (Payment)this.MemberwiseClone();

			if (clone.BillingAddress != null)
			{
				clone.BillingAddress = this.BillingAddress.Clone();
			}
			return clone;
		}
	}

	[Endpoint("/{username}/securelogin/", HttpMethod.Post)]
    public class LoginRequest : FdRequest
    {
     /// <summary>
     /// Source is optional and defaults to null; the path template also contains a {username}
     /// segment.
     /// </summary>
     public LoginRequest(string username, string password, string source = null)
        {
            Username = username;
            Password = password;
            Source = source;
        }

        public string Username { get; set; }
        public string Password { get; set; }
        public string Source { get; set; }

    }

	[Endpoint("/{username}/login/refresh/", HttpMethod.Post)]
	public class LoginRefreshRequest : FdRequest
	{
	}

    public class LoginResponse : FdResponse
    {
		public bool LoginCancelled = false;
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CustomerServicePhoneNumber { get; set; }
        public int OrderCount { get; set; }
        public string SelectedServiceType { get; set; }
        public string Cohort { get; set; }
        public int TotalOrderCount { get; set; }
        public string FdUserId { get; set; }
        public string ERPCustomerPK { get; set; }
        public bool OnMailingList { get; set; }
		public int ItemsInCartCount { get; set; }
		public bool ChefTable { get; set; }
		public bool BrowseEnabled { get; set; }
        public bool TCAcknowledge { get; set; }
        public UnavailabilityData UnavaialabilityData { get; set; }
        public bool PurchaseDlvPassEligible { get; set; }
        public bool ShowDeliveryPassBanner { get; set; }
        public bool FDXDPEnabled { get; set; }
        public int FDXOrderCount { get; set; }
        public string DPFreeDeliveryPromoWarning1 { get; set; }
        public string DPFreeDeliveryPromoWarning2 { get; set; }

    }

	[Endpoint("/{username}/logout/", HttpMethod.Post)]
	public class LogoutRequest : FdRequest
	{
	}

	public class LogoutResponse : FdResponse
	{
	}
}
