/*
 * Carries one VisitorMessageProcessor to an event handler. P0 returns exactly what the constructor
 * received, including null, since nothing is checked.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class ReconnectingEventArgs : EventArgs {

		private VisitorMessageProcessor p0;

		public ReconnectingEventArgs (VisitorMessageProcessor p0)
		{
			this.p0 = p0;
		}

		public VisitorMessageProcessor P0 {
			get { return p0; }
		}
	}
}
