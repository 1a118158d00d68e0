using Java.Interop;

namespace Com.Obrafen.Sdk {
	public sealed partial class BoldChatState {}
}
