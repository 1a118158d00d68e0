/*
 * Immutable event data pairing an int with a string, both set in the constructor and read as P0
 * and P1.
 */
namespace Com.Boldchat.Visitor.Api {

	public class ChatUnavailableFailedEventArgs
		: global::System.EventArgs
	{
	
		public ChatUnavailableFailedEventArgs (int p0, string p1)
		{
			this.p0 = p0;
			this.p1 = p1;
		}

		int p0;
	
		public int P0 {
			get { return p0; }
		}

		string p1;
	
		public string P1 {
			get { return p1; }
		}
	}
}
