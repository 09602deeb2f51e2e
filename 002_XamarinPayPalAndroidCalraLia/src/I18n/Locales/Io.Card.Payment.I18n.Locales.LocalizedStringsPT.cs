/*
 * Makes a Java locale-strings class usable from managed code as a peer implementing
 * ISupportedLocale. Name and GetAdaptedDisplay forward through JNI with the static _members table.
 * Java calls on overridden members are routed back by the cached n_ callbacks, which find the
 * managed peer and call the same virtual members. Before either member is used, one of the
 * constructors must have bound a Java handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.I18n.Locales {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.card.payment.i18n.locales']/class[@name='LocalizedStringsPT']"
	[global::Android.Runtime.Register ("io/card/payment/i18n/locales/LocalizedStringsPT", DoNotGenerateAcw=true)]
	public class LocalizedStringsPT : global::Java.Lang.Object, global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale {
		/// <summary>
		/// Static binding table for this class, shared by every instance; calls below look up their
		/// Java methods in it by "name.signature" key.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/card/payment/i18n/locales/LocalizedStringsPT", typeof (LocalizedStringsPT));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The base Java.Lang.Object reads this to reach this class's JNI bindings.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this exact Java class to the runtime so it can distinguish this type from
		/// managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object and creates none; transfer controls ownership of the
		/// passed reference.
		/// </summary>
		protected LocalizedStringsPT (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getName;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by Name's Register attribute; the delegate is created on the first call and
		/// reused afterwards.
		/// </summary>
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			// The caller keeps its reference (DoNotTransfer); Name, which may be overridden, is
			// returned as a new Java string.
			global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPT __this = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static Delegate cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler ()
		{
			if (cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ == null)
				cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_);
			return cb_getAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed route for GetAdaptedDisplay: borrowed arguments are converted to a
		/// StringKey peer and a managed string, and the result is returned as a new Java string.
		/// </summary>
		static IntPtr n_GetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPT __this = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPT> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey p0 = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetAdaptedDisplay (p0, p1);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.card.payment.i18n.locales']/class[@name='LocalizedStringsPT']/constructor[@name='LocalizedStringsPT' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LocalizedStringsPT () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Construction ends early when the runtime has already bound a handle for an existing
			// Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// SetHandle has to come between the start and finish steps; GetType() lets a
				// managed subclass obtain its own Java class.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.card.payment.i18n.locales']/class[@name='LocalizedStringsPT']/method[@name='getName' and count(parameter)=0]"
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				// Called without arguments; TransferLocalRef has GetString release the returned
				// local reference once read.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.card.payment.i18n.locales']/class[@name='LocalizedStringsPT']/method[@name='getAdaptedDisplay' and count(parameter)=2 and parameter[1][@type='io.card.payment.i18n.StringKey'] and parameter[2][@type='java.lang.String']]"
		[Register ("getAdaptedDisplay", "(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;", "GetGetAdaptedDisplay_Lio_card_payment_i18n_StringKey_Ljava_lang_String_Handler")]
		public virtual unsafe string GetAdaptedDisplay (global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey p0, string p1)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slots keep the signature order; a null p0 is written as IntPtr.Zero so Java
				// receives null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				const string __id = "getAdaptedDisplay.(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even after an exception: frees the Java copy of p1 and keeps p0 alive until
				// the call has returned.
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// ISupportedLocale callers pass a plain Java object key; JavaCast makes it a StringKey and
		/// the virtual overload handles it, so overrides are honoured.
		/// </summary>
		string global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale.GetAdaptedDisplay (global::Java.Lang.Object p0, string p1)
		{
			return GetAdaptedDisplay (global::Java.Interop.JavaObjectExtensions.JavaCast<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (p0), p1);
		}
	}
}
