/*
 * Wraps a Norwegian (Bokmål) locale Java object so managed code can fetch its name and the adapted
 * display string for a StringKey. Managed calls go out through _members, which finds each Java
 * method by name and JNI signature, and Java strings come back as local references that are
 * converted and freed. When Java calls in, the static n_ methods recover the managed peer and its
 * arguments from raw handles and call the virtual members, so a managed subclass can override
 * them. The handler methods supply those n_ methods to the runtime as delegates created once and
 * cached.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Java.Lang;
using Xamarin.PayPal.Android.CalraLia.I18n;

namespace Xamarin.PayPal.Android.CalraLia.I18n.Locales
{
    /// <summary>
    /// Localized to Norwegian (Bokmål)
    /// </summary>
	[global::Android.Runtime.RegisterAttribute ("io/card/payment/i18n/locales/LocalizedStringsNB", DoNotGenerateAcw=true)]
	public class LocalizedStringsNB : Java.Lang.Object, global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale {
		/// <summary>
		/// Binding for the Java class at this path; the constructor, Name and GetAdaptedDisplay all
		/// resolve their Java method IDs through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/card/payment/i18n/locales/LocalizedStringsNB", typeof (LocalizedStringsNB));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java reference, for example when GetObject needs a managed peer
		/// in the callbacks.
		/// </summary>
		protected LocalizedStringsNB (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public unsafe LocalizedStringsNB () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java object came first; in that case the Java
			// constructor must not run again.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// Passing GetType() instead of this class means a subclass creates an instance of its
			// own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Binding the handle before FinishCreateInstance lets any callback during the Java
			// constructor reach this peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the delegate for n_GetName once it has been built.
		/// </summary>
		static Delegate cb_getName;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Name refers to this method by name; it is used when a managed
		/// getName override must be exposed to Java.
		/// </summary>
		static Delegate GetGetNameHandler ()
		{
			// A race on first use may build two delegates; the one stored last is returned from
			// then on.
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			// Called from Java's getName: resolves the managed peer for native__this without
			// owning it, reads Name, and returns the text as a new local Java string.
			return JNIEnv.NewString (Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsNB> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Name);
		}
#pragma warning restore 0169

		public virtual unsafe string Name {
			[global::Android.Runtime.RegisterAttribute ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				// Java method name and signature used for the lookup; they must match the Java
				// declaration.
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the returned Java string and frees its local reference; null stays null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler ()
		{
			if (cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ == null)
				cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_);
			return cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_;
		}

		static IntPtr n_GetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Arguments are turned into managed objects without taking ownership of the incoming
			// handles; a zero handle gives null.
			global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsNB __this = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsNB> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey p0 = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method so that a managed override handles the call from Java.
			string __ret = __this.GetAdaptedDisplay (p0, p1);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		[global::Android.Runtime.RegisterAttribute ("getAdaptedDisplay", "(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;", "GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler")]
		public virtual unsafe string GetAdaptedDisplay (global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey p0, string p1)
		{
			// The local Java string for p1 is made before the try so the finally can always delete
			// it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Two stack-allocated JNI arguments, StringKey first and String second, as the
				// signature requires.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null p0 is sent as a null Java reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAdaptedDisplay.(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 reachable until the Java call that uses its handle has returned.
				global::System.GC.KeepAlive (p0);
				// Deletes the local string reference, which would otherwise stay until the thread
				// returns to Java and could exhaust the local reference table.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("getAdaptedDisplay", "(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;", "GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler")]
		string global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale.GetAdaptedDisplay (global::Java.Lang.Object p0, string p1)
		{
			// The interface signature uses Java.Lang.Object; a non-null value is cast to StringKey
			// on the Java side, null is passed on as null.
			return GetAdaptedDisplay (p0 == null ? (StringKey) null : global::Java.Interop.JavaObjectExtensions.JavaCast<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (p0), p1);
		}

	}
}
