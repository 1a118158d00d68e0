/*
 * Adds the constructor the runtime uses to wrap an existing Java FormFieldType constant.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api {
    public partial class FormFieldType {
        internal FormFieldType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
