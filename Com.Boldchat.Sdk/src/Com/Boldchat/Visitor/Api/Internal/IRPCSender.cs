/*
 * Binds a Java sender interface with one method. It takes a string, a map of Java objects and an
 * IResultListener, and it returns nothing, so any outcome can only reach the caller through the
 * listener passed in.
 */
using System.Collections.Generic;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Internal;
using Com.Boldchat.Visitor.Api.Json;
using Java.Lang;
using Java.Nio;

namespace Com.Boldchat.Visitor.Api.Internal
{
    [Register("com/boldchat/visitor/api/internal/RPCSender", "", "Com.Boldchat.Visitor.Api.Internal.IRPCSenderInvoker")]
    public interface IRPCSender : IJavaObject
    {
        /// <summary>
        /// The C# IDictionary stands for java.util.Map in the signature, so every value must be a
        /// Java.Lang.Object instance.
        /// </summary>
        [Register("sendRPC", "(Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V", "GetSendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_boldchat_visitor_api_internal_ResultListener_Handler:Com.Boldchat.Visitor.Api.Internal.IRPCSenderInvoker, Com.Boldchat.Sdk")]
        void SendRPC(string p0, IDictionary<string, Java.Lang.Object> p1, IResultListener p2);
    }
}
