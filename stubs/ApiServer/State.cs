// Stand-in for the shop's mobile API server, which can't be had here: what it holds in memory (accounts, sessions, carts, orders), lost when it stops.
using BELLERIA.Data;

namespace ApiServer
{
	public partial class Account
	{
		public string Email, Password, FirstName, LastName;
		public string UserId, CustomerPK;
		public bool TermsAcknowledged = true;
		/// <summary>A Chef's Table member (the shop's own service flags its best customers): help lists the members' benefits.</summary>
		public bool ChefTable;
		public CartState Cart = new CartState();
		/// <summary>
		/// The DeliveryPass cart (DlvPassCart on the cart requests): one plan at most.
		/// </summary>
		public CartState PassCart = new CartState();

		/// <summary>
		/// Orders placed, oldest first; MyItems and past purchases read their lines.
		/// </summary>
		public List<PlacedOrder> Orders = new List<PlacedOrder>();
		/// <summary>
		/// DeliveryPass purchases (orders of a plan alone), apart from the grocery orders.
		/// </summary>
		public List<PlacedOrder> PassOrders = new List<PlacedOrder>();
		public List<Address> Addresses = new List<Address>();
		public List<Payment> Payments = new List<Payment>();
		public List<IssuedCredit> Credits = new List<IssuedCredit>();
		public PassState Pass = new PassState();

		/// <summary>
		/// The reservation made outside checkout (account/timeslots/reserve).
		/// </summary>
		public long? ReservedTimeslotId, ReservedAddressId;
		/// <summary>
		/// While an order is modified, its lines are in Cart and the cart held before waits here.
		/// </summary>
		public long? ModifyingOrderId;
		public CartState CartBeforeModify;
		public bool ModifyOverlayDismissed;

		public bool AgeVerified, HealthWarningAcknowledged;
		public string MobileNumber;
		public bool OrderNotices, OrderExceptions, Offers, EmailSubscribed, GoGreen;
		public Dictionary<string, int> FeatureImpressions = new Dictionary<string, int>();
		public List<ContactMessage> Messages = new List<ContactMessage>();
	}

	/// <summary>
	/// A placed order: what was bought (Lines: product ids, sales units, quantities) and the
	/// checkout it went through. Status comes from the clock (OrderRoutes.StatusOf).
	/// </summary>
	public class PlacedOrder
	{
		public long Id;
		public DateTime PlacedAt;
		public List<CartLine> Lines = new List<CartLine>();
		public decimal Tip, Donation;
		public string PromoCode;
		public List<string> ClippedCoupons = new List<string>();
		public long AddressId, PaymentId;
		/// <summary>
		/// Copies as they were when ordered (the book may change later).
		/// </summary>
		public Address Address;
		public Payment Payment;
		public Timeslot Slot;
		public bool Express, Canceled, PassOnly;
		/// <summary>
		/// Store credit the order took, given back if it is canceled.
		/// </summary>
		public List<KeyValuePair<IssuedCredit, decimal>> CreditsTaken = new List<KeyValuePair<IssuedCredit, decimal>>();
		public int ModifyCount;
		/// <summary>
		/// The totals as charged when placed (or last modified).
		/// </summary>
		public CartDetail Detail;
	}

	public class PassState
	{
		public string PlanId;
		public DateTime PurchaseDate, ExpDate;
		public decimal PricePaid;
		public long OrderId;
		public bool AutoRenew, FreeTrialUsed, OnFreeTrial;
	}

	public class IssuedCredit
	{
		public long OrderId;
		public decimal Amount;
		public string Note, Status;
		public DateTime Date;
		public List<SelfCreditOrderLineParam> Lines = new List<SelfCreditOrderLineParam>();
		/// <summary>
		/// What of the credit is left to take off later orders.
		/// </summary>
		public decimal Remaining;
	}

	/// <summary>
	/// A hosted payment form opened by InitHPF; once a card is entered it waits (by Uid and Code)
	/// for the app to complete it with AddHPF.
	/// </summary>
	public class HostedPaymentForm
	{
		public string Id, Owner, Type, Uid, Code;
		public Payment Payment;
		public bool Completed;
	}

	public class ContactMessage
	{
		public string Subject, OrderId, Message, Email, Phone;
		public DateTime Date;
	}

