/*
 * Event data holding a single string, set once by the constructor and exposed read-only as P0.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class AutoMessageEventArgs : EventArgs {

		private string p0;

		public AutoMessageEventArgs (string p0)
		{
			this.p0 = p0;
		}

		public string P0 {
			get { return p0; }
		}
	}
}
