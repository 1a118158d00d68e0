/*
 * Carries the form passed to a successful post-chat submission callback to C# event handlers
 * through the read-only P0 property, which may be null.
 */
using System;
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api {

	// event args class for OnPostChatSubmittedHandler
	// event args class location 'path="/api/package[@name=\'com.boldchat.visitor.api\']/interface[@name=\'PostChatSubmitListener\']/method[@name=\'onPostChatSubmitted\']"'.
	public class PostChatSubmittedEventArgs : global::System.EventArgs {

		public PostChatSubmittedEventArgs (global::Com.Boldchat.Visitor.Api.Form? p0)
		{
			this.p0 = p0;
		}

		global::Com.Boldchat.Visitor.Api.Form? p0;
		public global::Com.Boldchat.Visitor.Api.Form? P0 {
			get { return p0; }
		}
	}
}
