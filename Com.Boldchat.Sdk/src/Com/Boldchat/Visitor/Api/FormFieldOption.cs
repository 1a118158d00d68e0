/*
 * Adds the handle constructor the runtime uses to wrap an existing Java FormFieldOption object.
 */
using System;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api {
    public partial class FormFieldOption {

        protected FormFieldOption(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}
    }
}
