/*
 * Exposes the Java class org.java_websocket.util.Base64 and its two nested stream classes to
 * managed code by forwarding every call across JNI. Each static method packs its arguments into a
 * stack-allocated JniArgumentValue array and invokes the Java method through the shared _members
 * table, keyed by "name.signature". Managed byte arrays and strings are copied into Java local
 * references first. Results come back through JNIEnv conversions that take ownership of the
 * returned local reference. The nested OutputStream also registers callbacks so that Java can
 * reach managed overrides of its three virtual methods.
 */
using System;
using Android.Runtime;
using Java.IO;
using Org.Java_websocket.Util;

namespace Org.Java_websocket.Util
{
    /// <summary>
    /// Managed peer of an existing Java class; DoNotGenerateAcw = true tells the Xamarin build not
    /// to produce a Java callable wrapper for it, so managed code only calls into the Java class
    /// and the class itself is never subclassed from Java.
    /// </summary>
    [Register("org/java_websocket/util/Base64", DoNotGenerateAcw = true)]
    public class Base64 : Java.Lang.Object
    {
        /// <summary>
        /// The option constants are zero or distinct single bits, so they can be combined with
        /// bitwise OR and passed as the options argument, for example Gzip | DoBreakLines = 2 | 8 =
        /// 10; the managed side never interprets them, it only forwards the int.
        /// </summary>
        [Register("NO_OPTIONS")]
        public const int NoOptions = 0;

        [Register("ORDERED")]
        public const int Ordered = 32;

        [Register("DONT_GUNZIP")]
        public const int DontGunzip = 4;

        [Register("URL_SAFE")]
        public const int UrlSafe = 16;

        [Register("GZIP")]
        public const int Gzip = 2;

        [Register("DO_BREAK_LINES")]
        public const int DoBreakLines = 8;

