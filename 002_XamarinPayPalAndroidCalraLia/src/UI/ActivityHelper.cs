/*
 * Exposes the Java class io/card/payment/ui/ActivityHelper to C# as static methods that forward
 * each call over JNI. Every method packs its arguments into a stack-allocated JniArgumentValue
 * array, turning a null managed object into a zero handle (Java null). It then calls the Java
 * static method through the shared _members table, keyed by name plus JNI signature. Managed
 * arguments are kept alive until the call has returned, and string arguments become Java local
 * references that are deleted afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.UI {
	/// <summary>
	/// DoNotGenerateAcw is set because the Java class already exists, so no Java wrapper class is
	/// generated for this managed type.
	/// </summary>
	[global::Android.Runtime.Register ("io/card/payment/ui/ActivityHelper", DoNotGenerateAcw=true)]
	public class ActivityHelper : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single per-class JNI table used by class_ref, ThresholdClass and every static call. Its
		/// Java class name must match the Register attribute on the class.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/card/payment/ui/ActivityHelper", typeof (global::Xamarin.PayPal.Android.CalraLia.UI.ActivityHelper));

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer states whether the wrapper
		/// takes over javaReference.
		/// </summary>
		protected ActivityHelper (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("addActionBarIfSupported", "(Landroid/app/Activity;)V", "")]
		public static unsafe void AddActionBarIfSupported (global::Android.App.Activity p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.StaticMethods.InvokeVoidMethod ("addActionBarIfSupported.(Landroid/app/Activity;)V", __args);
			// Without this, p0 could be collected during the call and release the handle that Java
			// is still using.
			GC.KeepAlive (p0);
		}

		[global::Android.Runtime.Register ("holoSupported", "()Z", "")]
		public static unsafe bool HoloSupported ()
		{
			// No parameters, so null is passed instead of an argument array; the ()Z signature
			// makes the result a Java boolean.
			return _members.StaticMethods.InvokeBooleanMethod ("holoSupported.()Z", null);
		}

		[global::Android.Runtime.Register ("setActivityTheme", "(Landroid/app/Activity;Z)V", "")]
		public static unsafe void SetActivityTheme (global::Android.App.Activity p0, bool p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			_members.StaticMethods.InvokeVoidMethod ("setActivityTheme.(Landroid/app/Activity;Z)V", __args);
			GC.KeepAlive (p0);
		}

		[global::Android.Runtime.Register ("setFlagSecure", "(Landroid/app/Activity;)V", "")]
		public static unsafe void SetFlagSecure (global::Android.App.Activity p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setFlagSecure.(Landroid/app/Activity;)V", __args);
			GC.KeepAlive (p0);
		}

		[global::Android.Runtime.Register ("setupActionBarIfSupported", "(Landroid/app/Activity;Landroid/widget/TextView;Ljava/lang/String;Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V", "")]
		public static unsafe void SetupActionBarIfSupported (global::Android.App.Activity p0, global::Android.Widget.TextView p1, string p2, string p3, global::Android.Graphics.Drawables.Drawable p4)
		{
			// Both strings are converted into Java local references. The finally block deletes
			// them even if the Java call throws, and keeps the three object arguments alive until
			// after the call.
			var __p2 = JNIEnv.NewString (p2);
			var __p3 = JNIEnv.NewString (p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (__p2);
				__args [3] = new JniArgumentValue (__p3);
				__args [4] = new JniArgumentValue (p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				_members.StaticMethods.InvokeVoidMethod ("setupActionBarIfSupported.(Landroid/app/Activity;Landroid/widget/TextView;Ljava/lang/String;Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p2);
				JNIEnv.DeleteLocalRef (__p3);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p4);
			}
		}

	}
}
