/*
 * Binds a Java interface with a single no-argument method returning a string. A C# implementation
 * must also be a Java object, per IJavaObject.
 */
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Lang;
using Java.Util;

namespace Com.Boldchat.Visitor.Api.Json
{
    [Register("com/boldchat/visitor/api/json/JSONString", "", "Com.Boldchat.Visitor.Api.Json.IJSONStringInvoker")]
    public interface IJSONString : IJavaObject
    {
        [Register("toJSONString", "()Ljava/lang/String;", "GetToJSONStringHandler:Com.Boldchat.Visitor.Api.Json.IJSONStringInvoker, Com.Boldchat.Sdk")]
        string ToJSONString();
    }
}
