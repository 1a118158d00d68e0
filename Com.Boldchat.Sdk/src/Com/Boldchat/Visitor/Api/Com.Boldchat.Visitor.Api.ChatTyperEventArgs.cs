/*
 * Immutable event data holding one Typer value, set once in the constructor and read through P0.
 */
namespace Com.Boldchat.Visitor.Api {

	public class ChatTyperEventArgs
		: global::System.EventArgs
	{
	
		public ChatTyperEventArgs (global::Com.Boldchat.Visitor.Api.Typer p0)
		{
			this.p0 = p0;
		}

		global::Com.Boldchat.Visitor.Api.Typer p0;
	
		public global::Com.Boldchat.Visitor.Api.Typer P0 {
			get { return p0; }
		}
	}
}
