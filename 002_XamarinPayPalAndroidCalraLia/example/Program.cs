// Calls the binding's public classes on the stand-in Android runtime and prints what comes back.
using System;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;
using Java.Interop;
using Xamarin.PayPal.Android.CalraLia.I18n;
using Xamarin.PayPal.Android.CalraLia.I18n.Locales;
using Xamarin.PayPal.Android.CalraLia.Payment;
using Xamarin.PayPal.Android.CalraLia.UI;

// Runs before any binding member is touched, because the members below resolve Java classes and
// handles through JNIEnv.
JNIEnv.Initialize ();

// The same two keys are looked up for every locale row, each with US as the second argument.
var keys = new [] { StringKey.Cancel, StringKey.EntryPostalCode };
// Pads the kind to 26 columns and the locale name to 10, both left-aligned, then joins the two
// adapted strings with a bar.
void Show (string kind, ISupportedLocale l) =>
	Console.WriteLine ($"  {kind,-26} {l.Name,-10} {string.Join (" | ", keys.Select (k => l.GetAdaptedDisplay (k, "US")))}");
// Prints eight upper-case hex digits of the int's bits, so -1 prints as #FFFFFFFF.
string Hex (int c) => $"#{c:X8}";

Console.WriteLine ($"== Locales: Name, GetAdaptedDisplay ({keys [0]}, {keys [1]}; US)");
// GetExportedTypes gives public types only, so the internal ISupportedLocaleInvoker is skipped.
// Each class found is built with its parameterless constructor, and Activator throws for a class
// without one.
foreach (var type in typeof (ISupportedLocale).Assembly.GetExportedTypes ().Where (t => t.IsClass && typeof (ISupportedLocale).IsAssignableFrom (t)))
	Show (type.Name, (ISupportedLocale) Activator.CreateInstance (type));
Console.WriteLine ("== LocalizedStringsList.AllLocales, each as it arrives");
// An item whose managed type already implements ISupportedLocale is used directly. Otherwise
// JavaCast gives an ISupportedLocale view of the same Java object.
foreach (Java.Lang.Object o in LocalizedStringsList.AllLocales)
	Show (o.GetType ().Name, o as ISupportedLocale ?? o.JavaCast<ISupportedLocale> ());

Console.WriteLine ($"== BuildConfig: new BuildConfig () = {new BuildConfig ()}");
Console.WriteLine ($"  {BuildConfig.ApplicationId} {BuildConfig.ProductName} {BuildConfig.ProductVersion} {BuildConfig.BuildType} debug={BuildConfig.Debug} flavor=\"{BuildConfig.Flavor}\" {BuildConfig.VersionName} ({BuildConfig.VersionCode}) {BuildConfig.BuildTime}");
// The catch only matches if CameraUnavailableException derives from Java.Lang.RuntimeException;
// otherwise the exception escapes and ends the program.
try {
	throw new CameraUnavailableException ();
} catch (Java.Lang.RuntimeException e) {
	Console.WriteLine ($"== CameraUnavailableException: caught {e.GetType ().Name} as Java.Lang.RuntimeException, Java class {JNIEnv.GetClassNameFromInstance (e.Handle)}");
}

// One activity serves every call below. With density 2 and font scale 1.25, Android's usual
// scaling makes 12dp 24 px and 12sp 30 px.
var activity = new Activity (density: 2f, fontScale: 1.25f);
Console.WriteLine ($"== ActivityHelper (density 2, font scale 1.25): HoloSupported {ActivityHelper.HoloSupported ()}");
// Uses Write, so the state after the call lands on the same line. A null bar prints as none.
Console.Write ($"  AddActionBarIfSupported: action bar {activity.ActionBar?.ToString () ?? "none"}");
ActivityHelper.AddActionBarIfSupported (activity);
Console.WriteLine ($" -> {activity.ActionBar}");
var title = new TextView (activity);
ActivityHelper.SetupActionBarIfSupported (activity, title, "Card details", "Pay: ", Appearance.ActionbarBackground);
Console.WriteLine ($"  SetupActionBarIfSupported: title \"{title.Text}\", in the bar {activity.ActionBar.CustomView == title}, icon {Hex (((ColorDrawable) activity.ActionBar.Icon).Color)}");
// The same activity is set with light true and then with light false, and ThemeName is printed
// after each call.
foreach (var light in new [] { true, false }) {
	ActivityHelper.SetActivityTheme (activity, light);
	Console.WriteLine ($"  SetActivityTheme (light {light}): {activity.ThemeName}");
}
Console.Write ($"  SetFlagSecure: window flags {activity.WindowFlags}");
ActivityHelper.SetFlagSecure (activity);
Console.WriteLine ($" -> {activity.WindowFlags}");

