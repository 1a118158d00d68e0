using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Obrafen.Visitor.Api.Internal;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api.Internal {
	public class OpenEventArgs : EventArgs {

		private VisitorMessageProcessor p0;

		public OpenEventArgs (VisitorMessageProcessor p0)
		{
			this.p0 = p0;
		}

		public VisitorMessageProcessor P0 {
			get { return p0; }
		}
	}
}
