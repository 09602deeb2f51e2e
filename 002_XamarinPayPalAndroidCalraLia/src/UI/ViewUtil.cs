/*
 * Exposes the Java class io/card/payment/ui/ViewUtil to C# as static wrappers that call its Java
 * static methods over JNI. The wrappers decode a base64 string into a Bitmap, set a view's
 * background, size, margins and padding, style a button, and convert a dimension string to pixels.
 * Each wrapper turns string arguments into Java local references, fills a stack-allocated argument
 * array with handles and primitives, and invokes the method by its name-plus-signature key through
 * _members. A finally block, where present, then deletes the string references and keeps object
 * arguments alive past the call. Results come back as primitives or as a Bitmap wrapper that owns
 * the returned reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.UI {
	/// <summary>
	/// DoNotGenerateAcw is set because the Java class already exists, so no Java wrapper class is
	/// generated for this type.
	/// </summary>
	[global::Android.Runtime.Register ("io/card/payment/ui/ViewUtil", DoNotGenerateAcw=true)]
	public class ViewUtil : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared JNI table for this class; every static call below resolves its Java method
		/// through it by the key string.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("io/card/payment/ui/ViewUtil", typeof (global::Xamarin.PayPal.Android.CalraLia.UI.ViewUtil));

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
		protected ViewUtil (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The first of two overloads. On the Java side they differ only by signature, and this key
		/// has no trailing int parameter.
		/// </summary>
		[global::Android.Runtime.Register ("base64ToBitmap", "(Ljava/lang/String;Landroid/content/Context;)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap Base64ToBitmap (string p0, global::Android.Content.Context p1)
		{
			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The order in __args must match the parameter order of the signature string:
				// String first, then Context.
				__args [0] = new JniArgumentValue (__p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// TransferLocalRef gives the local reference returned by Java to the new Bitmap
				// wrapper, so it is not deleted here. A zero handle from Java comes back as null.
				global::Android.Graphics.Bitmap __result = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.StaticMethods.InvokeObjectMethod ("base64ToBitmap.(Ljava/lang/String;Landroid/content/Context;)Landroid/graphics/Bitmap;", __args).Handle, JniHandleOwnership.TransferLocalRef);
				return __result;
			} finally {
				// Runs after the result is captured, so the Java string is released whether the
				// call returns or throws.
				JNIEnv.DeleteLocalRef (__p0);
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("base64ToBitmap", "(Ljava/lang/String;Landroid/content/Context;I)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap Base64ToBitmap (string p0, global::Android.Content.Context p1, int p2)
		{
			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (__p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				global::Android.Graphics.Bitmap __result = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.StaticMethods.InvokeObjectMethod ("base64ToBitmap.(Ljava/lang/String;Landroid/content/Context;I)Landroid/graphics/Bitmap;", __args).Handle, JniHandleOwnership.TransferLocalRef);
				return __result;
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("setBackground", "(Landroid/view/View;Landroid/graphics/drawable/Drawable;)V", "")]
		public static unsafe void SetBackground (global::Android.Views.View p0, global::Android.Graphics.Drawables.Drawable p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setBackground.(Landroid/view/View;Landroid/graphics/drawable/Drawable;)V", __args);
			// Both objects are kept alive because both handles were given to Java for this call.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
		}

		/// <summary>
		/// p1 and p2 go to Java as plain ints, so only the view needs a handle and a KeepAlive.
		/// </summary>
		[global::Android.Runtime.Register ("setDimensions", "(Landroid/view/View;II)V", "")]
		public static unsafe void SetDimensions (global::Android.Views.View p0, int p1, int p2)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			_members.StaticMethods.InvokeVoidMethod ("setDimensions.(Landroid/view/View;II)V", __args);
			GC.KeepAlive (p0);
		}

		[global::Android.Runtime.Register ("setMargins", "(Landroid/view/View;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void SetMargins (global::Android.Views.View p0, string p1, string p2, string p3, string p4)
		{
			// All four strings are converted before the try block, and the finally block deletes
			// each of them, so no local references are left after the call.
			var __p1 = JNIEnv.NewString (p1);
			var __p2 = JNIEnv.NewString (p2);
			var __p3 = JNIEnv.NewString (p3);
			var __p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (__p1);
				__args [2] = new JniArgumentValue (__p2);
				__args [3] = new JniArgumentValue (__p3);
				__args [4] = new JniArgumentValue (__p4);
				_members.StaticMethods.InvokeVoidMethod ("setMargins.(Landroid/view/View;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p1);
				JNIEnv.DeleteLocalRef (__p2);
				JNIEnv.DeleteLocalRef (__p3);
				JNIEnv.DeleteLocalRef (__p4);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Same argument shape as SetMargins, a view followed by four Java strings, but it calls
		/// the Java method setPadding.
		/// </summary>
		[global::Android.Runtime.Register ("setPadding", "(Landroid/view/View;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void SetPadding (global::Android.Views.View p0, string p1, string p2, string p3, string p4)
		{
			var __p1 = JNIEnv.NewString (p1);
			var __p2 = JNIEnv.NewString (p2);
			var __p3 = JNIEnv.NewString (p3);
			var __p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (__p1);
				__args [2] = new JniArgumentValue (__p2);
				__args [3] = new JniArgumentValue (__p3);
				__args [4] = new JniArgumentValue (__p4);
				_members.StaticMethods.InvokeVoidMethod ("setPadding.(Landroid/view/View;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (__p1);
				JNIEnv.DeleteLocalRef (__p2);
				JNIEnv.DeleteLocalRef (__p3);
				JNIEnv.DeleteLocalRef (__p4);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The two bools become Java booleans, matching the Z entries in the signature. p0 and p2
		/// are the only object arguments, so only they are kept alive.
		/// </summary>
		[global::Android.Runtime.Register ("styleAsButton", "(Landroid/widget/Button;ZLandroid/content/Context;Z)V", "")]
		public static unsafe void StyleAsButton (global::Android.Widget.Button p0, bool p1, global::Android.Content.Context p2, bool p3)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JniArgumentValue (p3);
			_members.StaticMethods.InvokeVoidMethod ("styleAsButton.(Landroid/widget/Button;ZLandroid/content/Context;Z)V", __args);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
		}

		/// <summary>
		/// The F return type in the signature is read with InvokeSingleMethod and returned directly
		/// as a float.
		/// </summary>
		[global::Android.Runtime.Register ("typedDimensionValueToPixels", "(Ljava/lang/String;Landroid/content/Context;)F", "")]
		public static unsafe float TypedDimensionValueToPixels (string p0, global::Android.Content.Context p1)
		{
			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				float __result = _members.StaticMethods.InvokeSingleMethod ("typedDimensionValueToPixels.(Ljava/lang/String;Landroid/content/Context;)F", __args);
				return __result;
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("typedDimensionValueToPixelsInt", "(Ljava/lang/String;Landroid/content/Context;)I", "")]
		public static unsafe int TypedDimensionValueToPixelsInt (string p0, global::Android.Content.Context p1)
		{
			var __p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (__p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				int __result = _members.StaticMethods.InvokeInt32Method ("typedDimensionValueToPixelsInt.(Ljava/lang/String;Landroid/content/Context;)I", __args);
				return __result;
			} finally {
				JNIEnv.DeleteLocalRef (__p0);
				GC.KeepAlive (p1);
			}
		}

	}
}
