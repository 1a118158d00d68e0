using System.Collections.Generic;
using Android.Runtime;
using Com.Obrafen.Visitor.Api.Internal;
using Com.Obrafen.Visitor.Api.Json;
using Java.Lang;
using Java.Nio;

namespace Com.Obrafen.Visitor.Api.Internal
{
    /// <summary>
    /// Binds the Java RPCSender, whose single method sends a named remote call with its arguments.
    /// </summary>
    [Register("com/obrafen/visitor/api/internal/RPCSender", "", "Com.Obrafen.Visitor.Api.Internal.IRPCSenderInvoker")]
    public interface IRPCSender : IJavaObject
    {
        /// <summary>
        /// The dictionary is marshalled to a java.util.Map, so values must be Java objects; the
        /// outcome arrives later on the result listener.
        /// </summary>
        [Register("sendRPC", "(Ljava/lang/String;Ljava/util/Map;Lcom/obrafen/visitor/api/internal/ResultListener;)V", "GetSendRPC_Ljava_lang_String_Ljava_util_Map_Lcom_obrafen_visitor_api_internal_ResultListener_Handler:Com.Obrafen.Visitor.Api.Internal.IRPCSenderInvoker, Com.Obrafen.Sdk")]
        void SendRPC(string p0, IDictionary<string, Java.Lang.Object> p1, IResultListener p2);
    }
}
