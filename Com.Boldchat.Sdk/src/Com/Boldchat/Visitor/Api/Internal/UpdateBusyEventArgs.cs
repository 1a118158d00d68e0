/*
 * Carries one JSONObject to an event handler. P0 returns the constructor's argument unchanged,
 * null included.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class UpdateBusyEventArgs : EventArgs {

		private JSONObject p0;

		public UpdateBusyEventArgs (JSONObject p0)
		{
			this.p0 = p0;
		}

		public JSONObject P0 {
			get { return p0; }
		}
	}
}
