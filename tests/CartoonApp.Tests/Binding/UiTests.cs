/*
 * Exercises ActivityHelper and ViewUtil on a simulated Activity and widgets, together with the
 * Appearance palette. The tests cover action bar setup, theme choice and the secure window flag.
 * They also cover sizes, margins and paddings from dimension strings, and button styling.
 * State-dependent button backgrounds are read back through ColorIn.
 */
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xamarin.PayPal.Android.CalraLia.UI;
using Xunit;

namespace CartoonApp.Tests.Binding {

	public class UiTests {
		// A 24x16 PNG.
		const string Png = "iVBORw0KGgoAAAANSUhEUgAAABgAAAAQCAIAAACDRijCAAAAGUlEQVR42mNgmHOPOmjUoFGDRg0aNYgyBAB7RDcfgs4dJwAAAABJRU5ErkJggg==";

		/// <summary>
		/// Applies the state set and reads the colour of the child drawable that the background
		/// then shows. The cast throws if that child is not a GradientDrawable.
		/// </summary>
		static int ColorIn (Drawable background, System.Collections.Generic.IList<int> state)
		{
			background.SetState (state.ToArray ());
			return ((GradientDrawable) background.Current).Color;
		}

		[Fact]
		public void ActivityHelperSetsUpTheActivity ()
		{
			var activity = new Activity ();
			var title = new TextView (activity);
			var icon = new ColorDrawable (Appearance.PayBlueColor);

			// The action bar exists only after AddActionBarIfSupported. Setup writes the prefix
			// followed by the title ("Pay " + "Card") into the title view, then installs that view
			// and the icon on the bar.
			Assert.True (ActivityHelper.HoloSupported ());
			Assert.Null (activity.ActionBar);
			ActivityHelper.AddActionBarIfSupported (activity);
			ActivityHelper.SetupActionBarIfSupported (activity, title, "Card", "Pay ", icon);
			Assert.Equal ("Pay Card", title.Text);
			Assert.Same (title, activity.ActionBar.CustomView);
			Assert.Same (icon, activity.ActionBar.Icon);

			// Passing true selects the light Holo theme. SetFlagSecure leaves the Secure flag as
			// the window's only flag.
			ActivityHelper.SetActivityTheme (activity, true);
			Assert.Equal ("Theme.Holo.Light", activity.ThemeName);
			ActivityHelper.SetActivityTheme (activity, false);
			Assert.Equal ("Theme.Holo", activity.ThemeName);
			ActivityHelper.SetFlagSecure (activity);
			Assert.Equal (WindowManagerFlags.Secure, activity.WindowFlags);
		}

		[Fact]
		public void WithoutAnActionBarTheTitleViewAloneShowsTheTitle ()
		{
			var activity = new Activity ();
			var title = new TextView (activity);

			// Without an action bar, setup still writes the title into the view and does not
			// create a bar. A null prefix adds nothing.
			ActivityHelper.SetupActionBarIfSupported (activity, title, "Card", null, null);

			Assert.Equal ("Card", title.Text);
			Assert.Null (activity.ActionBar);
		}