        /// <summary>
        /// One table per Java class that caches the JNI class reference and the method IDs looked
        /// up from the "name.signature" strings used below; every static call and every instance
        /// call in this class goes through it.
        /// </summary>
        private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("org/java_websocket/util/Base64", typeof(Base64));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the same cached peer type that _members
        /// holds.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the Java.Lang.Object machinery which Java class
        /// and managed type this wrapper stands for, so that virtual calls can decide between
        /// virtual and non-virtual dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer decides whether
        /// this wrapper takes over the given reference or only borrows it.
        /// </summary>
        protected Base64(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// ByteBuffer arguments are Java objects passed by handle, so anything the Java method
        /// writes into encoded lands in that same buffer with no copy back; a null buffer is passed
        /// to Java as a null reference.
        /// </summary>
        [Register("encode", "(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;)V", "")]
        public static unsafe void Encode(Java.Nio.ByteBuffer raw, Java.Nio.ByteBuffer encoded)
        {
            // The argument block lives on the stack for the duration of this call only, which is
            // why it is filled and used in the same method.
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
            args[0] = new Java.Interop.JniArgumentValue(raw == null ? IntPtr.Zero : raw.Handle);
            args[1] = new Java.Interop.JniArgumentValue(encoded == null ? IntPtr.Zero : encoded.Handle);
            _members.StaticMethods.InvokeVoidMethod("encode.(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;)V", args);
        }

        [Register("encode", "(Ljava/nio/ByteBuffer;Ljava/nio/CharBuffer;)V", "")]
        public static unsafe void Encode(Java.Nio.ByteBuffer raw, Java.Nio.CharBuffer encoded)
        {
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
            args[0] = new Java.Interop.JniArgumentValue(raw == null ? IntPtr.Zero : raw.Handle);
            args[1] = new Java.Interop.JniArgumentValue(encoded == null ? IntPtr.Zero : encoded.Handle);
            _members.StaticMethods.InvokeVoidMethod("encode.(Ljava/nio/ByteBuffer;Ljava/nio/CharBuffer;)V", args);
        }

        /// <summary>
        /// The interface is cast to Java.Lang.Object to get its JNI handle, so an ISerializable
        /// that is not backed by a Java.Lang.Object throws InvalidCastException before Java is
        /// reached.
        /// </summary>
        [Register("encodeObject", "(Ljava/io/Serializable;)Ljava/lang/String;", "")]
        public static unsafe string EncodeObject(Java.IO.ISerializable serializableObject)
        {
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
            args[0] = new Java.Interop.JniArgumentValue(serializableObject == null ? IntPtr.Zero : ((Java.Lang.Object)serializableObject).Handle);
            Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeObject.(Ljava/io/Serializable;)Ljava/lang/String;", args);
            // TransferLocalRef makes GetString release the returned local reference after
            // converting it to a managed string, so the caller holds no JNI reference.
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("encodeObject", "(Ljava/io/Serializable;I)Ljava/lang/String;", "")]
        public static unsafe string EncodeObject(Java.IO.ISerializable serializableObject, int options)
        {
            Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
            args[0] = new Java.Interop.JniArgumentValue(serializableObject == null ? IntPtr.Zero : ((Java.Lang.Object)serializableObject).Handle);
            // options is passed by value as a plain JNI int; see the flag constants above for how
            // values combine.
            args[1] = new Java.Interop.JniArgumentValue(options);
            Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeObject.(Ljava/io/Serializable;I)Ljava/lang/String;", args);
            return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Every byte[] overload follows the same pattern: copy the managed array into a new Java
        /// array, call the Java method, then copy the Java array back over the managed one and free
        /// the local reference in finally, so it runs even if the Java call throws.
        /// </summary>
        [Register("encodeBytes", "([B)Ljava/lang/String;", "")]
        public static unsafe string EncodeBytes(byte[] source)
        {
            // NewArray copies the entire managed array into a fresh Java byte[] and returns a
            // local reference to it.
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeBytes.([B)Ljava/lang/String;", args);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Copy-back and cleanup run only for a non-null source; any change the Java side
                // made to its array is written back into source before the local reference is
                // deleted.
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// off and len are forwarded unchanged and the whole array is still copied both ways, so
        /// for a 1000-byte source with off 10 and len 4, 1000 bytes cross JNI in each direction.
        /// </summary>
        [Register("encodeBytes", "([BII)Ljava/lang/String;", "")]
        public static unsafe string EncodeBytes(byte[] source, int off, int len)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[3];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                args[1] = new Java.Interop.JniArgumentValue(off);
                args[2] = new Java.Interop.JniArgumentValue(len);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeBytes.([BII)Ljava/lang/String;", args);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// Same round trip as the one-argument overload, with options passed after the array.
        /// </summary>
        [Register("encodeBytes", "([BI)Ljava/lang/String;", "")]
        public static unsafe string EncodeBytes(byte[] source, int options)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                args[1] = new Java.Interop.JniArgumentValue(options);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeBytes.([BI)Ljava/lang/String;", args);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// Combines the range and options forms; the range is checked only on the Java side, if at
        /// all, because the managed code passes off and len through without testing them.
        /// </summary>
        [Register("encodeBytes", "([BIII)Ljava/lang/String;", "")]
        public static unsafe string EncodeBytes(byte[] source, int off, int len, int options)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[4];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                args[1] = new Java.Interop.JniArgumentValue(off);
                args[2] = new Java.Interop.JniArgumentValue(len);
                args[3] = new Java.Interop.JniArgumentValue(options);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeBytes.([BIII)Ljava/lang/String;", args);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// Returns the encoded form as a new managed byte array rather than a string; source goes
        /// through the same copy-in and copy-back as the string-returning overloads.
        /// </summary>
        [Register("encodeBytesToBytes", "([B)[B", "")]
        public static unsafe byte[] EncodeBytesToBytes(byte[] source)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeBytesToBytes.([B)[B", args);
                // GetArray converts the returned Java byte[] into a new managed byte[] and
                // releases the returned local reference because of TransferLocalRef.
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        [Register("encodeBytesToBytes", "([BIII)[B", "")]
        public static unsafe byte[] EncodeBytesToBytes(byte[] source, int off, int len, int options)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[4];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                args[1] = new Java.Interop.JniArgumentValue(off);
                args[2] = new Java.Interop.JniArgumentValue(len);
                args[3] = new Java.Interop.JniArgumentValue(options);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeBytesToBytes.([BIII)[B", args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// Decode reverses the byte-array encoders; the result is a separate managed array, and
        /// source still receives the copy-back in finally.
        /// </summary>
        [Register("decode", "([B)[B", "")]
        public static unsafe byte[] Decode(byte[] source)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.([B)[B", args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// Range and options variant of Decode; as with the encoders, all of source is copied to
        /// Java regardless of off and len.
        /// </summary>
        [Register("decode", "([BIII)[B", "")]
        public static unsafe byte[] Decode(byte[] source, int off, int len, int options)
        {
            IntPtr nativeSource = JNIEnv.NewArray(source);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[4];
                args[0] = new Java.Interop.JniArgumentValue(nativeSource);
                args[1] = new Java.Interop.JniArgumentValue(off);
                args[2] = new Java.Interop.JniArgumentValue(len);
                args[3] = new Java.Interop.JniArgumentValue(options);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.([BIII)[B", args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (source != null)
                {
                    JNIEnv.CopyArray(nativeSource, source);
                    JNIEnv.DeleteLocalRef(nativeSource);
                }
            }
        }

        /// <summary>
        /// String inputs are converted with NewString and never copied back, since a managed string
        /// cannot be changed; only the local reference has to be freed.
        /// </summary>
        [Register("decode", "(Ljava/lang/String;)[B", "")]
        public static unsafe byte[] Decode(string s)
        {
            IntPtr nativeString = JNIEnv.NewString(s);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeString);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.(Ljava/lang/String;)[B", args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                // Freed unconditionally, unlike the byte[] overloads, which skip cleanup for a
                // null source.
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        [Register("decode", "(Ljava/lang/String;I)[B", "")]
        public static unsafe byte[] Decode(string s, int options)
        {
            // Identical to Decode(string) except that the options bits travel as a second int
            // argument.
            IntPtr nativeString = JNIEnv.NewString(s);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                args[0] = new Java.Interop.JniArgumentValue(nativeString);
                args[1] = new Java.Interop.JniArgumentValue(options);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decode.(Ljava/lang/String;I)[B", args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        /// <summary>
        /// The result is typed only as Java.Lang.Object; a caller that needs the concrete Java type
        /// has to convert it, for example with JavaCast.
        /// </summary>
        [Register("decodeToObject", "(Ljava/lang/String;)Ljava/lang/Object;", "")]
        public static unsafe Java.Lang.Object DecodeToObject(string encodedObject)
        {
            IntPtr nativeEncoded = JNIEnv.NewString(encodedObject);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeEncoded);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decodeToObject.(Ljava/lang/String;)Ljava/lang/Object;", args);
                // GetObject wraps the returned handle in a managed peer and, through
                // TransferLocalRef, takes ownership of the local reference.
                return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeEncoded);
            }
        }

        [Register("decodeToObject", "(Ljava/lang/String;ILjava/lang/ClassLoader;)Ljava/lang/Object;", "")]
        public static unsafe Java.Lang.Object DecodeToObject(string encodedObject, int options, Java.Lang.ClassLoader loader)
        {
            IntPtr nativeEncoded = JNIEnv.NewString(encodedObject);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[3];
                args[0] = new Java.Interop.JniArgumentValue(nativeEncoded);
                args[1] = new Java.Interop.JniArgumentValue(options);
                // A null loader is sent to Java as a null reference; what class loader Java then
                // uses is decided on the Java side.
                args[2] = new Java.Interop.JniArgumentValue(loader == null ? IntPtr.Zero : loader.Handle);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decodeToObject.(Ljava/lang/String;ILjava/lang/ClassLoader;)Ljava/lang/Object;", args);
                return Java.Lang.Object.GetObject<Java.Lang.Object>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeEncoded);
            }
        }

        /// <summary>
        /// Two local references are created before the try, one for the data array and one for the
        /// file name, and both are released in finally.
        /// </summary>
        [Register("encodeToFile", "([BLjava/lang/String;)V", "")]
        public static unsafe void EncodeToFile(byte[] dataToEncode, string filename)
        {
            IntPtr nativeData = JNIEnv.NewArray(dataToEncode);
            IntPtr nativeFilename = JNIEnv.NewString(filename);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                args[0] = new Java.Interop.JniArgumentValue(nativeData);
                args[1] = new Java.Interop.JniArgumentValue(nativeFilename);
                _members.StaticMethods.InvokeVoidMethod("encodeToFile.([BLjava/lang/String;)V", args);
            }
            finally
            {
                // The data array is copied back and freed only when it is non-null, while the file
                // name reference at the next step is always freed.
                if (dataToEncode != null)
                {
                    JNIEnv.CopyArray(nativeData, dataToEncode);
                    JNIEnv.DeleteLocalRef(nativeData);
                }
                JNIEnv.DeleteLocalRef(nativeFilename);
            }
        }

        /// <summary>
        /// Both arguments are strings, so there is no copy-back, only two DeleteLocalRef calls in
        /// finally; the method returns nothing, so any result exists only in the file.
        /// </summary>
        [Register("decodeToFile", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void DecodeToFile(string dataToDecode, string filename)
        {
            IntPtr nativeData = JNIEnv.NewString(dataToDecode);
            IntPtr nativeFilename = JNIEnv.NewString(filename);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                args[0] = new Java.Interop.JniArgumentValue(nativeData);
                args[1] = new Java.Interop.JniArgumentValue(nativeFilename);
                _members.StaticMethods.InvokeVoidMethod("decodeToFile.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeData);
                JNIEnv.DeleteLocalRef(nativeFilename);
            }
        }

        /// <summary>
        /// Both arguments are file names passed as Java strings; all reading and writing happens on
        /// the Java side.
        /// </summary>
        [Register("decodeFileToFile", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void DecodeFileToFile(string infile, string outfile)
        {
            IntPtr nativeInfile = JNIEnv.NewString(infile);
            IntPtr nativeOutfile = JNIEnv.NewString(outfile);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                args[0] = new Java.Interop.JniArgumentValue(nativeInfile);
                args[1] = new Java.Interop.JniArgumentValue(nativeOutfile);
                _members.StaticMethods.InvokeVoidMethod("decodeFileToFile.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeInfile);
                JNIEnv.DeleteLocalRef(nativeOutfile);
            }
        }

        /// <summary>
        /// Takes a file name and returns the file's decoded content as a new managed byte array,
        /// converted through GetArray like Decode.
        /// </summary>
        [Register("decodeFromFile", "(Ljava/lang/String;)[B", "")]
        public static unsafe byte[] DecodeFromFile(string filename)
        {
            IntPtr nativeFilename = JNIEnv.NewString(filename);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeFilename);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("decodeFromFile.(Ljava/lang/String;)[B", args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeFilename);
            }
        }

        /// <summary>
        /// Mirror of DecodeFileToFile with the same two-string marshalling and cleanup.
        /// </summary>
        [Register("encodeFileToFile", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void EncodeFileToFile(string infile, string outfile)
        {
            IntPtr nativeInfile = JNIEnv.NewString(infile);
            IntPtr nativeOutfile = JNIEnv.NewString(outfile);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                args[0] = new Java.Interop.JniArgumentValue(nativeInfile);
                args[1] = new Java.Interop.JniArgumentValue(nativeOutfile);
                _members.StaticMethods.InvokeVoidMethod("encodeFileToFile.(Ljava/lang/String;Ljava/lang/String;)V", args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeInfile);
                JNIEnv.DeleteLocalRef(nativeOutfile);
            }
        }

        /// <summary>
        /// Returns the encoded content of the named file as a managed string, releasing both the
        /// argument and the result local references.
        /// </summary>
        [Register("encodeFromFile", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public static unsafe string EncodeFromFile(string filename)
        {
            IntPtr nativeFilename = JNIEnv.NewString(filename);
            try
            {
                Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                args[0] = new Java.Interop.JniArgumentValue(nativeFilename);
                Java.Interop.JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("encodeFromFile.(Ljava/lang/String;)Ljava/lang/String;", args);
                return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeFilename);
            }
        }

        /// <summary>
        /// Managed peer of the nested Java class Base64$InputStream, a FilterInputStream, with its
        /// own _members table keyed by the nested class name.
        /// </summary>
        [Register("org/java_websocket/util/Base64$InputStream", DoNotGenerateAcw = true)]
        public class InputStream : Java.IO.FilterInputStream
        {
            private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("org/java_websocket/util/Base64$InputStream", typeof(Base64.InputStream));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java Base64$InputStream instance.
            /// </summary>
            protected InputStream(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            /// <summary>
            /// The base constructor is given a zero handle so that no Java object exists yet; this
            /// constructor then creates the Java object itself.
            /// </summary>
            [Register(".ctor", "(Ljava/io/InputStream;)V", "")]
            public unsafe InputStream(System.IO.Stream inputStream) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a handle is already set, the Java object exists and this managed object is
                // being bound to it, so creating another Java instance is skipped.
                if (Handle != IntPtr.Zero)
                    return;

                // The adapter gives back a local JNI handle to a Java InputStream that reads from
                // the managed System.IO.Stream, so the Java constructor can take it.
                IntPtr nativeStream = InputStreamAdapter.ToLocalJniHandle(inputStream);
                try
                {
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                    args[0] = new Java.Interop.JniArgumentValue(nativeStream);
                    // Passing GetType() means a managed subclass gets its own Java type
                    // instantiated rather than the base class.
                    Java.Interop.JniObjectReference created = _members.InstanceMethods.StartCreateInstance("(Ljava/io/InputStream;)V", GetType(), args);
                    // The handle is attached between StartCreateInstance and FinishCreateInstance
                    // so the object is already bound to this managed peer when the Java
                    // constructor runs.
                    SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Ljava/io/InputStream;)V", this, args);
                }
                finally
                {
                    // The adapter's local reference is needed only for the constructor call and is
                    // freed in finally even if construction throws.
                    JNIEnv.DeleteLocalRef(nativeStream);
                }
            }

            /// <summary>
            /// Same construction sequence as the one-argument constructor, with options added as
            /// the second Java constructor argument.
            /// </summary>
            [Register(".ctor", "(Ljava/io/InputStream;I)V", "")]
            public unsafe InputStream(System.IO.Stream inputStream, int options) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                IntPtr nativeStream = InputStreamAdapter.ToLocalJniHandle(inputStream);
                try
                {
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                    args[0] = new Java.Interop.JniArgumentValue(nativeStream);
                    args[1] = new Java.Interop.JniArgumentValue(options);
                    Java.Interop.JniObjectReference created = _members.InstanceMethods.StartCreateInstance("(Ljava/io/InputStream;I)V", GetType(), args);
                    SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Ljava/io/InputStream;I)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeStream);
                }
            }
        }

        /// <summary>
        /// Managed peer of the nested Java class Base64$OutputStream, a FilterOutputStream; unlike
        /// the input stream, its three virtual methods can be overridden in managed code and
        /// reached from Java.
        /// </summary>
        [Register("org/java_websocket/util/Base64$OutputStream", DoNotGenerateAcw = true)]
        public class OutputStream : Java.IO.FilterOutputStream
        {
            private static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers("org/java_websocket/util/Base64$OutputStream", typeof(Base64.OutputStream));

            /// <summary>
            /// Cached JNI callback delegates, one for each overridable method; each is created on
            /// first request by its Get...Handler method and then reused.
            /// </summary>
            private static Delegate cb_flushBase64;
            private static Delegate cb_resumeEncoding;
            private static Delegate cb_suspendEncoding;

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override Java.Interop.JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Wraps an existing Java Base64$OutputStream instance.
            /// </summary>
            protected OutputStream(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            /// <summary>
            /// Builds the Java object around a managed stream in the same order as the InputStream
            /// constructors: adapter handle, start creation, bind handle, finish creation, free the
            /// adapter reference.
            /// </summary>
            [Register(".ctor", "(Ljava/io/OutputStream;)V", "")]
            public unsafe OutputStream(System.IO.Stream outputStream) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                IntPtr nativeStream = OutputStreamAdapter.ToLocalJniHandle(outputStream);
                try
                {
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[1];
                    args[0] = new Java.Interop.JniArgumentValue(nativeStream);
                    Java.Interop.JniObjectReference created = _members.InstanceMethods.StartCreateInstance("(Ljava/io/OutputStream;)V", GetType(), args);
                    SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Ljava/io/OutputStream;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeStream);
                }
            }

            [Register(".ctor", "(Ljava/io/OutputStream;I)V", "")]
            public unsafe OutputStream(System.IO.Stream outputStream, int options) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero)
                    return;

                IntPtr nativeStream = OutputStreamAdapter.ToLocalJniHandle(outputStream);
                try
                {
                    Java.Interop.JniArgumentValue* args = stackalloc Java.Interop.JniArgumentValue[2];
                    args[0] = new Java.Interop.JniArgumentValue(nativeStream);
                    args[1] = new Java.Interop.JniArgumentValue(options);
                    Java.Interop.JniObjectReference created = _members.InstanceMethods.StartCreateInstance("(Ljava/io/OutputStream;I)V", GetType(), args);
                    SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance("(Ljava/io/OutputStream;I)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeStream);
                }
            }

            /// <summary>
            /// Named in the Register attribute of SuspendEncoding; the runtime calls it to obtain
            /// the delegate it registers as the native implementation when a managed subclass
            /// overrides the method.
            /// </summary>
            private static Delegate GetSuspendEncodingHandler()
            {
                if (cb_suspendEncoding == null)
                    cb_suspendEncoding = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_SuspendEncoding));
                return cb_suspendEncoding;
            }

            /// <summary>
            /// Entry point Java calls; it finds the managed peer for nativeThis and dispatches to
            /// the virtual method, so a managed override runs.
            /// </summary>
            private static void n_SuspendEncoding(IntPtr jnienv, IntPtr nativeThis)
            {
                // DoNotTransfer borrows the JNI reference Java passed in rather than taking
                // ownership of it, since Java still owns that reference.
                Base64.OutputStream stream = Java.Lang.Object.GetObject<Base64.OutputStream>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                stream.SuspendEncoding();
            }

            /// <summary>
            /// Calls the Java suspendEncoding; when reached through base from a managed override,
            /// InvokeVirtualVoidMethod reaches the Java implementation instead of looping back into
            /// the override.
            /// </summary>
            [Register("suspendEncoding", "()V", "GetSuspendEncodingHandler")]
            public virtual unsafe void SuspendEncoding()
            {
                // The Java method takes no parameters, so the argument pointer is null.
                _members.InstanceMethods.InvokeVirtualVoidMethod("suspendEncoding.()V", this, null);
            }

            /// <summary>
            /// Lazily builds and caches the resumeEncoding callback delegate in the same way as
            /// GetSuspendEncodingHandler.
            /// </summary>
            private static Delegate GetResumeEncodingHandler()
            {
                if (cb_resumeEncoding == null)
                    cb_resumeEncoding = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_ResumeEncoding));
                return cb_resumeEncoding;
            }

            /// <summary>
            /// Java-facing entry point that maps nativeThis to its managed peer and calls
            /// ResumeEncoding on it.
            /// </summary>
            private static void n_ResumeEncoding(IntPtr jnienv, IntPtr nativeThis)
            {
                Base64.OutputStream stream = Java.Lang.Object.GetObject<Base64.OutputStream>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                stream.ResumeEncoding();
            }

            /// <summary>
            /// Forwards to the Java resumeEncoding with no arguments; the dispatch works as in
            /// SuspendEncoding.
            /// </summary>
            [Register("resumeEncoding", "()V", "GetResumeEncodingHandler")]
            public virtual unsafe void ResumeEncoding()
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("resumeEncoding.()V", this, null);
            }

            /// <summary>
            /// Lazily builds and caches the flushBase64 callback delegate, named in the Register
            /// attribute of FlushBase64.
            /// </summary>
            private static Delegate GetFlushBase64Handler()
            {
                if (cb_flushBase64 == null)
                    cb_flushBase64 = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_FlushBase64));
                return cb_flushBase64;
            }

            /// <summary>
            /// Java-facing entry point that maps nativeThis to its managed peer and calls
            /// FlushBase64 on it.
            /// </summary>
            private static void n_FlushBase64(IntPtr jnienv, IntPtr nativeThis)
            {
                Base64.OutputStream stream = Java.Lang.Object.GetObject<Base64.OutputStream>(jnienv, nativeThis, JniHandleOwnership.DoNotTransfer);
                stream.FlushBase64();
            }

            /// <summary>
            /// Forwards to the Java flushBase64 with no arguments; it is a separate method from the
            /// inherited Flush, and each is called on its own.
            /// </summary>
            [Register("flushBase64", "()V", "GetFlushBase64Handler")]
            public virtual unsafe void FlushBase64()
            {
                _members.InstanceMethods.InvokeVirtualVoidMethod("flushBase64.()V", this, null);
            }
        }
    }
}
