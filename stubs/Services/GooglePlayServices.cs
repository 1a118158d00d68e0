// Stand-in for Google Play services (not on this device, not rebuilt here): every client's connection fails with "service missing" and no resolution, so sign-in ends unavailable, there is no location and no advertising id.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Common;
using Android.Gms.Common.Apis;

namespace Android.Gms.Common
{
	/// <summary>The outcome of a failed connection.</summary>
	public class ConnectionResult : Java.Lang.Object
	{
		public const int ServiceMissing = 1;

		public ConnectionResult(int errorCode)
		{
			ErrorCode = errorCode;
		}

		public int ErrorCode { get; }

		/// <summary>Nothing the user can do fixes a missing service.</summary>
		public bool HasResolution => false;

		public void StartResolutionForResult(Activity activity, int requestCode)
		{
			throw new InvalidOperationException("This connection result has no resolution.");
		}
	}

	public class GooglePlayServicesNotAvailableException : Java.Lang.Exception
	{
		public GooglePlayServicesNotAvailableException(int errorCode) : base("Google Play services are not available.")
		{
			ErrorCode = errorCode;
		}

		public int ErrorCode { get; }
	}
}

namespace Android.Gms.Common.Apis
{
	/// <summary>A Google Play services API a client asks for.</summary>
	public class Api : Java.Lang.Object
	{
		public Api(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class Scope : Java.Lang.Object
	{
		public Scope(string scopeUri)
		{
			ScopeUri = scopeUri;
		}

		public string ScopeUri { get; }
	}

	/// <summary>
	/// A client of Google Play services. Connect starts a connection that fails (posted to the main
	/// thread, as the callbacks are): Google Play services are missing on this device.
	/// </summary>
	public class GoogleApiClient : Java.Lang.Object
	{
		public interface IConnectionCallbacks
		{
			void OnConnected(Bundle connectionHint);

			void OnConnectionSuspended(int cause);
		}

		public interface IOnConnectionFailedListener
		{
			void OnConnectionFailed(ConnectionResult result);
		}

		readonly List<IConnectionCallbacks> connectionCallbacks;
		readonly List<IOnConnectionFailedListener> failedListeners;

		GoogleApiClient(List<IConnectionCallbacks> connectionCallbacks, List<IOnConnectionFailedListener> failedListeners)
		{
			this.connectionCallbacks = connectionCallbacks;
			this.failedListeners = failedListeners;
		}

		public bool IsConnected => false;

		public bool IsConnecting { get; private set; }

		public bool HasConnectedApi(Api api) => false;

		/// <summary>Starts connecting; a call while connecting changes nothing.</summary>
		public void Connect()
		{
			if (IsConnecting)
				return;
			IsConnecting = true;
			new Handler(Looper.MainLooper).Post(() =>
			{
				if (!IsConnecting)
					return;
				IsConnecting = false;
				var result = new ConnectionResult(ConnectionResult.ServiceMissing);
				foreach (var listener in failedListeners.ToArray())
					listener.OnConnectionFailed(result);
			});
		}

		public void Disconnect()
		{
			IsConnecting = false;
		}

		public void Reconnect()
		{
			Disconnect();
			Connect();
		}

		public class Builder
		{
			readonly List<IConnectionCallbacks> connectionCallbacks = new List<IConnectionCallbacks>();
			readonly List<IOnConnectionFailedListener> failedListeners = new List<IOnConnectionFailedListener>();

			public Builder(Context context)
			{
			}

			public Builder AddApi(Api api) => this;

			public Builder AddScope(Scope scope) => this;

			public Builder AddScopeNames(string[] scopeNames) => this;

			public Builder AddConnectionCallbacks(IConnectionCallbacks callbacks)
			{
				connectionCallbacks.Add(callbacks);
				return this;
			}

			public Builder AddOnConnectionFailedListener(IOnConnectionFailedListener listener)
			{
				failedListeners.Add(listener);
				return this;
			}

			public GoogleApiClient Build() => new GoogleApiClient(connectionCallbacks, failedListeners);
		}
	}
}

namespace Android.Gms.Auth
{
	public class GooglePlayServicesAvailabilityException : Java.Lang.Exception
	{
		public GooglePlayServicesAvailabilityException(string message) : base(message)
		{
		}
	}

