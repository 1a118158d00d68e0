// Stand-in for the shop's mobile API server, which can't be had here: what it holds in memory (accounts, sessions, carts), lost when it stops.
namespace ApiServer
{
	public class Account
	{
		public string Email, Password, FirstName, LastName;
		public string UserId, CustomerPK;
		public bool TermsAcknowledged = true;
		public CartState Cart = new CartState();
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
		public CartState AnonymousCart = new CartState();

		/// <summary>
		/// A signed-in user's cart is the account's; before that the session's own.
		/// </summary>
		public CartState Cart => User?.Cart ?? AnonymousCart;
	}

	public class CartLine
	{
		public long Id;
		public string ProductId, SalesUnit;
		public decimal Quantity;
	}

	public class CartState
	{
		public List<CartLine> Lines = new List<CartLine>();
		public decimal Tip, Donation;
		public string PromoCode;
	}

	public class State
	{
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
