/*
 * Exposes four constants of the Java enum io.card.payment.i18n.StringKey to managed code. Each is
 * read from its Java static field on every access rather than cached. All field and class lookups
 * go through the one _members table, and instances come only from existing Java references.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.I18n {

	// Metadata.xml XPath class reference: path="/api/package[@name='io.card.payment.i18n']/class[@name='StringKey']"
	[global::Android.Runtime.Register ("io/card/payment/i18n/StringKey", DoNotGenerateAcw=true)]
	public sealed class StringKey : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.i18n']/class[@name='StringKey']/field[@name='CANCEL']"
		[Register ("CANCEL")]
		public static global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey Cancel {
			// The id joins the field name and its JNI type, here CANCEL of type
			// io/card/payment/i18n/StringKey. TransferLocalRef hands the fetched local reference
			// to GetObject, which owns it from then on.
			get {
				const string __id = "CANCEL.Lio/card/payment/i18n/StringKey;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.i18n']/class[@name='StringKey']/field[@name='DONE']"
		[Register ("DONE")]
		public static global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey Done {
			get {
				const string __id = "DONE.Lio/card/payment/i18n/StringKey;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.i18n']/class[@name='StringKey']/field[@name='ENTRY_CARD_NUMBER']"
		[Register ("ENTRY_CARD_NUMBER")]
		public static global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey EntryCardNumber {
			get {
				const string __id = "ENTRY_CARD_NUMBER.Lio/card/payment/i18n/StringKey;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.i18n']/class[@name='StringKey']/field[@name='ENTRY_POSTAL_CODE']"
		[Register ("ENTRY_POSTAL_CODE")]
		public static global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey EntryPostalCode {
			get {
				const string __id = "ENTRY_POSTAL_CODE.Lio/card/payment/i18n/StringKey;";

				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Xamarin.PayPal.Android.CalraLia.I18n.StringKey> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The getters above read this static field, so type initialization sets it before any of
		/// them runs, despite its later position in the class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("io/card/payment/i18n/StringKey", typeof (StringKey));

		/// <summary>
		/// The same class handle as ThresholdClass, open to other types in this assembly.
		/// </summary>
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
		/// Internal, so only this assembly wraps existing Java constants and code outside it cannot
		/// create new ones.
		/// </summary>
		internal StringKey (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
