/*
 * Carries the two arguments of a failed post-chat submission, the form and a string, from the
 * listener callback to C# event handlers as read-only properties.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {

	// event args class for OnPostChatSubmitFailedHandler
	// event args class location 'path="/api/package[@name=\'com.boldchat.visitor.api\']/interface[@name=\'PostChatSubmitListener\']/method[@name=\'onPostChatSubmitFailed\']"'.
	public class PostChatSubmitFailedEventArgs : global::System.EventArgs {

		public PostChatSubmitFailedEventArgs (global::Com.Boldchat.Visitor.Api.Form? p0, string? p1)
		{
			// The values are stored as given, and either may be null.
			this.p0 = p0;
			this.p1 = p1;
		}

		global::Com.Boldchat.Visitor.Api.Form? p0;
		public global::Com.Boldchat.Visitor.Api.Form? P0 {
			get { return p0; }
		}

		string? p1;
		public string? P1 {
			get { return p1; }
		}
	}
}
