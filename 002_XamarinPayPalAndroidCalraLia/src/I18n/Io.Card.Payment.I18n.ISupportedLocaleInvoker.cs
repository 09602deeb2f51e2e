/*
 * Lets managed code call a Java object that implements io.card.payment.i18n.SupportedLocale
 * through the ISupportedLocale interface, and lets Java call managed implementations back.
 * Outgoing calls look methods up by JNI signature through one shared peer-members table. Incoming
 * calls go through static n_ callbacks, whose delegates are built once and cached. Every wrapper
 * is checked against the Java interface before it is built.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.I18n {

	/// <summary>
	/// DoNotGenerateAcw keeps the build from generating an Android callable wrapper for this type,
	/// so it only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("io/card/payment/i18n/SupportedLocale", DoNotGenerateAcw=true)]
	internal class ISupportedLocaleInvoker : global::Java.Lang.Object, ISupportedLocale {
		static readonly JniPeerMembers _members_io_card_payment_i18n_SupportedLocale = new XAPeerMembers ("io/card/payment/i18n/SupportedLocale", typeof (ISupportedLocaleInvoker));

		static IntPtr java_class_ref {
			get { return _members_io_card_payment_i18n_SupportedLocale.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_io_card_payment_i18n_SupportedLocale; }
		}

		protected override IntPtr ThresholdClass {
			get { return java_class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members_io_card_payment_i18n_SupportedLocale.ManagedPeerType; }
		}

		public static ISupportedLocale GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISupportedLocale> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so the check happens before any wrapper exists.
		/// A Java object of another class throws InvalidCastException naming both types.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "io.card.payment.i18n.SupportedLocale"));
			return handle;
		}

		public ISupportedLocaleInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
		}

		static Delegate cb_getName;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is made on first request and reused after that.
		/// </summary>
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		/// <summary>
		/// Java calls this with its own this handle. DoNotTransfer looks up the managed peer
		/// without taking over the reference, and the name goes back as a new Java string.
		/// </summary>
		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale __this = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		/// <summary>
		/// TransferLocalRef lets GetString free the returned local reference after copying the
		/// text.
		/// </summary>
		public unsafe string Name {
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members_io_card_payment_i18n_SupportedLocale.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_Handler ()
		{
			if (cb_getAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_ == null)
				cb_getAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_);
			return cb_getAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_;
		}

		static IntPtr n_GetAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale __this = global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocale> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enum argument arrives as a plain Java.Lang.Object rather than as StringKey,
			// matching the Enum type in the Java signature.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetAdaptedDisplay (p0, p1);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The string argument becomes a new local reference, which the finally block deletes even
		/// when the call throws. A null p0 goes to Java as a null reference. KeepAlive keeps p0's
		/// handle valid until the call returns.
		/// </summary>
		public unsafe string GetAdaptedDisplay (global::Java.Lang.Object p0, string p1)
		{
			const string __id = "getAdaptedDisplay.(Ljava/lang/Enum;Ljava/lang/String;)Ljava/lang/String;";
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members_io_card_payment_i18n_SupportedLocale.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
