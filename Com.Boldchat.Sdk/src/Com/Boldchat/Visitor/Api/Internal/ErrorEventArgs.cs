/*
 * Carries a Java.Lang.Exception and a VisitorMessageProcessor to an event handler as P0 and P1, in
 * constructor order. Neither is checked, so either may arrive as null.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class ErrorEventArgs : EventArgs {

		private Java.Lang.Exception p0;
		private VisitorMessageProcessor p1;

		public ErrorEventArgs (Java.Lang.Exception p0, VisitorMessageProcessor p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public Java.Lang.Exception P0 {
			get { return p0; }
		}

		public VisitorMessageProcessor P1 {
			get { return p1; }
		}
	}
}