	public class Session
	{
		public string Id;
		public DateTime LastSeen;
		/// <summary>
		/// Null while nobody is signed in on this session.
		/// </summary>
		public Account User;
		public bool ExpressContextEnabled;
		/// <summary>
		/// The express callout is offered once a session.
		/// </summary>
		public bool ExpressCalloutShown;
		public CartState AnonymousCart = new CartState();
		/// <summary>
		/// The address a visitor gave before signing in (session/addanonymousaddress).
		/// </summary>
		public Address AnonymousAddress;
		/// <summary>
		/// Which cart the app works on: the last DlvPassCart flag it sent (GET requests carry none).
		/// </summary>
		public bool PassCartInUse;
		/// <summary>
		/// A visitor's alcohol health-warning acknowledgement (an account keeps its own).
		/// </summary>
		public bool HealthWarningAcknowledged;

		/// <summary>
		/// A signed-in user's cart is the account's; before that the session's own.
		/// </summary>
		public CartState Cart => User?.Cart ?? AnonymousCart;

		public CartState CartFor(bool passCart)
		{
			PassCartInUse = passCart;
			return passCart && User != null ? User.PassCart : Cart;
		}
	}

	public class CartLine
	{
		public long Id;
		public string ProductId, SalesUnit;
		public decimal Quantity;
		public Dictionary<string, string> Options;
	}

	public class CartState
	{
		public List<CartLine> Lines = new List<CartLine>();
		public decimal Tip, Donation;
		public string PromoCode;
		public List<string> ClippedCoupons = new List<string>();
		/// <summary>
		/// The checkout's choices: delivery address, reserved timeslot, payment method.
		/// </summary>
		public long? AddressId, TimeslotId, PaymentId;
		public long LastLineId;
		public List<long> RecentlyAdded = new List<long>();
	}

	public partial class State
	{
		/// <summary>
		/// The state of the server started last, for a test in the same process to reach.
		/// </summary>
		public static State Current { get; private set; }

		public State()
		{
			Current = this;
		}

		/// <summary>
		/// The server's clock. Tests move it on (ClockOffset) to see orders processed and delivered.
		/// </summary>
		public TimeSpan ClockOffset;
		public DateTime Now => DateTime.UtcNow + ClockOffset;

		long _lastId = 10000;
		/// <summary>
		/// Ids for orders, addresses, payment methods and cart lines: one counter, so never alike.
		/// </summary>
		public long NextId() => ++_lastId;

		/// <summary>
		/// Units left per product id, taken from Shop.Stock at start and lowered by each order.
		/// </summary>
		public readonly Dictionary<string, decimal> Stock = new Dictionary<string, decimal>(Shop.Stock);
		public readonly List<KeyValuePair<string, string>> EmailCaptures = new List<KeyValuePair<string, string>>();
		public readonly Dictionary<string, HostedPaymentForm> PaymentForms = new Dictionary<string, HostedPaymentForm>();
		/// <summary>
		/// Messages sent through contact us by visitors (an account keeps its own).
		/// </summary>
		public readonly List<ContactMessage> Messages = new List<ContactMessage>();

		/// <summary>
		/// Every order of every account, for the order tracker (which asks by number only).
		/// </summary>
		public IEnumerable<(Account Account, PlacedOrder Order)> AllOrders => Accounts.Values.SelectMany(a => a.Orders.Select(o => (a, o)));

		/// <summary>
		/// Idle time after which a session is gone and its cookie stale.
		/// </summary>
		public static TimeSpan SessionLifetime = TimeSpan.FromMinutes(30);

		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
		int _lastUserId = 1000;

		public Session FindSession(string id)
		{
			if (id == null || !Sessions.TryGetValue(id, out var session))
				return null;
			if (DateTime.UtcNow - session.LastSeen > SessionLifetime)
			{
				Sessions.Remove(id);
				return null;
			}
			session.LastSeen = DateTime.UtcNow;
			return session;
		}

		public Session NewSession()
		{
			var session = new Session { Id = Guid.NewGuid().ToString("N").ToUpperInvariant(), LastSeen = DateTime.UtcNow };
			Sessions[session.Id] = session;
			return session;
		}

		public Account AddAccount(string email, string password, string firstName, string lastName)
		{
			var id = ++_lastUserId;
			var account = new Account { Email = email, Password = password, FirstName = firstName, LastName = lastName, UserId = id.ToString(), CustomerPK = "ERP" + id };
			Accounts[email] = account;
			return account;
		}

		/// <summary>
		/// Signs the account in on the session; what the session's cart held moves into the account's.
		/// </summary>
		public void SignIn(Session session, Account account)
		{
			if (session.User != account)
			{
				account.Cart.Lines.AddRange(session.AnonymousCart.Lines);
				session.AnonymousCart = new CartState();
			}
			session.User = account;
		}
	}
}
