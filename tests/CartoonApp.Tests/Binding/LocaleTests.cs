/*
 * Checks the bound locale types of a card-entry library through the Java interop layer. A locale
 * arrives either as a generated C# class, or through LocalizedStringsList.AllLocales as a plain
 * Java object that JavaCast wraps in an interface invoker. Both kinds answer Name and
 * GetAdaptedDisplay, which returns the text for a StringKey, adapted to an optional country code.
 */
using System;
using System.Linq;
using Java.Interop;
using Xamarin.PayPal.Android.CalraLia.I18n;
using Xamarin.PayPal.Android.CalraLia.I18n.Locales;
using Xamarin.PayPal.Android.CalraLia.Payment;
using Xunit;

namespace CartoonApp.Tests.Binding {

	public class LocaleTests {
		/// <summary>
		/// Single throws if the name is missing or listed twice, so a row with an unknown locale
		/// fails here rather than in its assertion.
		/// </summary>
		static ISupportedLocale FromList (string name)
			=> LocalizedStringsList.AllLocales.Cast<Java.Lang.Object> ().Select (o => o.JavaCast<ISupportedLocale> ()).Single (l => l.Name == name);

		[Fact]
		public void BoundLocaleGivesItsNameAndTexts ()
		{
			var de = new LocalizedStringsDE ();
			ISupportedLocale asInterface = de;

			Assert.Equal ("de", de.Name);
			Assert.Equal ("Abbrechen", de.GetAdaptedDisplay (StringKey.Cancel, null));
			Assert.Equal ("PLZ", de.GetAdaptedDisplay (StringKey.EntryPostalCode, "CH"));
			Assert.Equal ("de", asInterface.Name);
			Assert.Equal ("Kartennummer", asInterface.GetAdaptedDisplay (StringKey.EntryCardNumber, "DE"));
			Assert.Equal ("取消", new LocalizedStringsZH_HANT_TW ().GetAdaptedDisplay (StringKey.Cancel, "TW"));
		}

		[Fact]
		public void AllLocalesListsEveryLocaleAndBoundOnesArriveAsTheirClass ()
		{
			var all = LocalizedStringsList.AllLocales.Cast<Java.Lang.Object> ().ToList ();
			var locales = all.Select (o => o.JavaCast<ISupportedLocale> ()).ToList ();

			// The list holds 27 entries, each with a distinct name and a non-empty Done text. Of
			// these, 16 arrive as their bound classes and the other 11 as plain Java objects.
			Assert.Equal (27, all.Count);
			Assert.Equal (27, locales.Select (l => l.Name).Distinct ().Count ());
			Assert.All (locales, l => Assert.False (string.IsNullOrEmpty (l.GetAdaptedDisplay (StringKey.Done, null))));
			Assert.Equal (16, all.Count (o => o is ISupportedLocale));
			foreach (var (entry, locale) in all.Zip (locales)) {
				// The expected class name is built from the locale name, with '-' turned into '_'
				// and the result upper-cased. For example, "zh-Hant" gives
				// LocalizedStringsZH_HANT. When no such type exists in the assembly, the entry
				// must be a plain Java.Lang.Object.
				var bound = typeof (ISupportedLocale).Assembly.GetType (typeof (LocalizedStringsDE).Namespace + ".LocalizedStrings" + locale.Name.Replace ('-', '_').ToUpperInvariant ());
				Assert.Equal (bound ?? typeof (Java.Lang.Object), entry.GetType ());
			}
		}

		/// <summary>
		/// Country codes match case-sensitively: "us" falls back to the generic English text, as
		/// null and "FR" do. A regional locale such as "pt_BR" gives its own text with no country
		/// at all.
		/// </summary>
		[Theory]
		[InlineData ("en", "US", "ZIP code")]
		[InlineData ("en", "GB", "Postcode")]
		[InlineData ("en", "FR", "Postal code")]
		[InlineData ("en", null, "Postal code")]
		[InlineData ("en", "us", "Postal code")]
		[InlineData ("pt", "BR", "CEP")]
		[InlineData ("pt", "PT", "Código postal")]
		[InlineData ("pt_BR", null, "CEP")]
		[InlineData ("de", "AT", "PLZ")]
		[InlineData ("zh-Hant", "HK", "郵政編號")]
		public void PostalCodeIsAdaptedWhereTheLocaleHasTheCountry (string locale, string country, string expected)
			=> Assert.Equal (expected, FromList (locale).GetAdaptedDisplay (StringKey.EntryPostalCode, country));

		/// <summary>
		/// Adaptation is decided per key. Spanish with MX changes the Done text but not Cancel,
		/// which stays the same in every country.
		/// </summary>
		[Fact]
		public void AdaptationIsPerKey ()
		{
			var es = new LocalizedStringsES ();
			Assert.Equal ("Listo", es.GetAdaptedDisplay (StringKey.Done, "MX"));
			Assert.Equal ("Cancelar", es.GetAdaptedDisplay (StringKey.Cancel, "MX"));
			Assert.Equal ("Hecho", es.GetAdaptedDisplay (StringKey.Done, "ES"));
		}

		[Fact]
		public void UnboundLocaleWorksThroughTheInvoker ()
		{
			// The first listed locale, Arabic, has no bound class. It arrives as a plain object
			// and works only through the invoker.
			var ar = LocalizedStringsList.AllLocales.Cast<Java.Lang.Object> ().First ();
			var locale = ar.JavaCast<ISupportedLocale> ();

			Assert.False (ar is ISupportedLocale);
			Assert.Equal ("ISupportedLocaleInvoker", locale.GetType ().Name);
			Assert.Equal ("ar", locale.Name);
			Assert.Equal ("إلغاء", locale.GetAdaptedDisplay (StringKey.Cancel, "SA"));
		}

		[Fact]
		public void InvokerRefusesWhatIsNoLocaleAndTheKeyMustBeAStringKey ()
		{
			// A bound class rejects a key that is not a StringKey with a .NET
			// InvalidCastException. The "sv" locale from the list passes the key on to Java, which
			// throws ClassCastException for a wrong key and NullPointerException for a null one.
			Assert.Throws<InvalidCastException> (() => new BuildConfig ().JavaCast<ISupportedLocale> ());
			Assert.Throws<InvalidCastException> (() => ((ISupportedLocale) new LocalizedStringsJA ()).GetAdaptedDisplay (new BuildConfig (), null));
			Assert.Throws<Java.Lang.ClassCastException> (() => FromList ("sv").GetAdaptedDisplay (new BuildConfig (), "SE"));
			Assert.Throws<Java.Lang.NullPointerException> (() => FromList ("sv").GetAdaptedDisplay (null, "SE"));
		}

		[Fact]
		public void AKeyIsOneJavaObject ()
		{
			// Each StringKey access returns the same wrapper, and ToString gives the Java constant
			// name.
			Assert.Same (StringKey.Cancel, StringKey.Cancel);
			Assert.Equal ("ENTRY_POSTAL_CODE", StringKey.EntryPostalCode.ToString ());
		}
	}
}
