/*
 * Declares the managed face of the Java interface io.card.payment.i18n.SupportedLocale, whose type
 * parameter E must extend java.lang.Enum. E has no managed counterpart, so the key that
 * GetAdaptedDisplay takes is typed as plain Java.Lang.Object, and each implementer narrows it to
 * its own key type.
 */
using System;
using Android.Runtime;

namespace Xamarin.PayPal.Android.CalraLia.I18n {
	// Metadata.xml XPath interface reference: path="/api/package[@name='io.card.payment.i18n']/interface[@name='SupportedLocale']"
	[global::Android.Runtime.Register ("io/card/payment/i18n/SupportedLocale", "", "Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocaleInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"E extends java.lang.Enum<?>"})]
	public interface ISupportedLocale : global::Android.Runtime.IJavaObject, global::System.IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='io.card.payment.i18n']/interface[@name='SupportedLocale']/method[@name='getAdaptedDisplay' and count(parameter)=2 and parameter[1][@type='E extends java.lang.Enum<?>'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getAdaptedDisplay", "(Ljava/lang/Enum;Ljava/lang/String;)Ljava/lang/String;", "GetGetAdaptedDisplay_Ljava_lang_Enum_Ljava_lang_String_Handler:Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocaleInvoker, Xamarin.PayPal.Android.CalraLia")]
		string GetAdaptedDisplay (global::Java.Lang.Object p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='io.card.payment.i18n']/interface[@name='SupportedLocale']/method[@name='getName' and count(parameter)=0]"
		string Name {
			// Name maps to the Java getter getName, which takes no arguments and returns a
			// java.lang.String; its JNI handler is looked up on ISupportedLocaleInvoker.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Xamarin.PayPal.Android.CalraLia.I18n.ISupportedLocaleInvoker, Xamarin.PayPal.Android.CalraLia")]
			get;
		}
	}
}
