/*
 * Exposes the Java class io/card/payment/BuildConfig to C#. Its build metadata is copied into
 * compile-time constants, while the static _members table ties the managed type to the Java class
 * name so the peer properties and the constructor can reach it through JNI. The public constructor
 * creates a fresh Java instance through _members and binds its handle to this wrapper; the
 * internal one wraps a reference that already exists. Because the values are C# const, callers
 * embed them at compile time and see changed values only after they are recompiled.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.Payment
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("io/card/payment/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = "io.card.payment";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='BUILD_TIME']"
		[global::Android.Runtime.Register ("BUILD_TIME")]
		public const string BuildTime = "06/15/2016 15:23:04 -0500";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = "";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='PRODUCT_NAME']"
		[global::Android.Runtime.Register ("PRODUCT_NAME")]
		public const string ProductName = "card.io-Android-SDK";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='PRODUCT_VERSION']"
		[global::Android.Runtime.Register ("PRODUCT_VERSION")]
		public const string ProductVersion = "5.4.0";

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = "1.0";
		/// <summary>
		/// Resolved by Java class name. Every JNI lookup and every peer property below goes through
		/// this one shared table, so the string must match the registered Java class exactly.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/card/payment/BuildConfig", typeof (BuildConfig));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from _members; 'new' hides the base class's
		/// member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared table to the base binding so its calls resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base binding this class's own Java class and
		/// managed type, both taken from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer says whether this wrapper takes
		/// ownership of that handle.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='io.card.payment']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this wrapper, and creating
			// another would leave two Java instances behind one managed object.
			if (Handle != IntPtr.Zero)
				return;

			// Passing this.GetType() lets a managed subclass have its own Java type created
			// instead of this one; "()V" selects the no-argument Java constructor.
			try {
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// TransferLocalRef hands the local reference to the wrapper, which owns it from
				// here on. The handle is set before FinishCreateInstance, so the peer is already
				// bound when the Java constructor runs.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
