/*
 * Tells the Xamarin.Android type manager how to turn Java class names from four io/card/payment
 * packages into managed binding types. RegisterPackages gives TypeManager two parallel arrays,
 * package prefixes and converter delegates, where the converter at each index serves the prefix at
 * the same index. When a converter is asked about a Java class, it builds its package's
 * "javaName:managedName" table on first use and keeps it in a static field. It then passes that
 * table and the class name to Lookup, which resolves the managed name to a System.Type or returns
 * null.
 */
namespace Java.Interop {

	internal class __TypeRegistrations {

		/// <summary>
		/// The prefix array and the converter array are matched by position. Adding a package means
		/// adding to both arrays at the same index, or a prefix would be served by the wrong
		/// converter.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string[]{"io/card/payment",
"io/card/payment/i18n",
"io/card/payment/i18n/locales",
"io/card/payment/ui"},
				new global::System.Converter<string, global::System.Type> [] {
new global::System.Converter<string, global::System.Type> (lookup_io_card_payment_package),
new global::System.Converter<string, global::System.Type> (lookup_io_card_payment_i18n_package),
new global::System.Converter<string, global::System.Type> (lookup_io_card_payment_i18n_locales_package),
new global::System.Converter<string, global::System.Type> (lookup_io_card_payment_ui_package),
});
		}

		/// <summary>
		/// Returns null when TypeManager finds no entry for javaType. For example,
		/// "io/card/payment/CardType" yields "Xamarin.PayPal.Android.CalraLia.Payment.CardType".
		/// That name carries no assembly, so Type.GetType searches only the calling assembly and
		/// the core library, and returns null rather than throwing if the type is not found.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var mapping = TypeManager.LookupTypeMapping (mappings, javaType);
			return mapping != null ? global::System.Type.GetType (mapping) : null;
		}

		/// <summary>
		/// Stays null until lookup_io_card_payment_package first runs, then is reused. Each entry
		/// is a slash-separated Java class name, a colon, then the dotted managed type name.
		/// </summary>
		static string[] package_io_card_payment_mappings;

		/// <summary>
		/// Converter registered for the "io/card/payment" prefix; klass is the Java class name in
		/// slash form.
		/// </summary>
		static global::System.Type lookup_io_card_payment_package (string klass)
		{
			// The table is allocated only when a class from this package is first looked up, not
			// when RegisterPackages runs.
			if (package_io_card_payment_mappings == null) {
				package_io_card_payment_mappings = new string[]{
"io/card/payment/BuildConfig:Xamarin.PayPal.Android.CalraLia.Payment.BuildConfig",
"io/card/payment/CameraUnavailableException:Xamarin.PayPal.Android.CalraLia.Payment.CameraUnavailableException",
"io/card/payment/CalraLiaActivity:Xamarin.PayPal.Android.CalraLia.Payment.CalraLiaActivity",
"io/card/payment/CardType:Xamarin.PayPal.Android.CalraLia.Payment.CardType",
"io/card/payment/CreditCard:Xamarin.PayPal.Android.CalraLia.Payment.CreditCard",
"io/card/payment/DataEntryActivity:Xamarin.PayPal.Android.CalraLia.Payment.DataEntryActivity",
				};
			}
			return Lookup (package_io_card_payment_mappings, klass);
		}

		/// <summary>
		/// Lazily built table for the i18n package, following the same entry format as the payment
		/// table.
		/// </summary>
		static string[] package_io_card_payment_i18n_mappings;

		static global::System.Type lookup_io_card_payment_i18n_package (string klass)
		{
			// Lists three i18n classes; any other name passed to this converter makes Lookup
			// return null.
			if (package_io_card_payment_i18n_mappings == null) {
				package_io_card_payment_i18n_mappings = new string[]{
"io/card/payment/i18n/I18nManager:Xamarin.PayPal.Android.CalraLia.I18n.I18nManager",
"io/card/payment/i18n/LocalizedStrings:Xamarin.PayPal.Android.CalraLia.I18n.LocalizedStrings",
"io/card/payment/i18n/StringKey:Xamarin.PayPal.Android.CalraLia.I18n.StringKey",
				};
			}
			return Lookup (package_io_card_payment_i18n_mappings, klass);
		}

		/// <summary>
		/// Lazily built table for the locales package.
		/// </summary>
		static string[] package_io_card_payment_i18n_locales_mappings;

		static global::System.Type lookup_io_card_payment_i18n_locales_package (string klass)
		{
			if (package_io_card_payment_i18n_locales_mappings == null) {
				// One entry per locale class plus LocalizedStringsList. A new locale class needs
				// its own entry here, or this converter returns null for it.
				package_io_card_payment_i18n_locales_mappings = new string[]{
"io/card/payment/i18n/locales/LocalizedStringsAR:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsAR",
"io/card/payment/i18n/locales/LocalizedStringsDA:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsDA",
"io/card/payment/i18n/locales/LocalizedStringsDE:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsDE",
"io/card/payment/i18n/locales/LocalizedStringsEN:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsEN",
"io/card/payment/i18n/locales/LocalizedStringsEN_AU:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsEN_AU",
"io/card/payment/i18n/locales/LocalizedStringsEN_GB:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsEN_GB",
"io/card/payment/i18n/locales/LocalizedStringsES:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsES",
"io/card/payment/i18n/locales/LocalizedStringsES_MX:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsES_MX",
"io/card/payment/i18n/locales/LocalizedStringsFR:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsFR",
"io/card/payment/i18n/locales/LocalizedStringsHE:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsHE",
"io/card/payment/i18n/locales/LocalizedStringsIS:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsIS",
"io/card/payment/i18n/locales/LocalizedStringsIT:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsIT",
"io/card/payment/i18n/locales/LocalizedStringsJA:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsJA",
"io/card/payment/i18n/locales/LocalizedStringsKO:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsKO",
"io/card/payment/i18n/locales/LocalizedStringsList:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsList",
"io/card/payment/i18n/locales/LocalizedStringsMS:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsMS",
"io/card/payment/i18n/locales/LocalizedStringsNB:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsNB",
"io/card/payment/i18n/locales/LocalizedStringsNL:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsNL",
"io/card/payment/i18n/locales/LocalizedStringsPL:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPL",
"io/card/payment/i18n/locales/LocalizedStringsPT:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPT",
"io/card/payment/i18n/locales/LocalizedStringsPT_BR:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsPT_BR",
"io/card/payment/i18n/locales/LocalizedStringsRU:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsRU",
"io/card/payment/i18n/locales/LocalizedStringsSV:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsSV",
"io/card/payment/i18n/locales/LocalizedStringsTH:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsTH",
"io/card/payment/i18n/locales/LocalizedStringsTR:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsTR",
"io/card/payment/i18n/locales/LocalizedStringsZH_HANS:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsZH_HANS",
"io/card/payment/i18n/locales/LocalizedStringsZH_HANT:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsZH_HANT",
"io/card/payment/i18n/locales/LocalizedStringsZH_HANT_TW:Xamarin.PayPal.Android.CalraLia.I18n.Locales.LocalizedStringsZH_HANT_TW",
				};
			}
			return Lookup (package_io_card_payment_i18n_locales_mappings, klass);
		}

		/// <summary>
		/// Lazily built table for the ui package, covering the ActivityHelper and ViewUtil bindings
		/// among others.
		/// </summary>
		static string[] package_io_card_payment_ui_mappings;

		static global::System.Type lookup_io_card_payment_ui_package (string klass)
		{
			if (package_io_card_payment_ui_mappings == null) {
				package_io_card_payment_ui_mappings = new string[]{
"io/card/payment/ui/ActivityHelper:Xamarin.PayPal.Android.CalraLia.UI.ActivityHelper",
"io/card/payment/ui/Appearance:Xamarin.PayPal.Android.CalraLia.UI.Appearance",
"io/card/payment/ui/ViewUtil:Xamarin.PayPal.Android.CalraLia.UI.ViewUtil",
				};
			}
			return Lookup (package_io_card_payment_ui_mappings, klass);
		}
	}
}
