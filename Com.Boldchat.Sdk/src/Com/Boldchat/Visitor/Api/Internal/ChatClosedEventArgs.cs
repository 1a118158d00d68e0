/*
 * Carries one VisitorMessageProcessor to an event handler. The constructor stores it without
 * checks, null included, and P0 hands back that reference.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class ChatClosedEventArgs : EventArgs {

		private VisitorMessageProcessor p0;

		public ChatClosedEventArgs (VisitorMessageProcessor p0)
		{
			this.p0 = p0;
		}

		public VisitorMessageProcessor P0 {
			get { return p0; }
		}
	}
}
