/*
 * Binds a Java callback interface with three outcomes. One failure carries an int, a string and a
 * JSONObject, another failure carries an IOException, and success carries a JSONObject.
 * IRPCSender.SendRPC takes an implementation of it as its last argument.
 */
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Internal;
using Com.Boldchat.Visitor.Api.Json;
using Java.IO;

namespace Com.Boldchat.Visitor.Api.Internal
{
    [Register("com/boldchat/visitor/api/internal/ResultListener", "", "Com.Boldchat.Visitor.Api.Internal.IResultListenerInvoker")]
    public interface IResultListener : IJavaObject
    {
        [Register("failure", "(ILjava/lang/String;Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetFailure_ILjava_lang_String_Lcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IResultListenerInvoker, Com.Boldchat.Sdk")]
        void Failure(int p0, string p1, JSONObject p2);

        /// <summary>
        /// Java names both failure methods failure. C# gives this one its own name,
        /// ResultExceptionFailure, and the Register attribute still ties it to the Java
        /// failure(IOException) overload through the signature.
        /// </summary>
        [Register("failure", "(Ljava/io/IOException;)V", "GetResultExceptionFailure_Ljava_io_IOException_Handler:Com.Boldchat.Visitor.Api.Internal.IResultListenerInvoker, Com.Boldchat.Sdk")]
        void ResultExceptionFailure(IOException p0);

        [Register("success", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetSuccess_Lcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IResultListenerInvoker, Com.Boldchat.Sdk")]
        void Success(JSONObject p0);
    }
}
