using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace EvdeRio.Tests
{
	/// <summary>
	/// A test's own HTTP listener on a free loopback port: records each request and answers with
	/// what the test's handler returns (body, and an optional Set-Cookie).
	/// </summary>
	public sealed class LoopbackServer : IDisposable
	{
		public sealed class Received
		{
			public string Method, Path, Query, Body, Cookie;
		}

		readonly HttpListener _listener = new HttpListener();
		/// <summary>
		/// Called once per request, after that request is recorded; a null body is sent as "{}",
		/// and a null cookie sends no Set-Cookie header.
		/// </summary>
		readonly Func<Received, (string body, string setCookie)> _handler;
		/// <summary>
		/// Filled from the listener's loop, so adds happen under a lock on this list.
		/// </summary>
		public readonly List<Received> Requests = new List<Received>();
		public readonly string BaseUrl;

		public LoopbackServer(Func<Received, (string body, string setCookie)> handler)
		{
			_handler = handler;
			// Binding to port 0 lets the OS pick a free port; the probe is stopped so HttpListener
			// can take that port.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// Clients get the API path, while the prefix covers the whole port, so any path on it
			// reaches the loop.
			BaseUrl = "http://127.0.0.1:" + port + "/mobileapi/v/1";
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_listener.Start();
			Task.Run(Loop);
		}

		async Task Loop()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				// Once Dispose stops the listener, the pending wait throws and the loop ends
				// quietly.
				try { context = await _listener.GetContextAsync(); }
				catch { return; }
				var request = new Received
				{
					Method = context.Request.HttpMethod,
					Path = context.Request.Url.AbsolutePath,
					Query = context.Request.Url.Query,
					Body = new StreamReader(context.Request.InputStream).ReadToEnd(),
					Cookie = context.Request.Headers["Cookie"],
				};
				lock (Requests)
					Requests.Add(request);
				var (body, setCookie) = _handler(request);
				if (setCookie != null)
					context.Response.Headers.Add("Set-Cookie", setCookie);
				var bytes = System.Text.Encoding.UTF8.GetBytes(body ?? "{}");
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			_listener.Stop();
			_listener.Close();
		}
	}
}
