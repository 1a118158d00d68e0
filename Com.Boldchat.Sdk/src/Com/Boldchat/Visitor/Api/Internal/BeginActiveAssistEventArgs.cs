/*
 * Carries one JSONObject to an event handler: the constructor stores it unchanged, null included,
 * and P0 returns that same reference.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Internal {
	public class BeginActiveAssistEventArgs : EventArgs {

		private JSONObject p0;

		public BeginActiveAssistEventArgs (JSONObject p0)
		{
			this.p0 = p0;
		}

		public JSONObject P0 {
			get { return p0; }
		}
	}
}
