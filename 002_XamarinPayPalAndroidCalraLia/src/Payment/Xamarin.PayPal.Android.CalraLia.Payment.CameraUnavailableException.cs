/*
 * Binds the Java runtime exception io/card/payment/CameraUnavailableException so managed code can
 * create it and catch it as a Java.Lang.RuntimeException, with no members beyond the JNI plumbing
 * BuildConfig also uses.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.Payment
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.card.payment']/class[@name='CameraUnavailableException']"
	[global::Android.Runtime.Register ("io/card/payment/CameraUnavailableException", DoNotGenerateAcw=true)]
	public class CameraUnavailableException : global::Java.Lang.RuntimeException
	{
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/card/payment/CameraUnavailableException", typeof (CameraUnavailableException));

		internal static new IntPtr class_ref {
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
		/// Protected, so subclasses can reuse it to wrap a Java exception object that already
		/// exists.
		/// </summary>
		protected CameraUnavailableException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.card.payment']/class[@name='CameraUnavailableException']/constructor[@name='CameraUnavailableException' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CameraUnavailableException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound, so one managed object never ends
			// up with a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Same order as the other binding constructors: allocate the Java object for the
				// runtime type, bind it to this wrapper, then finish its ()V constructor.
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
