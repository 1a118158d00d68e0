/*
 * Binds a Java factory interface with two createWebSocket overloads that return an IWebSocket from
 * a WebSocketAdapter and a Socket. The overloads differ only in whether they take a list of Drafts
 * or a single Draft.
 */
using System.Collections.Generic;
using Android.Runtime;
using Java.Net;
using Java.Nio.Channels;
using Java.Security;
using Java.Security.Cert;
using Org.Java_websocket;
using Org.Java_websocket.Drafts;

namespace Org.Java_websocket
{
    [Register("org/java_websocket/WebSocketFactory", "", "Org.Java_websocket.IWebSocketFactoryInvoker")]
    public interface IWebSocketFactory : IJavaObject
    {
        /// <summary>
        /// The C# IList&lt;Draft&gt; stands for java.util.List in the signature, so a list of Draft
        /// objects is passed where the other overload takes one.
        /// </summary>
        [Register("createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Ljava/util/List;Ljava/net/Socket;)Lorg/java_websocket/WebSocket;", "GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Ljava_util_List_Ljava_net_Socket_Handler:Org.Java_websocket.IWebSocketFactoryInvoker, Com.Boldchat.Sdk")]
        IWebSocket CreateWebSocket(WebSocketAdapter p0, IList<Draft> p1, Socket p2);

        /// <summary>
        /// Overload resolution picks this one when a single Draft is passed. Both overloads return
        /// the IWebSocket interface rather than a concrete class.
        /// </summary>
        [Register("createWebSocket", "(Lorg/java_websocket/WebSocketAdapter;Lorg/java_websocket/drafts/Draft;Ljava/net/Socket;)Lorg/java_websocket/WebSocket;", "GetCreateWebSocket_Lorg_java_websocket_WebSocketAdapter_Lorg_java_websocket_drafts_Draft_Ljava_net_Socket_Handler:Org.Java_websocket.IWebSocketFactoryInvoker, Com.Boldchat.Sdk")]
        IWebSocket CreateWebSocket(WebSocketAdapter p0, Draft p1, Socket p2);
    }
}
