using Android.Content;
using Android.Util;

namespace Com.Boldchat.Sdk
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatView']"
    public partial class BoldChatView : global::Android.Widget.LinearLayout {}
}
