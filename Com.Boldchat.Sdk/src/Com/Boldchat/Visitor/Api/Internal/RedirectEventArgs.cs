/*
 * Carries a string and a VisitorMessageProcessor to an event handler as P0 and P1. The string is
 * declared nullable, so handlers must allow P0 to be null.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class RedirectEventArgs : EventArgs {

		private string? p0;
		private VisitorMessageProcessor p1;

		public RedirectEventArgs (string? p0, VisitorMessageProcessor p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public string? P0 {
			get { return p0; }
		}

		public VisitorMessageProcessor P1 {
			get { return p1; }
		}
	}
}