Console.WriteLine ("== ViewUtil");
const string png = "iVBORw0KGgoAAAANSUhEUgAAABgAAAAQCAIAAACDRijCAAAAGUlEQVR42mNgmHOPOmjUoFGDRg0aNYgyBAB7RDcfgs4dJwAAAABJRU5ErkJggg==";
// The second call passes 160 as a density. The label adds for 160 dpi only when the width came
// back above 24, that is, when the bitmap was scaled.
foreach (var b in new [] { ViewUtil.Base64ToBitmap (png, activity), ViewUtil.Base64ToBitmap (png, activity, 160) })
	Console.WriteLine ($"  Base64ToBitmap (24x16 PNG{(b.Width > 24 ? ", for 160 dpi" : "")}): {b.Width}x{b.Height} at {b.Density} dpi");
// A null result prints as the word null.
Console.WriteLine ($"  Base64ToBitmap (no image): {ViewUtil.Base64ToBitmap ("aGVsbG8=", activity)?.ToString () ?? "null"}");
// Only IllegalArgumentException is caught, so any other exception thrown for the malformed text
// would end the program.
try {
	ViewUtil.Base64ToBitmap ("not base64!", activity);
} catch (Java.Lang.IllegalArgumentException e) {
	Console.WriteLine ($"  Base64ToBitmap (malformed): {e.GetType ().Name}: {e.Message}");
}
var view = new Android.Views.View (activity);
ViewUtil.SetBackground (view, new ColorDrawable (Appearance.DefaultBackgroundColor));
ViewUtil.SetDimensions (view, 300, 120);
ViewUtil.SetMargins (view, "8dip", "4dp", "10px", "2sp");
ViewUtil.SetPadding (view, "1dip", "2dip", "3dip", "4dip");
// Read after all four setters, so it reflects the size and margins just set.
var lp = view.LayoutParameters;
Console.WriteLine ($"  SetBackground: {Hex (((ColorDrawable) view.Background).Color)}; SetDimensions (300, 120): {lp.Width}x{lp.Height}");
Console.WriteLine ($"  SetMargins (8dip, 4dp, 10px, 2sp): {lp.LeftMargin}, {lp.TopMargin}, {lp.RightMargin}, {lp.BottomMargin}; SetPadding (1dip, 2dip, 3dip, 4dip): {view.PaddingLeft}, {view.PaddingTop}, {view.PaddingRight}, {view.PaddingBottom}");
foreach (var primary in new [] { true, false }) {
	var button = new Button (activity);
	ViewUtil.StyleAsButton (button, primary, activity, false);
	// Background.Current is the drawable for the button's present state; it is cast to
	// GradientDrawable to read its color.
	Console.WriteLine ($"  StyleAsButton (primary {primary}): text {Hex (button.CurrentTextColor)}, background {Hex (((GradientDrawable) button.Background.Current).Color)}, bold {button.Typeface.IsBold}");
}
// The catch sits inside the loop, so a value that throws prints its error and the remaining values
// still run.
foreach (var d in new [] { "12px", "12dip", "12dp", "12sp", "1.3dip", "12 furlongs" }) {
	try {
		Console.WriteLine ($"  TypedDimensionValueToPixels (\"{d}\"): {ViewUtil.TypedDimensionValueToPixels (d, activity)}, Int {ViewUtil.TypedDimensionValueToPixelsInt (d, activity)}");
	} catch (Java.Lang.IllegalArgumentException e) {
		Console.WriteLine ($"  TypedDimensionValueToPixels (\"{d}\"): {e.GetType ().Name}: {e.Message}");
	}
}

Console.WriteLine ("== Appearance");
// Reads the static int properties of Appearance with a null target and prints them four per line;
// the last line holds the remainder.
foreach (var line in typeof (Appearance).GetProperties ().Where (p => p.PropertyType == typeof (int)).Chunk (4))
	Console.WriteLine ("  " + string.Join (", ", line.Select (p => $"{p.Name} {Hex ((int) p.GetValue (null))}")));
var states = new [] { ("normal", Appearance.ButtonStateNormal), ("pressed", Appearance.ButtonStatePressed), ("focused", Appearance.ButtonStateFocused), ("disabled", Appearance.ButtonStateDisabled) };
Console.WriteLine ($"  button states: {string.Join ("; ", states.Select (s => $"{s.Item1} [{string.Join (", ", s.Item2)}]"))}");
var bar = Appearance.ActionbarBackground;
Console.WriteLine ($"  ActionbarBackground {bar.GetType ().Name} {Hex (((ColorDrawable) bar).Color)}; TypefaceButton bold {Appearance.TypefaceButton.IsBold}");
// Drives each background through the four state sets in order, reading the color and corner radius
// of the drawable each state selects.
foreach (var (name, bg) in new [] { ("Primary", Appearance.ButtonBackgroundPrimary (activity)), ("Secondary", Appearance.ButtonBackgroundSecondary (activity)) }) {
	Console.Write ($"  ButtonBackground{name}:");
	foreach (var (state, set) in states) {
		bg.SetState (set.ToArray ());
		Console.Write ($" {state} {Hex (((GradientDrawable) bg.Current).Color)} r{((GradientDrawable) bg.Current).CornerRadius}");
	}
	Console.WriteLine ();
}
