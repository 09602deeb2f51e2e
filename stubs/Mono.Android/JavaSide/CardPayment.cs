// Stand-in for the Java card-payment library (io.card.payment) under the binding, written from the binding's calls: locales and their strings, the list of all locales, Appearance, ViewUtil, ActivityHelper, BuildConfig, CameraUnavailableException.
using System;
using System.Buffers.Binary;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace JavaSide {

	// A locale: its name, and its text for each StringKey, where the country has its own text ("KEY|COUNTRY=text") that one.
	sealed class JLocale : JObject {
		readonly string [] row;
		public JLocale (string className, string [] row) : base (className) { this.row = row; }

		public override object Call (string id, object [] a)
		{
			switch (id) {
			case "getName.()Ljava/lang/String;":
				return row [1];
			case "getAdaptedDisplay.(Lio/card/payment/i18n/StringKey;Ljava/lang/String;)Ljava/lang/String;":
			case "getAdaptedDisplay.(Ljava/lang/Enum;Ljava/lang/String;)Ljava/lang/String;":
				var key = Vm.Arg<JEnum> (a [0]).Name;
				var adapted = row.Skip (2 + CardPayment.Keys.Length).FirstOrDefault (s => s.StartsWith (key + "|" + a [1] + "=", StringComparison.Ordinal));
				return adapted?.Substring (adapted.IndexOf ('=') + 1) ?? row [2 + Array.IndexOf (CardPayment.Keys, key)];
			}
			return base.Call (id, a);
		}
	}

	static class CardPayment {
		const string I18n = "io/card/payment/i18n/", Ui = "io/card/payment/ui/", Locales = I18n + "locales/LocalizedStrings";

		/// <summary>
		/// This StringKey has just these four constants, so every locale row holds four texts; the
		/// library's StringKey enum has many more keys.
		/// </summary>
		internal static readonly string [] Keys = { "CANCEL", "DONE", "ENTRY_CARD_NUMBER", "ENTRY_POSTAL_CODE" };

		// Class suffix, name, the texts of Keys in order, then the country adaptations.
		static readonly string [] [] Strings = {
			new [] { "AR", "ar", "إلغاء", "تم", "رقم البطاقة", "الرمز البريدي" },
			new [] { "DA", "da", "Annuller", "Færdig", "Kortnummer", "Postnummer" },
			new [] { "DE", "de", "Abbrechen", "Fertig", "Kartennummer", "Postleitzahl", "ENTRY_POSTAL_CODE|AT=PLZ", "ENTRY_POSTAL_CODE|CH=PLZ" },
			new [] { "EN", "en", "Cancel", "Done", "Card number", "Postal code", "ENTRY_POSTAL_CODE|US=ZIP code", "ENTRY_POSTAL_CODE|GB=Postcode" },
			new [] { "EN_AU", "en_AU", "Cancel", "Done", "Card number", "Postcode" },
			new [] { "EN_GB", "en_GB", "Cancel", "Done", "Card number", "Postcode", "ENTRY_POSTAL_CODE|US=ZIP code" },
			new [] { "ES", "es", "Cancelar", "Hecho", "Número de tarjeta", "Código postal", "DONE|MX=Listo" },
			new [] { "ES_MX", "es_MX", "Cancelar", "Listo", "Número de tarjeta", "Código postal" },
			new [] { "FR", "fr", "Annuler", "OK", "Numéro de carte", "Code postal", "DONE|CA=Terminé" },
			new [] { "HE", "he", "ביטול", "סיום", "מספר כרטיס", "מיקוד" },
			new [] { "IS", "is", "Hætta við", "Lokið", "Kortanúmer", "Póstnúmer" },
			new [] { "IT", "it", "Annulla", "Fine", "Numero di carta", "CAP" },
			new [] { "JA", "ja", "キャンセル", "完了", "カード番号", "郵便番号" },
			new [] { "KO", "ko", "취소", "완료", "카드 번호", "우편번호" },
			new [] { "MS", "ms", "Batal", "Selesai", "Nombor kad", "Poskod" },
			new [] { "NB", "nb", "Avbryt", "Ferdig", "Kortnummer", "Postnummer" },
			new [] { "NL", "nl", "Annuleren", "Gereed", "Kaartnummer", "Postcode" },
			new [] { "PL", "pl", "Anuluj", "Gotowe", "Numer karty", "Kod pocztowy" },
			new [] { "PT", "pt", "Cancelar", "Concluído", "Número do cartão", "Código postal", "ENTRY_POSTAL_CODE|BR=CEP" },
			new [] { "PT_BR", "pt_BR", "Cancelar", "Concluído", "Número do cartão", "CEP" },
			new [] { "RU", "ru", "Отмена", "Готово", "Номер карты", "Индекс" },
			new [] { "SV", "sv", "Avbryt", "Klar", "Kortnummer", "Postnummer" },
			new [] { "TH", "th", "ยกเลิก", "เสร็จสิ้น", "หมายเลขบัตร", "รหัสไปรษณีย์" },
			new [] { "TR", "tr", "İptal", "Bitti", "Kart numarası", "Posta kodu" },
			new [] { "ZH_HANS", "zh-Hans", "取消", "完成", "卡号", "邮政编码" },
			new [] { "ZH_HANT", "zh-Hant", "取消", "完成", "卡號", "郵遞區號", "ENTRY_POSTAL_CODE|HK=郵政編號" },
			new [] { "ZH_HANT_TW", "zh-Hant_TW", "取消", "完成", "卡號", "郵遞區號" },
		};

		/// <summary>
		/// The API level is fixed here, so ActivityHelper always finds Holo supported, whereas the
		/// library reads the device's Build.VERSION.SDK_INT.
		/// </summary>
		const int SdkInt = 23;                      // the stand-in device's API level
		static readonly int [] Pressed = { AndroidSide.StatePressed }, Focused = { AndroidSide.StateFocused };
		static readonly int [] Disabled = { -AndroidSide.StateEnabled }, Normal = { AndroidSide.StateEnabled };
		static readonly int PalBlue = Argb (0xFF009CDE), PayBlue = Argb (0xFF003087), PalBlue66 = Argb (0xA8009CDE);
		static readonly int [] PrimaryColors = { PayBlue, PalBlue66, Argb (0xFFB3E1F5), PalBlue };                       // pressed, focus, disabled, normal
		static readonly int [] SecondaryColors = { Argb (0xFFC8C8C8), Argb (0xA8E1E1E1), Argb (0xFFF2F2F2), Argb (0xFFE1E1E1) };
		static readonly int TextLight = Argb (0xFFFFFFFF), TextLabel = Argb (0xFF333333);
		static readonly JTypeface ButtonTypeface = new JTypeface (true);
		static readonly Regex Dimension = new Regex (@"^\s*([0-9]+(?:\.[0-9]+)?)\s*([a-z]+)\s*$");
		static readonly byte [] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

		static int Argb (uint color) => unchecked ((int) color);

		internal static void Define ()
		{
			Vm.Define ("io/card/payment/BuildConfig", "java/lang/Object").New = () => new JObject ("io/card/payment/BuildConfig");
			Vm.Define ("io/card/payment/CameraUnavailableException", "java/lang/RuntimeException").New = () => new JThrowable ("io/card/payment/CameraUnavailableException");

			var keys = Vm.Define (I18n + "StringKey", "java/lang/Enum");
			foreach (var key in Keys)
				keys.Fields [key + ".L" + I18n + "StringKey;"] = new JEnum (I18n + "StringKey", key);

			Vm.Define (I18n + "SupportedLocale", null);
			foreach (var row in Strings)
				Vm.Define (Locales + row [0], "java/lang/Object", I18n + "SupportedLocale").New = () => new JLocale (Locales + row [0], row);
			Vm.Define (Locales + "List", "java/lang/Object").Fields ["ALL_LOCALES.Ljava/util/List;"]
				= new JList (Strings.Select (row => (JObject) new JLocale (Locales + row [0], row)).ToList ());

			var appearance = Vm.Define (Ui + "Appearance", "java/lang/Object");
			var fields = new (string, object) [] {
				("ACTIONBAR_BACKGROUND.Landroid/graphics/drawable/Drawable;", new JColorDrawable ("android/graphics/drawable/ColorDrawable", PayBlue)),
				("BUTTON_PRIMARY_PRESSED_COLOR.I", PrimaryColors [0]), ("BUTTON_PRIMARY_FOCUS_COLOR.I", PrimaryColors [1]),
				("BUTTON_PRIMARY_DISABLED_COLOR.I", PrimaryColors [2]), ("BUTTON_PRIMARY_NORMAL_COLOR.I", PrimaryColors [3]),
				("BUTTON_SECONDARY_PRESSED_COLOR.I", SecondaryColors [0]), ("BUTTON_SECONDARY_FOCUS_COLOR.I", SecondaryColors [1]),
				("BUTTON_SECONDARY_DISABLED_COLOR.I", SecondaryColors [2]), ("BUTTON_SECONDARY_NORMAL_COLOR.I", SecondaryColors [3]),
				("BUTTON_STATE_PRESSED.[I", new JArray (Pressed)), ("BUTTON_STATE_FOCUSED.[I", new JArray (Focused)),
				("BUTTON_STATE_DISABLED.[I", new JArray (Disabled)), ("BUTTON_STATE_NORMAL.[I", new JArray (Normal)),
				("DEFAULT_BACKGROUND_COLOR.I", Argb (0xFFF5F5F5)), ("PAL_BLUE_COLOR.I", PalBlue), ("PAL_BLUE_COLOR_OPACITY_66.I", PalBlue66),
				("PAY_BLUE_COLOR.I", PayBlue), ("TEXT_COLOR_ERROR.I", Argb (0xFFD0021B)), ("TEXT_COLOR_LABEL.I", TextLabel),
				("TEXT_COLOR_LIGHT.I", TextLight), ("TYPEFACE_BUTTON.Landroid/graphics/Typeface;", ButtonTypeface),
			};
			foreach (var (id, value) in fields)
				appearance.Fields [id] = value;
			appearance.Methods = (id, a) => id switch {
				"buttonBackgroundPrimary.(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;" => ButtonBackground (a [0], true),
				"buttonBackgroundSecondary.(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;" => ButtonBackground (a [0], false),
				_ => throw Vm.NoSuch (Ui + "Appearance", id),
			};
			Vm.Define (Ui + "ViewUtil", "java/lang/Object").Methods = ViewUtil;
			Vm.Define (Ui + "ActivityHelper", "java/lang/Object").Methods = ActivityHelper;
		}

		// Pressed, focused, disabled and normal states, each a rounded shape of 4dip corners in its colour.
		static JDrawable ButtonBackground (object context, bool primary)
		{
			float radius = Pixels ("4dip", context);
			var c = primary ? PrimaryColors : SecondaryColors;
			JDrawable Shape (int color) => new JColorDrawable ("android/graphics/drawable/GradientDrawable", color, radius);
			return new JStateListDrawable ((Pressed, Shape (c [0])), (Focused, Shape (c [1])), (Disabled, Shape (c [2])), (Normal, Shape (c [3])));
		}

		// "10dip" and the like: px as they are, dip/dp by the density, sp by the density and the font scale.
		static float Pixels (object text, object context)
		{
			var s = Vm.Arg<string> (text);
			var ctx = Vm.Arg<JContext> (context);
			var m = Dimension.Match (s);
			float? scale = !m.Success ? null : m.Groups [2].Value switch {
				"px" => 1f, "dip" or "dp" => ctx.Density, "sp" => ctx.Density * ctx.FontScale, _ => (float?) null,
			};
			if (scale == null)
				throw Vm.Throw ("java/lang/IllegalArgumentException", $"Invalid dimension: '{s}'");
			return float.Parse (m.Groups [1].Value, CultureInfo.InvariantCulture) * scale.Value;
		}

		static int PixelsInt (object text, object context) => (int) (Pixels (text, context) + 0.5f);

		static int [] Pixels4 (object [] a, JContext context)
			=> Enumerable.Range (1, 4).Select (i => PixelsInt (a [i], context)).ToArray ();

		// Decodes base64 image data (PNG: its size from the IHDR header); data that is no image gives null, as BitmapFactory does.
		// With a density, the image made for that density is scaled to the context's, as BitmapFactory's inDensity/inTargetDensity do.
		static JBitmap Bitmap (object text, object context, int density)
		{
			var s = Vm.Arg<string> (text);
			var target = Vm.Arg<JContext> (context).DensityDpi;
			byte [] data;
			try {
				data = Convert.FromBase64String (s);
			} catch (FormatException) {
				throw Vm.Throw ("java/lang/IllegalArgumentException", "bad base-64");
			}
			// Only PNG data with an IHDR header is recognised here, so JPEG, GIF or WebP data that
			// BitmapFactory would decode gives null. The bitmap made holds only a size and a
			// density and has no pixels.
			if (data.Length < 24 || !data.AsSpan (0, 8).SequenceEqual (PngSignature) || System.Text.Encoding.ASCII.GetString (data, 12, 4) != "IHDR")
				return null;
			int w = BinaryPrimitives.ReadInt32BigEndian (data.AsSpan (16)), h = BinaryPrimitives.ReadInt32BigEndian (data.AsSpan (20));
			if (w <= 0 || h <= 0)
				return null;
			if (density > 0 && density != target) {
				w = (int) (w * target / (float) density + 0.5f);
				h = (int) (h * target / (float) density + 0.5f);
			}
			return new JBitmap (w, h, target);
		}

		static object ViewUtil (string id, object [] a)
		{
			switch (id) {
			case "base64ToBitmap.(Ljava/lang/String;Landroid/content/Context;)Landroid/graphics/Bitmap;":
				return Bitmap (a [0], a [1], 0);
			case "base64ToBitmap.(Ljava/lang/String;Landroid/content/Context;I)Landroid/graphics/Bitmap;":
				return Bitmap (a [0], a [1], (int) a [2]);
			case "setBackground.(Landroid/view/View;Landroid/graphics/drawable/Drawable;)V":
				Vm.Arg<JView> (a [0]).Background = (JDrawable) a [1];
				return null;
			case "setDimensions.(Landroid/view/View;II)V":
				var view = Vm.Arg<JView> (a [0]);
				view.Width = (int) a [1];
				view.Height = (int) a [2];
				return null;
			case "setMargins.(Landroid/view/View;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V":
				view = Vm.Arg<JView> (a [0]);
				view.Margins = Pixels4 (a, view.Context);
				return null;
			case "setPadding.(Landroid/view/View;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V":
				view = Vm.Arg<JView> (a [0]);
				view.Padding = Pixels4 (a, view.Context);
				return null;
			case "styleAsButton.(Landroid/widget/Button;ZLandroid/content/Context;Z)V":
				// The last flag keeps the application theme's background and text colour.
				var button = Vm.Arg<JTextView> (a [0]);
				bool primary = (bool) a [1];
				if (!(bool) a [3]) {
					button.Background = ButtonBackground (a [2], primary);
					button.TextColor = primary ? TextLight : TextLabel;
				}
				button.Typeface = ButtonTypeface;
				return null;
			case "typedDimensionValueToPixels.(Ljava/lang/String;Landroid/content/Context;)F":
				return Pixels (a [0], a [1]);
			case "typedDimensionValueToPixelsInt.(Ljava/lang/String;Landroid/content/Context;)I":
				return PixelsInt (a [0], a [1]);
			}
			throw Vm.NoSuch (Ui + "ViewUtil", id);
		}

		static object ActivityHelper (string id, object [] a)
		{
			bool holo = SdkInt >= 11;
			switch (id) {
			case "holoSupported.()Z":
				return holo;
			case "addActionBarIfSupported.(Landroid/app/Activity;)V":
				var activity = Vm.Arg<JActivity> (a [0]);
				if (holo)
					activity.ActionBar ??= new JActionBar ();
				return null;
			case "setupActionBarIfSupported.(Landroid/app/Activity;Landroid/widget/TextView;Ljava/lang/String;Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V":
				// The title view shows the prefixed title; with an action bar it becomes the bar's view, beside the icon.
				activity = Vm.Arg<JActivity> (a [0]);
				var title = Vm.Arg<JTextView> (a [1]);
				title.Text = (a [3] as string) + (a [2] as string);
				if (activity.ActionBar != null) {
					activity.ActionBar.CustomView = title;
					activity.ActionBar.Icon = (JDrawable) a [4];
				}
				return null;
			case "setActivityTheme.(Landroid/app/Activity;Z)V":
				bool light = (bool) a [1];
				Vm.Arg<JActivity> (a [0]).Theme = holo ? (light ? "Theme.Holo.Light" : "Theme.Holo") : (light ? "Theme.Light" : "Theme");
				return null;
			case "setFlagSecure.(Landroid/app/Activity;)V":
				Vm.Arg<JActivity> (a [0]).WindowFlags |= 0x2000;     // WindowManager.LayoutParams.FLAG_SECURE
				return null;
			}
			throw Vm.NoSuch (Ui + "ActivityHelper", id);
		}
	}
}
