/*
 * Carries four values to an event handler, an int, a string, a bool and a VisitorMessageProcessor,
 * stored in constructor order as P0 to P3. Nothing is validated, so a null string or processor
 * passes through unchanged.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class CloseEventArgs : EventArgs {

		private int p0;
		private string p1;
		private bool p2;
		private VisitorMessageProcessor p3;

		public CloseEventArgs (int p0, string p1, bool p2, VisitorMessageProcessor p3)
		{
			this.p0 = p0;
			this.p1 = p1;
			this.p2 = p2;
			this.p3 = p3;
		}

		public int P0 {
			get { return p0; }
		}

		public string P1 {
			get { return p1; }
		}

		public bool P2 {
			get { return p2; }
		}

		public VisitorMessageProcessor P3 {
			get { return p3; }
		}
	}
}
