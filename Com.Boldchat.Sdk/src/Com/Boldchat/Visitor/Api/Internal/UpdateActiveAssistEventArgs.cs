/*
 * Carries a long and a JSONObject to an event handler as P0 and P1, in constructor order. Neither
 * value is checked or changed.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class UpdateActiveAssistEventArgs : EventArgs {

		private long p0;
		private JSONObject p1;

		public UpdateActiveAssistEventArgs (long p0, JSONObject p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		public long P0 {
			get { return p0; }
		}

		public JSONObject P1 {
			get { return p1; }
		}
	}
}