	public static class GoogleAuthUtil
	{
		/// <summary>No account is signed in through Google Play services here, so there is no token.</summary>
		public static string GetToken(Context context, string accountName, string scope) => null;
	}
}

namespace Android.Gms.Plus
{
	public interface IAccount
	{
		string GetAccountName(GoogleApiClient client);

		System.Threading.Tasks.Task RevokeAccessAndDisconnect(GoogleApiClient client);
	}

	public static class PlusClass
	{
		public static readonly Api API = new Api("Plus.API");
		public static readonly Scope ScopePlusLogin = new Scope("https://www.googleapis.com/auth/plus.login");
		public static readonly Scope ScopePlusProfile = new Scope("https://www.googleapis.com/auth/plus.me");
		public static readonly IAccount AccountApi = new NoAccount();

		/// <summary>No client ever connects, so there is no account name, and revoking just disconnects.</summary>
		class NoAccount : IAccount
		{
			public string GetAccountName(GoogleApiClient client) => null;

			public System.Threading.Tasks.Task RevokeAccessAndDisconnect(GoogleApiClient client)
			{
				client?.Disconnect();
				return System.Threading.Tasks.Task.CompletedTask;
			}
		}
	}
}

namespace Android.Gms.Location
{
	public interface ILocationListener
	{
		void OnLocationChanged(Android.Locations.Location location);
	}

	public class LocationRequest : Java.Lang.Object
	{
		public const int PriorityHighAccuracy = 100;

		public long Interval { get; private set; }
		public long FastestInterval { get; private set; }
		public int Priority { get; private set; }

		public LocationRequest SetInterval(long millis)
		{
			Interval = millis;
			return this;
		}

		public LocationRequest SetFastestInterval(long millis)
		{
			FastestInterval = millis;
			return this;
		}

		public LocationRequest SetPriority(int priority)
		{
			Priority = priority;
			return this;
		}
	}

	public interface IFusedLocationProviderApi
	{
		void RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener);

		void RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener);
	}

	public static class LocationServices
	{
		public static readonly Api API = new Api("LocationServices.API");

		public static readonly IFusedLocationProviderApi FusedLocationApi = new NoLocation();

		/// <summary>There is no location here: a request never gets a fix.</summary>
		class NoLocation : IFusedLocationProviderApi
		{
			public void RequestLocationUpdates(GoogleApiClient client, LocationRequest request, ILocationListener listener)
			{
			}

			public void RemoveLocationUpdates(GoogleApiClient client, ILocationListener listener)
			{
			}
		}
	}
}

namespace Android.Gms.Maps.Model
{
	public class LatLng : Java.Lang.Object
	{
		public LatLng(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
	}

	public class LatLngBounds : Java.Lang.Object
	{
		public LatLngBounds(LatLng southwest, LatLng northeast)
		{
			Southwest = southwest;
			Northeast = northeast;
		}

		public LatLng Southwest { get; }
		public LatLng Northeast { get; }
	}
}

namespace Android.Gms.Tasks
{
	public interface IOnSuccessListener
	{
		void OnSuccess(Java.Lang.Object result);
	}

	/// <summary>A task that is already done: a success listener hears its result at once.</summary>
	public class Task : Java.Lang.Object
	{
		readonly Java.Lang.Object result;

		public Task(Java.Lang.Object result)
		{
			this.result = result;
		}

		public bool IsSuccessful => true;

		public Task AddOnSuccessListener(Activity activity, IOnSuccessListener listener)
		{
			listener.OnSuccess(result);
			return this;
		}
	}
}

namespace Google.Ads.Identifier
{
	public static class AdvertisingIdClient
	{
		public class Info : Java.Lang.Object
		{
			public string Id { get; set; }

			public bool IsLimitAdTrackingEnabled { get; set; }
		}

		/// <summary>There is no advertising id on this device.</summary>
		public static Info GetAdvertisingIdInfo(Context context) => null;
	}
}
