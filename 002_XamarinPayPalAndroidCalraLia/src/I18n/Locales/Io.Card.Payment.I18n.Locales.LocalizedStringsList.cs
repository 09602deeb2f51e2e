/*
 * Exposes the Java class io.card.payment.i18n.locales.LocalizedStringsList to managed code through
 * its static list ALL_LOCALES. The class has only a protected handle constructor, so managed code
 * never creates it and just reads the field through AllLocales.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Xamarin.PayPal.Android.CalraLia.I18n.Locales {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.card.payment.i18n.locales']/class[@name='LocalizedStringsList']"
	[global::Android.Runtime.Register ("io/card/payment/i18n/locales/LocalizedStringsList", DoNotGenerateAcw=true)]
	public class LocalizedStringsList : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.i18n.locales']/class[@name='LocalizedStringsList']/field[@name='ALL_LOCALES']"
		[Register ("ALL_LOCALES")]
		public static global::System.Collections.IList AllLocales {
			get {
				const string __id = "ALL_LOCALES.Ljava/util/List;";
				// Each access reads the static field again through JNI, so every get returns a new
				// JavaList wrapper over the current Java list; TransferLocalRef hands the local
				// reference to that wrapper, which becomes responsible for releasing it.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/card/payment/i18n/locales/LocalizedStringsList", typeof (LocalizedStringsList));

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

		protected LocalizedStringsList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
