using Java.Interop;

namespace Com.Boldchat.Sdk {
	public sealed partial class BoldChatState {}
}
