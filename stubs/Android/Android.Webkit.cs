// Stand-in for the Android platform (device not available here): Android.Webkit, a web view that keeps the URL or HTML it was given and tells its client the page started and finished (nothing is drawn; a page on this machine is fetched, its requests shown to the client, its form filled and sent as a user does).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit {

	public enum CacheModes { Default = -1, NoCache = 2, CacheElseNetwork = 1, CacheOnly = 3 }
	public enum MixedContentHandling { AlwaysAllow = 0, NeverAllow = 1, CompatibilityMode = 2 }

	[Register ("android/webkit/WebSettings", DoNotGenerateAcw = true)]
	public abstract partial class WebSettings : Java.Lang.Object {
		public virtual bool JavaScriptEnabled { get; set; }
		public virtual bool DomStorageEnabled { get; set; }
		public virtual bool LoadsImagesAutomatically { get; set; } = true;
		public virtual bool LoadWithOverviewMode { get; set; }
		public virtual bool UseWideViewPort { get; set; }
		public virtual bool BuiltInZoomControls { get; set; }
		public virtual bool DisplayZoomControls { get; set; }
		public virtual bool JavaScriptCanOpenWindowsAutomatically { get; set; }
		public virtual bool AllowFileAccess { get; set; }
		public virtual bool AllowContentAccess { get; set; }
		public virtual int DefaultFontSize { get; set; } = 16;
		public virtual int MinimumFontSize { get; set; } = 8;
		public virtual int MinimumLogicalFontSize { get; set; } = 8;
		public virtual int TextZoom { get; set; } = 100;
		public virtual CacheModes CacheMode { get; set; } = CacheModes.Default;
		public virtual MixedContentHandling MixedContentMode { get; set; }
		public virtual string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 10; Device) EvdeRio";
		public virtual string DefaultTextEncodingName { get; set; } = "UTF-8";
		public virtual void SetSupportZoom (bool support) { }
		public virtual void SetSupportMultipleWindows (bool support) { }
		public virtual void SetAppCacheEnabled (bool flag) { }
		public virtual void SetRenderPriority (RenderPriority priority) { }

		public enum RenderPriority { Normal = 0, High = 1, Low = 2 }
	}

	sealed class DeviceWebSettings : WebSettings {
	}

	/// <summary>A web view: URL, data and history kept; loading tells the client OnPageStarted/OnPageFinished on the UI thread.</summary>
	[Register ("android/webkit/WebView", DoNotGenerateAcw = true)]
	public partial class WebView : Android.Widget.AbsoluteLayout {
		WebViewClient client;
		readonly List<string> history = new List<string> ();

		protected WebView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public WebView (Context context) : base (context) { }
		public WebView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public WebView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }

		public WebSettings Settings { get; } = new DeviceWebSettings ();
		public string Url { get; private set; }
		public string OriginalUrl => Url;
		/// <summary>The HTML given through LoadData/LoadDataWithBaseURL (null after LoadUrl).</summary>
		public string Data { get; private set; }
		public string Title { get; private set; }
		public int Progress { get; private set; }
		public WebViewClient WebViewClient => client;
		public WebChromeClient WebChromeClient { get; private set; }
		/// <summary>
		/// These are fixed here; on Android they follow the rendered page and the zoom.
		/// </summary>
		public int ContentHeight => 0;
		public float Scale => 1f;
		public bool CanGoBack () => history.Count > 1;
		/// <summary>
		/// Always false here, and GoForward does nothing, whereas Android allows going forward
		/// after GoBack.
		/// </summary>
		public bool CanGoForward () => false;
		public static void SetWebContentsDebuggingEnabled (bool enabled) { }

		public virtual void SetWebViewClient (WebViewClient client) => this.client = client;
		public virtual void SetWebChromeClient (WebChromeClient client) => WebChromeClient = client;
		public void SetInitialScale (int scaleInPercent) { }
		public void SetDownloadListener (IDownloadListener listener) { }
		public void AddJavascriptInterface (Java.Lang.Object @object, string name) { }
		public void RemoveJavascriptInterface (string name) { }
		/// <summary>
		/// The script is never run here: the callback always gets the string "null" on a later
		/// UI-thread turn, unlike Android, which runs the script in the page and passes back its
		/// JSON-encoded result.
		/// </summary>
		public void EvaluateJavascript (string script, IValueCallback resultCallback) => Post (() => resultCallback?.OnReceiveValue (new Java.Lang.String ("null")));

		public virtual void LoadUrl (string url)
		{
			// A "javascript:" URL is dropped here, while Android runs it in the current page.
			if (url != null && url.StartsWith ("javascript:"))
				return;
			if (client != null && history.Count > 0 && client.ShouldOverrideUrlLoading (this, url))
				return;
			Data = null;
			Navigate ("GET", url, null);
		}

		/// <summary>The page fetched for the URL (null if none: the device reaches only this machine, so pages elsewhere stay unfetched).</summary>
		public string Html { get; private set; }

		/// <summary>The fields of the page's form (inputs and selects), as a user fills them.</summary>
		public IReadOnlyList<FormField> FormFields { get; private set; } = new FormField [0];

		/// <summary>The page form's submit buttons.</summary>
		public IReadOnlyList<FormButton> FormButtons { get; private set; } = new FormButton [0];

		public sealed class FormField {
			public string Name { get; internal set; }
			public string Value { get; set; }
		}

		public sealed class FormButton {
			internal WebView View;
			internal string Name, Value;
			public string Text { get; internal set; }
			/// <summary>A tap on the button: the form is sent (POST to its action) and the answer followed.</summary>
			public void Press () => View.SubmitForm (this);
		}

		string formAction;

		void SubmitForm (FormButton button)
		{
			var fields = FormFields.Select (f => new KeyValuePair<string, string> (f.Name, f.Value ?? "")).ToList ();
			if (button.Name != null)
				fields.Add (new KeyValuePair<string, string> (button.Name, button.Value ?? ""));
			Navigate ("POST", new Uri (new Uri (Url), formAction ?? "").ToString (), fields);
		}

		/// <summary>
		/// Each request (the page, then each redirect) goes through the client's ShouldInterceptRequest, as on a
		/// device; a page on this machine is fetched, its form read.
		/// </summary>
		void Navigate (string method, string url, List<KeyValuePair<string, string>> form)
		{
			Html = null;
			FormFields = new FormField [0];
			FormButtons = new FormButton [0];
			for (var hops = 0; hops < 10; hops++) {
				var intercepted = client?.ShouldInterceptRequest (this, new DeviceWebRequest (url, method));
				// Only http or https loopback URLs are fetched, and a response from
				// ShouldInterceptRequest is not read at all, so Html stays null. Android fetches
				// any reachable URL and renders an intercepted response.
				if (intercepted != null || !Uri.TryCreate (url, UriKind.Absolute, out var uri) || !(uri.Scheme == "http" || uri.Scheme == "https") || !uri.IsLoopback)
					break;
				HttpResponseMessageLite answer;
				try {
					answer = System.Threading.Tasks.Task.Run (() => Fetch (method, uri, form)).GetAwaiter ().GetResult ();
				} catch (Exception) {
					break;
				}
				if (answer.Location != null) {
					url = new Uri (uri, answer.Location).ToString ();
					method = "GET";
					form = null;
					continue;
				}
				Html = answer.Body;
				ReadForm (Html);
				break;
			}
			// Load runs even when the fetch failed or was skipped, and OnReceivedError is never
			// called, unlike Android, which reports a failed load through OnReceivedError.
			Load (url);
		}

		sealed class HttpResponseMessageLite {
			public string Location, Body;
		}

		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient (new System.Net.Http.HttpClientHandler { AllowAutoRedirect = false });

		static async System.Threading.Tasks.Task<HttpResponseMessageLite> Fetch (string method, Uri uri, List<KeyValuePair<string, string>> form)
		{
			using (var answer = method == "POST" ? await http.PostAsync (uri, new System.Net.Http.FormUrlEncodedContent (form ?? new List<KeyValuePair<string, string>> ())) : await http.GetAsync (uri)) {
				var location = (int) answer.StatusCode >= 300 && (int) answer.StatusCode < 400 ? answer.Headers.Location?.ToString () : null;
				return new HttpResponseMessageLite { Location = location, Body = location == null ? await answer.Content.ReadAsStringAsync () : null };
			}
		}

		static string Attribute (string tag, string name)
		{
			var m = Regex.Match (tag, "\\b" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			return m.Success ? WebUtility.HtmlDecode (m.Groups [1].Value) : null;
		}

		void ReadForm (string html)
		{
			var formMatch = Regex.Match (html ?? "", "<form\\b([^>]*)>(.*?)</form>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if (!formMatch.Success)
				return;
			formAction = Attribute (formMatch.Groups [1].Value, "action");
			var body = formMatch.Groups [2].Value;
			FormFields = Regex.Matches (body, "<input\\b[^>]*>|<select\\b[^>]*>.*?</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
				.Cast<Match> ().Select (m => new FormField {
					Name = Attribute (Regex.Match (m.Value, "^<[^>]*>").Value, "name"),
					// A select starts on its first option.
					Value = m.Value.StartsWith ("<select", StringComparison.OrdinalIgnoreCase) ? Attribute (Regex.Match (m.Value, "<option\\b[^>]*>", RegexOptions.IgnoreCase).Value, "value") : Attribute (m.Value, "value"),
				}).Where (f => f.Name != null).ToList ();
			FormButtons = Regex.Matches (body, "<button\\b([^>]*)>(.*?)</button>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
				.Cast<Match> ().Select (m => new FormButton { View = this, Name = Attribute (m.Groups [1].Value, "name"), Value = Attribute (m.Groups [1].Value, "value"), Text = WebUtility.HtmlDecode (Regex.Replace (m.Groups [2].Value, "<[^>]*>", "")).Trim () }).ToList ();
		}

		sealed class DeviceWebRequest : Java.Lang.Object, IWebResourceRequest {
			public DeviceWebRequest (string url, string method) { Url = Android.Net.Uri.Parse (url); Method = method; }
			public Android.Net.Uri Url { get; }
			public string Method { get; }
			public bool IsForMainFrame => true;
			public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string> ();
		}

		/// <summary>
		/// The extra headers are ignored here; Android sends them with the request.
		/// </summary>
		public virtual void LoadUrl (string url, IDictionary<string, string> additionalHttpHeaders) => LoadUrl (url);
		/// <summary>
		/// postData is ignored and the URL is loaded with GET, whereas Android sends postData in a
		/// POST.
		/// </summary>
		public void PostUrl (string url, byte [] postData) => LoadUrl (url);

		public virtual void LoadData (string data, string mimeType, string encoding)
		{
			// As Android's: "base64" content is decoded, any other is taken as it is.
			Data = encoding == "base64" ? System.Text.Encoding.UTF8.GetString (System.Convert.FromBase64String (data)) : data;
			Load ("data:" + (mimeType ?? "text/html") + "," );
		}

		public virtual void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Data = data;
			// historyUrl is ignored, and baseUrl (or "about:blank") goes into the history. Android
			// uses historyUrl as the history entry.
			Load (baseUrl ?? "about:blank");
		}

		void Load (string url)
		{
			Url = url;
			history.Add (url);
			Progress = 0;
			var title = Data != null ? System.Text.RegularExpressions.Regex.Match (Data, "<title>(.*?)</title>", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Groups [1].Value : null;
			Post (() => {
				if (Url != url)
					return;
				client?.OnPageStarted (this, url, null);
				Progress = 100;
				// The title is stored, but WebChromeClient.OnReceivedTitle is never called, unlike
				// on Android.
				Title = string.IsNullOrEmpty (title) ? url : title;
				WebChromeClient?.OnProgressChanged (this, 100);
				client?.OnPageFinished (this, url);
			});
		}

		public void Reload () { if (Url != null) Load (Url); }
		public void StopLoading () { }
		public void GoBack ()
		{
			if (history.Count < 2)
				return;
			history.RemoveAt (history.Count - 1);
			var url = history [history.Count - 1];
			history.RemoveAt (history.Count - 1);
			Load (url);
		}
		public void GoForward () { }
		public void ClearHistory () => history.Clear ();
		public void ClearCache (bool includeDiskFiles) { }
		public void ClearFormData () { }
		public void OnPause () { }
		public void OnResume () { }
		public void Destroy () { }
	}

	[Register ("android/webkit/WebViewClient", DoNotGenerateAcw = true)]
	public partial class WebViewClient : Java.Lang.Object {
		protected WebViewClient (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public WebViewClient () { }

		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
		public virtual bool ShouldOverrideUrlLoading (WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading (view, request?.Url?.ToString ());
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished (WebView view, string url) { }
		public virtual void OnLoadResource (WebView view, string url) { }
		public virtual WebResourceResponse ShouldInterceptRequest (WebView view, IWebResourceRequest request) => null;
		public virtual WebResourceResponse ShouldInterceptRequest (WebView view, string url) => null;
		public virtual void OnReceivedError (WebView view, IWebResourceRequest request, WebResourceError error) { }
		public virtual void OnReceivedError (WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl) { }
		public virtual void OnReceivedHttpError (WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }
		public virtual void OnReceivedSslError (WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) => handler?.Cancel ();
	}

	public enum ClientError { Unknown = -1, HostLookup = -2, Connect = -6, Timeout = -8 }

	[Register ("android/webkit/WebChromeClient", DoNotGenerateAcw = true)]
	public partial class WebChromeClient : Java.Lang.Object {
		public virtual void OnProgressChanged (WebView view, int newProgress) { }
		public virtual void OnReceivedTitle (WebView view, string title) { }
		public virtual bool OnJsAlert (WebView view, string url, string message, JsResult result) => false;
	}

	[Register ("android/webkit/JsResult", DoNotGenerateAcw = true)]
	public partial class JsResult : Java.Lang.Object {
		public void Confirm () { }
		public void Cancel () { }
	}

	public interface IWebResourceRequest : IJavaObject, Java.Interop.IJavaPeerable {
		Android.Net.Uri Url { get; }
		string Method { get; }
		bool IsForMainFrame { get; }
		IDictionary<string, string> RequestHeaders { get; }
	}

	public interface IValueCallback : IJavaObject, Java.Interop.IJavaPeerable {
		void OnReceiveValue (Java.Lang.Object value);
	}

	public interface IDownloadListener : IJavaObject, Java.Interop.IJavaPeerable {
		void OnDownloadStart (string url, string userAgent, string contentDisposition, string mimetype, long contentLength);
	}

	[Register ("android/webkit/WebResourceResponse", DoNotGenerateAcw = true)]
	public partial class WebResourceResponse : Java.Lang.Object {
		public WebResourceResponse (string mimeType, string encoding, System.IO.Stream data) { MimeType = mimeType; Encoding = encoding; Data = data; }
		public string MimeType { get; set; }
		public string Encoding { get; set; }
		public System.IO.Stream Data { get; set; }
		public int StatusCode { get; private set; } = 200;
	}

	[Register ("android/webkit/WebResourceError", DoNotGenerateAcw = true)]
	public abstract partial class WebResourceError : Java.Lang.Object {
		public abstract ClientError ErrorCode { get; }
	}

	[Register ("android/webkit/SslErrorHandler", DoNotGenerateAcw = true)]
	public partial class SslErrorHandler : Java.Lang.Object {
		public virtual void Proceed () { }
		public virtual void Cancel () { }
	}

	[Register ("android/webkit/CookieManager", DoNotGenerateAcw = true)]
	public abstract partial class CookieManager : Java.Lang.Object {
		public static CookieManager Instance { get; } = new DeviceCookies ();
		public abstract void SetAcceptCookie (bool accept);
		public abstract void SetCookie (string url, string value);
		public abstract string GetCookie (string url);
		public abstract void RemoveAllCookie ();
		public abstract void Flush ();

		sealed class DeviceCookies : CookieManager {
			readonly Dictionary<string, string> cookies = new Dictionary<string, string> ();
			public override void SetAcceptCookie (bool accept) { }
			/// <summary>
			/// The whole value is stored under the exact URL string and replaces any earlier one.
			/// Android's CookieManager parses each cookie and adds it to the others for that site,
			/// and GetCookie returns every cookie that matches the URL's domain and path.
			/// </summary>
			public override void SetCookie (string url, string value) => cookies [url ?? ""] = value;
			public override string GetCookie (string url) => cookies.TryGetValue (url ?? "", out var v) ? v : null;
			public override void RemoveAllCookie () => cookies.Clear ();
			public override void Flush () { }
		}
	}
}

namespace Android.Widget {

	[Register ("android/widget/AbsoluteLayout", DoNotGenerateAcw = true)]
	public partial class AbsoluteLayout : ViewGroup {
		protected AbsoluteLayout (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public AbsoluteLayout (Context context) : base (context) { }
		public AbsoluteLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public AbsoluteLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
	}
}

namespace Android.Net.Http {

	[Register ("android/net/http/SslError", DoNotGenerateAcw = true)]
	public partial class SslError : Java.Lang.Object {
		public string Url { get; set; }
		public int PrimaryError { get; set; }
	}
}
