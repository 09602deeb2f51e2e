/*
 * Connects the Java class io/card/payment/i18n/locales/LocalizedStringsMS to a managed type
 * implementing ISupportedLocale, so that its name and getAdaptedDisplay results can be read from
 * managed code over JNI. Every managed call resolves its Java method through the static _members
 * table and turns the returned reference into a managed string. Java calls to the same methods
 * reach the static n_ callbacks through handler methods named in the Register attributes. The
 * callbacks fetch the managed peer and call its virtual members. Static state shared by all
 * instances is limited to _members and the lazily built delegates.
 */
using ApplicationInfo = Android.Content.PM.ApplicationInfo;
using Context = Android.Content.Context;
using Xamarin.PayPal.Android.CalraLia.I18n;

namespace Xamarin.PayPal.Android.CalraLia.I18n.Locales
{
    [global::Android.Runtime.Register("io/card/payment/i18n/locales/LocalizedStringsMS", DoNotGenerateAcw=true)]
    public class LocalizedStringsMS : global::Java.Lang.Object, global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale
    {
        /// <summary>
        /// Single per-type binding to the Java class; the creation, the member calls and the class
        /// handle below all depend on it.
        /// </summary>
        internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/card/payment/i18n/locales/LocalizedStringsMS", typeof (global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsMS));

        internal static global::System.IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning the static table means the base class uses this type's Java class when it
        /// resolves members for the instance.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        protected override global::System.IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Entry point for wrapping a Java object that already exists; the transfer argument
        /// decides how the base class treats javaReference.
        /// </summary>
        protected LocalizedStringsMS (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public unsafe LocalizedStringsMS () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means a Java object was attached during base
            // construction, so creation is skipped.
            if (Handle != global::System.IntPtr.Zero)
                return;

                // The Java object is created for the type returned by GetType(), so it follows the
                // managed type actually under construction.
                Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
                // The handle must be in place before FinishCreateInstance, which invokes the Java
                // "()V" constructor on this object.
                SetHandle (reference.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);

        }

        static global::System.Delegate cb_getName;
#pragma warning disable 0169
        /// <summary>
        /// Referenced by name from the Register attribute on Name, so renaming it breaks the link.
        /// The delegate is created only when cb_getName is still null and is then reused.
        /// </summary>
        static global::System.Delegate GetGetNameHandler ()
        {
            if (cb_getName is null)
                cb_getName = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_GetName);
            return cb_getName;
        }

        /// <summary>
        /// Called from Java for getName: it gets the managed peer without owning native__this,
        /// reads the virtual Name, and hands back a fresh Java string reference.
        /// </summary>
        static global::System.IntPtr n_GetName (global::System.IntPtr jnienv, global::System.IntPtr native__this)
        {
            return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsMS> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).Name);
        }
#pragma warning restore 0169

        public virtual unsafe string Name {
            [global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
            get {
                // Calls getName with a null argument array; TransferLocalRef releases the returned
                // reference once it has been read into a managed string.
                return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getName.()Ljava/lang/String;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            }
        }

        static global::System.Delegate cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_;
#pragma warning disable 0169
        static global::System.Delegate GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler ()
        {
            if (cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ is null)
                cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr, global::System.IntPtr>) n_GetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_);
            return cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_;
        }

        /// <summary>
        /// Callback for Java's getAdaptedDisplay. The arguments are wrapped with DoNotTransfer
        /// because Java still owns them, and the managed result returns as a new string reference.
        /// </summary>
        static global::System.IntPtr n_GetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0, global::System.IntPtr native_p1)
        {
            global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsMS __this = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsMS> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey p0 = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            return global::Android.Runtime.JNIEnv.NewString (__this.GetAdaptedDisplay (p0, p1));
        }
#pragma warning restore 0169

        [global::Android.Runtime.Register ("getAdaptedDisplay", "(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;", "GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler")]
        public virtual unsafe string GetAdaptedDisplay (global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey p0, string p1)
        {
            // The converted p1 is a local reference owned here; the finally block deletes it even
            // when the invocation throws.
            global::System.IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
            try {
                Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
                // When p0 is null, a zero handle is sent, so the Java method sees a null key.
                __args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new Java.Interop.JniArgumentValue (native_p1);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAdaptedDisplay.(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;", this, __args);
                return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps p0 alive until after the invocation, since Java only received its raw
                // handle.
                global::System.GC.KeepAlive (p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// ISupportedLocale hands over a Java.Lang.Object; JavaCast converts it into a StringKey
        /// before the typed overload does the JNI call.
        /// </summary>
        string global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale.GetAdaptedDisplay (global::Java.Lang.Object p0, string p1)
        {
            return GetAdaptedDisplay (Java.Interop.JavaObjectExtensions.JavaCast<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (p0), p1);
        }

    }
}
