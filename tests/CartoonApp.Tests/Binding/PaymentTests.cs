/*
 * Checks two generated bindings from the card-payment package. Constructing BuildConfig yields a
 * live Java handle, and its static constants are read across. CameraUnavailableException is a real
 * Java exception that can be caught as Java.Lang.RuntimeException.
 */
using System;
using Xamarin.PayPal.Android.CalraLia.Payment;
using Xunit;

namespace CartoonApp.Tests.Binding {

	public class PaymentTests {
		[Fact]
		public void BuildConfigIsConstructedAndHasItsConstants ()
		{
			var config = new BuildConfig ();

			Assert.NotEqual (IntPtr.Zero, config.Handle);
			// Java's default toString is the class name, '@' and a hash, so only the part before
			// '@' is compared.
			Assert.Equal ("io.card.payment.BuildConfig", config.ToString ().Split ('@') [0]);
			Assert.Equal ("io.card.payment", BuildConfig.ApplicationId);
			Assert.Equal ("release", BuildConfig.BuildType);
			Assert.False (BuildConfig.Debug);
			Assert.Equal (2, BuildConfig.VersionCode);
		}

		[Fact]
		public void CameraUnavailableExceptionIsThrownAndCaughtAsRuntimeException ()
		{
			Java.Lang.RuntimeException caught = null;
			try {
				throw new CameraUnavailableException ();
			} catch (Java.Lang.RuntimeException e) {
				caught = e;
			}

			Assert.IsType<CameraUnavailableException> (caught);
			// JNI gives the class name with slashes, which confirms that the caught .NET object
			// wraps the Java exception class.
			Assert.Equal ("io/card/payment/CameraUnavailableException", Android.Runtime.JNIEnv.GetClassNameFromInstance (caught.Handle));
		}
	}
}