		[Fact]
		public void ViewUtilActsOnViews ()
		{
			var activity = new Activity (2f);
			var view = new View (activity);
			var button = new Button (activity);

			// At density 2 with no madeFor value, the image keeps its 24x16 size but is tagged
			// with density 320.
			var bitmap = ViewUtil.Base64ToBitmap (Png, activity);
			Assert.Equal ((24, 16, 320), (bitmap.Width, bitmap.Height, bitmap.Density));
			ViewUtil.SetBackground (view, Appearance.ActionbarBackground);
			Assert.Same (Appearance.ActionbarBackground, view.Background);
			// SetDimensions takes raw pixels. Margins at density 2 and font scale 1: 1dip→2,
			// 2px→2, 3dp→6, 4sp→8. Paddings: 5px→5, 6dip→12, 7px→7, 8dip→16.
			ViewUtil.SetDimensions (view, 300, 40);
			ViewUtil.SetMargins (view, "1dip", "2px", "3dp", "4sp");
			ViewUtil.SetPadding (view, "5px", "6dip", "7px", "8dip");
			var lp = view.LayoutParameters;
			Assert.Equal ((300, 40, 2, 2, 6, 8), (lp.Width, lp.Height, lp.LeftMargin, lp.TopMargin, lp.RightMargin, lp.BottomMargin));
			Assert.Equal ((5, 12, 7, 16), (view.PaddingLeft, view.PaddingTop, view.PaddingRight, view.PaddingBottom));

			// Primary styling gives light text, the primary normal background and a bold typeface.
			// In the last assertion, "1.3dp" at density 2 is 2.6, which rounds to 3.
			ViewUtil.StyleAsButton (button, true, activity, false);
			Assert.Equal (Appearance.TextColorLight, button.CurrentTextColor);
			Assert.Equal (Appearance.ButtonPrimaryNormalColor, ((GradientDrawable) button.Background.Current).Color);
			Assert.True (button.Typeface.IsBold);
			Assert.Equal (20f, ViewUtil.TypedDimensionValueToPixels ("10dip", activity));
			Assert.Equal (3, ViewUtil.TypedDimensionValueToPixelsInt ("1.3dp", activity));
		}

		[Fact]
		public void StyleAsButtonKeepsTheApplicationThemeWhenAsked ()
		{
			var activity = new Activity ();
			var secondary = new Button (activity);
			var themed = new Button (activity);

			// A secondary button gets the label colour and the secondary background. With the last
			// argument true, no background is set, but the text is still bold.
			ViewUtil.StyleAsButton (secondary, false, activity, false);
			ViewUtil.StyleAsButton (themed, true, activity, true);

			Assert.Equal (Appearance.TextColorLabel, secondary.CurrentTextColor);
			Assert.Equal (Appearance.ButtonSecondaryNormalColor, ((GradientDrawable) secondary.Background.Current).Color);
			Assert.Null (themed.Background);
			Assert.True (themed.Typeface.IsBold);
		}

		[Fact]
		public void AppearanceGivesColoursStatesDrawablesAndTypeface ()
		{
			var activity = new Activity (1.5f);
			var primary = Appearance.ButtonBackgroundPrimary (activity);
			var secondary = Appearance.ButtonBackgroundSecondary (activity);

			// PalBlueColorOpacity66 keeps PalBlueColor's RGB with alpha 0xA8, which is 168 of 255,
			// about 66%. ButtonStateDisabled is the negated ButtonStateNormal entry, the
			// state-list form for "state not set".
			Assert.Equal (unchecked ((int) 0xFF009CDE), Appearance.PalBlueColor);
			Assert.Equal (0xA8, (Appearance.PalBlueColorOpacity66 >> 24) & 0xFF);
			Assert.Equal (Appearance.PalBlueColor & 0xFFFFFF, Appearance.PalBlueColorOpacity66 & 0xFFFFFF);
			Assert.Equal (new [] { 0x0101009e }, Appearance.ButtonStateNormal);
			Assert.Equal (new [] { -0x0101009e }, Appearance.ButtonStateDisabled);
			Assert.Equal (Appearance.PayBlueColor, Assert.IsType<ColorDrawable> (Appearance.ActionbarBackground).Color);
			Assert.True (Appearance.TypefaceButton.IsBold);
			Assert.Equal (Appearance.ButtonPrimaryPressedColor, ColorIn (primary, Appearance.ButtonStatePressed));
			Assert.Equal (Appearance.ButtonPrimaryFocusColor, ColorIn (primary, Appearance.ButtonStateFocused));
			Assert.Equal (Appearance.ButtonPrimaryDisabledColor, ColorIn (primary, Appearance.ButtonStateDisabled));
			Assert.Equal (Appearance.ButtonPrimaryNormalColor, ColorIn (primary, Appearance.ButtonStateNormal));
			Assert.Equal (Appearance.ButtonSecondaryPressedColor, ColorIn (secondary, Appearance.ButtonStatePressed));
			Assert.Equal (Appearance.ButtonSecondaryNormalColor, ColorIn (secondary, Appearance.ButtonStateNormal));
			Assert.Equal (6f, ((GradientDrawable) secondary.Current).CornerRadius);
		}
	}
}
