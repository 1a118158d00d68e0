/*
 * Binds a Java websocket connection interface to C#. Get-only properties report its state, draft,
 * addresses and resource descriptor, the Send, SendFrame and SendFragmentedFrame members push
 * data, and Close and CloseConnection end the connection. Each property maps to the Java getter
 * named in its Register attribute, for example isOpen for IsOpen, so a property read goes through
 * the same binding path as a method call.
 */
using Android.Runtime;
using Java.Net;
using Java.Nio;
using Java.Security;
using Java.Security.Cert;
using Org.Java_websocket;
using Org.Java_websocket.Drafts;
using Org.Java_websocket.Framing;

namespace Org.Java_websocket
{
    [Register("org/java_websocket/WebSocket", "", "Org.Java_websocket.IWebSocketInvoker")]
    public interface IWebSocket : IJavaObject
    {
        Draft Draft
        {
            [Register("getDraft", "()Lorg/java_websocket/drafts/Draft;", "GetGetDraftHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        bool HasBufferedData
        {
            [Register("hasBufferedData", "()Z", "GetHasBufferedDataHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        bool IsClosed
        {
            [Register("isClosed", "()Z", "GetIsClosedHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        bool IsClosing
        {
            [Register("isClosing", "()Z", "GetIsClosingHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        bool IsConnecting
        {
            [Register("isConnecting", "()Z", "GetIsConnectingHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        /// <summary>
        /// Reported by its own Java method, isFlushAndClose, separate from IsClosing and IsClosed.
        /// </summary>
        bool IsFlushAndClose
        {
            [Register("isFlushAndClose", "()Z", "GetIsFlushAndCloseHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        bool IsOpen
        {
            [Register("isOpen", "()Z", "GetIsOpenHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        /// <summary>
        /// Both address properties return java.net.InetSocketAddress wrappers from the Java.Net
        /// namespace.
        /// </summary>
        InetSocketAddress LocalSocketAddress
        {
            [Register("getLocalSocketAddress", "()Ljava/net/InetSocketAddress;", "GetGetLocalSocketAddressHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        /// <summary>
        /// Typed as WebSocketREADYSTATE, the C# name for the nested Java enum WebSocket$READYSTATE,
        /// as the $ in the signature shows. In this interface the boolean Is properties are
        /// separate Java calls, not derived from it.
        /// </summary>
        Org.Java_websocket.WebSocketREADYSTATE ReadyState
        {
            [Register("getReadyState", "()Lorg/java_websocket/WebSocket$READYSTATE;", "GetGetReadyStateHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        InetSocketAddress RemoteSocketAddress
        {
            [Register("getRemoteSocketAddress", "()Ljava/net/InetSocketAddress;", "GetGetRemoteSocketAddressHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        string ResourceDescriptor
        {
            [Register("getResourceDescriptor", "()Ljava/lang/String;", "GetGetResourceDescriptorHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
            get;
        }

        /// <summary>
        /// Three Close overloads map to three Java close methods distinguished by signature: no
        /// arguments, an int, and an int with a string.
        /// </summary>
        [Register("close", "()V", "GetCloseHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void Close();

        [Register("close", "(I)V", "GetClose_IHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void Close(int p0);

        [Register("close", "(ILjava/lang/String;)V", "GetClose_ILjava_lang_String_Handler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void Close(int p0, string p1);

        /// <summary>
        /// Has the same parameter types as Close(int, string) but a different Java name,
        /// closeConnection, so each call reaches a different Java method.
        /// </summary>
        [Register("closeConnection", "(ILjava/lang/String;)V", "GetCloseConnection_ILjava_lang_String_Handler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void CloseConnection(int p0, string p1);

        /// <summary>
        /// C# argument type picks the Send overload: byte[] maps to [B, string to java.lang.String
        /// and ByteBuffer to java.nio.ByteBuffer.
        /// </summary>
        [Register("send", "([B)V", "GetSend_arrayBHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void Send(byte[] p0);

        [Register("send", "(Ljava/lang/String;)V", "GetSend_Ljava_lang_String_Handler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void Send(string p0);

        [Register("send", "(Ljava/nio/ByteBuffer;)V", "GetSend_Ljava_nio_ByteBuffer_Handler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void Send(ByteBuffer p0);

        /// <summary>
        /// FramedataOpcode is the C# name for the nested Java type Framedata$Opcode, and the
        /// trailing Z in the signature makes p2 a boolean.
        /// </summary>
        [Register("sendFragmentedFrame", "(Lorg/java_websocket/framing/Framedata$Opcode;Ljava/nio/ByteBuffer;Z)V", "GetSendFragmentedFrame_Lorg_java_websocket_framing_Framedata_Opcode_Ljava_nio_ByteBuffer_ZHandler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void SendFragmentedFrame(FramedataOpcode p0, ByteBuffer p1, bool p2);

        /// <summary>
        /// Takes IFramedata, the C# interface form of Java's Framedata, so any implementation of
        /// that interface can be passed.
        /// </summary>
        [Register("sendFrame", "(Lorg/java_websocket/framing/Framedata;)V", "GetSendFrame_Lorg_java_websocket_framing_Framedata_Handler:Org.Java_websocket.IWebSocketInvoker, Com.Boldchat.Sdk")]
        void SendFrame(IFramedata p0);
    }
}
