/*
 * Tracks network reachability in static state. The first IsNetworkAvailable call registers a
 * CONNECTIVITY_CHANGE receiver and reads the active network. After that, each broadcast updates
 * connectionStatus and raises NetworkReachabilityChanged. WaitForNetworkConnection is completed
 * with true when a check finds a connection, and replaced with a fresh source when a check finds
 * none, so awaiters wait for the next connection. The receiver never touches it; only
 * IsNetworkAvailable does.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Talvador.Core;

namespace Talvador.Droid.Shared
{
	public class NetworkConnectivity : IDisposable
    {
		/// <summary>
		/// The source is replaced, not reset, so callers must read this field again each time they
		/// wait.
		/// </summary>
		public static TaskCompletionSource<bool> WaitForNetworkConnection = new TaskCompletionSource<bool>();

		public class NetworkStatusEventArgs : EventArgs
		{
			public NetworkStatus Status
			{
				get;
				private set;
			}

			public NetworkStatusEventArgs(NetworkStatus status)
			{
				Status = status;
			}
		}

		public enum NetworkStatus
		{
			NotReachable,
			ReachableViaCarrierDataNetwork,
			ReachableViaWiFiNetwork
		}

		[BroadcastReceiver]
		public class NetworkStatusChangeBroadcastReceiver : BroadcastReceiver
		{
			public event EventHandler<NetworkStatus> ConnectionStatusChanged;

			public override void OnReceive(Context context, Intent intent)
			{
				var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
				var activeConnection = connectivityManager.ActiveNetworkInfo;

				// Any connected type other than Wi-Fi, such as mobile, counts as carrier data.
				connectionStatus = NetworkStatus.NotReachable;
				if ((activeConnection != null) && activeConnection.IsConnected)
				{
					if (activeConnection.Type == ConnectivityType.Wifi)
					{
						connectionStatus = NetworkStatus.ReachableViaWiFiNetwork;
					}
					else
					{
						connectionStatus = NetworkStatus.ReachableViaCarrierDataNetwork;
					}
				}

				if (ConnectionStatusChanged != null)
				{
					ConnectionStatusChanged(this, connectionStatus);
				}
			}
		}

		public static NetworkStatus connectionStatus
		{
			get;
			private set;
		}

		private static NetworkStatusChangeBroadcastReceiver networkBroadcastReceiver;

		private static NetworkStatus networkStatus;
		private static bool networkAvailable;

		public static event EventHandler<NetworkStatusEventArgs> NetworkReachabilityChanged;

		public static bool IsNetworkAvailable()
		{
			if (networkBroadcastReceiver == null)
			{
				networkAvailable = false;
				var context = Android.App.Application.Context;
				networkBroadcastReceiver = new NetworkStatusChangeBroadcastReceiver();
				networkBroadcastReceiver.ConnectionStatusChanged += NetworkStatusChanged;
				context.RegisterReceiver(networkBroadcastReceiver, new IntentFilter("android.net.conn.CONNECTIVITY_CHANGE"));

				var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
				var activeConnection = connectivityManager.ActiveNetworkInfo;
				connectionStatus = NetworkStatus.NotReachable;
				if ((activeConnection != null) && activeConnection.IsConnected)
				{
					networkAvailable = true;
					if (activeConnection.Type == ConnectivityType.Wifi)
					{
						connectionStatus = NetworkStatus.ReachableViaWiFiNetwork;
					}
					else
					{
						connectionStatus = NetworkStatus.ReachableViaCarrierDataNetwork;
					}
				}

				if (networkAvailable)
				{
					if (!WaitForNetworkConnection.Task.IsCompleted)
					{
						WaitForNetworkConnection.SetResult(true);
					}
				}
				else
				{
					if (WaitForNetworkConnection.Task.IsCompleted)
					{
						WaitForNetworkConnection = new TaskCompletionSource<bool>();
					}
				}

				networkStatus = connectionStatus;
			}
			// Later calls rely on connectionStatus as kept current by the receiver, without
			// querying the connectivity manager again.
			var available = connectionStatus != NetworkStatus.NotReachable;
			if (available)
			{
				if (!WaitForNetworkConnection.Task.IsCompleted)
				{
					WaitForNetworkConnection.SetResult(true);
					return available;
				}
			}
			else 
			{
				// A finished source cannot be reset, so a new one is created for the next wait.
				if (WaitForNetworkConnection.Task.IsCompleted)
				{
					WaitForNetworkConnection = new TaskCompletionSource<bool>();
				}
			}

			return available;
		}

		static void NetworkStatusChanged(object sender, NetworkStatus e)
		{
			networkStatus = e;
			if (NetworkReachabilityChanged != null)
			{
				// The sender is passed as null, so handlers cannot tell which receiver raised the
				// change.
				NetworkReachabilityChanged(null, new NetworkStatusEventArgs(e));
			}
		}

		/// <summary>
		/// Throws if no receiver is registered. Clearing the field makes the next
		/// IsNetworkAvailable register a new one.
		/// </summary>
		public void Dispose()
		{
			if (networkBroadcastReceiver == null)
			{
				throw new InvalidOperationException("Network status monitoring not active.");
			}

			Android.App.Application.Context.UnregisterReceiver(networkBroadcastReceiver);
			networkBroadcastReceiver.ConnectionStatusChanged -= NetworkStatusChanged;
			networkBroadcastReceiver = null;
		}
	}
}
