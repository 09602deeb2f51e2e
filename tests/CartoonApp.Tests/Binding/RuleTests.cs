/*
 * Tests ViewUtil's conversion of dimension strings and base64 images against simulated Activity
 * contexts that carry a density and a font scale. The tests cover the resulting pixel values and
 * bitmap sizes, and check that bad input raises the same Java exceptions the Java code would.
 */
using Android.App;
using Android.Views;
using Xamarin.PayPal.Android.CalraLia.UI;
using Xunit;

namespace CartoonApp.Tests.Binding {

	public class DimensionTests {
		/// <summary>
		/// "px" is unchanged. "dip" and "dp" are multiplied by the density. "sp" is multiplied by
		/// density times font scale, so "10sp" at 2 and 1.5 gives 30, while "10dip" ignores the
		/// font scale. Spaces around the number and unit are trimmed, so " 2.5 dip " at density 3
		/// gives 7.5.
		/// </summary>
		[Theory]
		[InlineData ("10px", 2f, 1f, 10f)]
		[InlineData ("10dip", 2f, 1f, 20f)]
		[InlineData ("10dp", 1.5f, 1f, 15f)]
		[InlineData ("10sp", 2f, 1.5f, 30f)]
		[InlineData ("10dip", 2f, 1.5f, 20f)]
		[InlineData (" 2.5 dip ", 3f, 1f, 7.5f)]
		public void UnitsScaleByTheContext (string text, float density, float fontScale, float pixels)
			=> Assert.Equal (pixels, ViewUtil.TypedDimensionValueToPixels (text, new Activity (density, fontScale)));

		/// <summary>
		/// The result rounds to the nearest integer, with halves rounding up: 1.2 gives 1, 1.5
		/// gives 2, and 0.7 × 3 = 2.1 gives 2.
		/// </summary>
		[Theory]
		[InlineData ("1.2dip", 1f, 1)]
		[InlineData ("1.5dip", 1f, 2)]
		[InlineData ("0.7dp", 3f, 2)]
		public void IntFormRoundsToNearest (string text, float density, int pixels)
			=> Assert.Equal (pixels, ViewUtil.TypedDimensionValueToPixelsInt (text, new Activity (density)));

		/// <summary>
		/// The rows are a missing unit, a missing number, an unknown unit, a negative value, a
		/// space inside the unit, and empty text. After SetMargins rejects its fourth value, the
		/// left margin is still 0.
		/// </summary>
		[Theory]
		[InlineData ("10")]
		[InlineData ("dip")]
		[InlineData ("10em")]
		[InlineData ("-5dp")]
		[InlineData ("10 d ip")]
		[InlineData ("")]
		public void MalformedDimensionsFailAsJavaWould (string text)
		{
			var activity = new Activity ();
			var view = new View (activity);

			Assert.Throws<Java.Lang.IllegalArgumentException> (() => ViewUtil.TypedDimensionValueToPixels (text, activity));
			Assert.Throws<Java.Lang.IllegalArgumentException> (() => ViewUtil.TypedDimensionValueToPixelsInt (text, activity));
			Assert.Throws<Java.Lang.IllegalArgumentException> (() => ViewUtil.SetMargins (view, "1px", "1px", "1px", text));
			Assert.Equal (0, view.LayoutParameters.LeftMargin);
		}

		[Fact]
		public void NullArgumentsFailAsJavaWould ()
		{
			var activity = new Activity ();
			// Null text, a null context and a null activity each raise Java's
			// NullPointerException, not a .NET exception.
			Assert.Throws<Java.Lang.NullPointerException> (() => ViewUtil.TypedDimensionValueToPixels (null, activity));
			Assert.Throws<Java.Lang.NullPointerException> (() => ViewUtil.TypedDimensionValueToPixels ("1dp", null));
			Assert.Throws<Java.Lang.NullPointerException> (() => ActivityHelper.SetFlagSecure (null));
		}
	}

	public class BitmapTests {
		// A 24x16 PNG.
		const string Png = "iVBORw0KGgoAAAANSUhEUgAAABgAAAAQCAIAAACDRijCAAAAGUlEQVR42mNgmHOPOmjUoFGDRg0aNYgyBAB7RDcfgs4dJwAAAABJRU5ErkJggg==";

		/// <summary>
		/// The output side is the image side × (context density × 160) / madeFor. For example,
		/// density 1.5 at 480 gives 24 × 240 / 480 = 12. A madeFor of 0 leaves the size unscaled.
		/// The bitmap's own density is always density × 160.
		/// </summary>
		[Theory]
		[InlineData (1f, 160, 24, 16)]
		[InlineData (2f, 160, 48, 32)]
		[InlineData (1.5f, 480, 12, 8)]
		[InlineData (3f, 320, 36, 24)]
		[InlineData (2f, 320, 24, 16)]
		[InlineData (2f, 0, 24, 16)]
		public void ImageMadeForADensityIsScaledToTheContexts (float density, int madeFor, int width, int height)
		{
			var bitmap = ViewUtil.Base64ToBitmap (Png, new Activity (density), madeFor);
			Assert.Equal ((width, height, (int) (density * 160)), (bitmap.Width, bitmap.Height, bitmap.Density));
		}

		[Fact]
		public void TheSizeComesFromTheImage ()
		{
			// Without a madeFor value, the image keeps its own 3x2 size even at density 2.
			var bitmap = ViewUtil.Base64ToBitmap ("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAD0lEQVR42mNgmHMPiuAsAFN4CN252KEpAAAAAElFTkSuQmCC", new Activity (2f));
			Assert.Equal ((3, 2), (bitmap.Width, bitmap.Height));
		}

		[Theory]
		[InlineData ("aGVsbG8gd29ybGQsIHRoaXMgaXMgbm8gaW1hZ2U=")]
		[InlineData ("")]
		public void DataThatIsNoImageGivesNull (string base64)
			=> Assert.Null (ViewUtil.Base64ToBitmap (base64, new Activity ()));

		[Theory]
		[InlineData ("not base64!")]
		[InlineData ("iVBORw0KGgo")]
		public void MalformedBase64Fails (string base64)
			=> Assert.Throws<Java.Lang.IllegalArgumentException> (() => ViewUtil.Base64ToBitmap (base64, new Activity (), 160));
	}
}
