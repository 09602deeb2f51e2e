/*
 * Reads the static styling values of the Java class io/card/payment/ui/Appearance (colours, button
 * state sets, a drawable and a typeface) and calls its two static drawable factories, all through
 * JNI via the shared _members table. None of these values are cached on the managed side. Each
 * getter does a fresh static field read keyed by a "NAME.signature" id, so a value changed in Java
 * shows up on the next access. Object-valued reads return JNI local references, which the wrappers
 * adopt with TransferLocalRef.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.PayPal.Android.CalraLia.UI
{
	// Metadata.xml XPath class reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']"
	[global::Android.Runtime.Register ("io/card/payment/ui/Appearance", DoNotGenerateAcw=true)]
	public class Appearance : global::Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='ACTIONBAR_BACKGROUND']"
		[global::Android.Runtime.Register ("ACTIONBAR_BACKGROUND")]
		public static global::Android.Graphics.Drawables.Drawable ActionbarBackground {
			get {
				// The id joins the Java field name and its JNI type signature with a dot. The
				// signature must match the Java field's declared type, or the lookup fails.
				const string __id = "ACTIONBAR_BACKGROUND.Landroid/graphics/drawable/Drawable;";
				// GetObject adopts the local reference returned by the read and hands back a
				// managed Drawable wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_PRIMARY_DISABLED_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_PRIMARY_DISABLED_COLOR")]
		public static int ButtonPrimaryDisabledColor {
			get {
				// "I" is the JNI signature for a Java int, so the value comes back as a plain
				// Int32 and no reference is left to release.
				const string __id = "BUTTON_PRIMARY_DISABLED_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_PRIMARY_FOCUS_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_PRIMARY_FOCUS_COLOR")]
		public static int ButtonPrimaryFocusColor {
			get {
				const string __id = "BUTTON_PRIMARY_FOCUS_COLOR.I";
				// Same int read as the other colour getters; only the field name in the id
				// differs.
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_PRIMARY_NORMAL_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_PRIMARY_NORMAL_COLOR")]
		public static int ButtonPrimaryNormalColor {
			get {
				const string __id = "BUTTON_PRIMARY_NORMAL_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_PRIMARY_PRESSED_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_PRIMARY_PRESSED_COLOR")]
		public static int ButtonPrimaryPressedColor {
			get {
				const string __id = "BUTTON_PRIMARY_PRESSED_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_SECONDARY_DISABLED_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_SECONDARY_DISABLED_COLOR")]
		public static int ButtonSecondaryDisabledColor {
			get {
				const string __id = "BUTTON_SECONDARY_DISABLED_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_SECONDARY_FOCUS_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_SECONDARY_FOCUS_COLOR")]
		public static int ButtonSecondaryFocusColor {
			get {
				const string __id = "BUTTON_SECONDARY_FOCUS_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_SECONDARY_NORMAL_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_SECONDARY_NORMAL_COLOR")]
		public static int ButtonSecondaryNormalColor {
			get {
				const string __id = "BUTTON_SECONDARY_NORMAL_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_SECONDARY_PRESSED_COLOR']"
		[global::Android.Runtime.Register ("BUTTON_SECONDARY_PRESSED_COLOR")]
		public static int ButtonSecondaryPressedColor {
			get {
				const string __id = "BUTTON_SECONDARY_PRESSED_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_STATE_DISABLED']"
		[global::Android.Runtime.Register ("BUTTON_STATE_DISABLED")]
		public static global::System.Collections.Generic.IList<int> ButtonStateDisabled {
			get {
				// "[I" is the signature of an int[] field. An array is a Java object, so it is
				// read as a reference instead of through GetInt32Value.
				const string __id = "BUTTON_STATE_DISABLED.[I";
				// FromJniHandle wraps that reference as an IList<int> and takes ownership of the
				// local ref. Each access to the property builds a new wrapper.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_STATE_FOCUSED']"
		[global::Android.Runtime.Register ("BUTTON_STATE_FOCUSED")]
		public static global::System.Collections.Generic.IList<int> ButtonStateFocused {
			get {
				const string __id = "BUTTON_STATE_FOCUSED.[I";
				// Same array read as ButtonStateDisabled, for a different field.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_STATE_NORMAL']"
		[global::Android.Runtime.Register ("BUTTON_STATE_NORMAL")]
		public static global::System.Collections.Generic.IList<int> ButtonStateNormal {
			get {
				const string __id = "BUTTON_STATE_NORMAL.[I";
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='BUTTON_STATE_PRESSED']"
		[global::Android.Runtime.Register ("BUTTON_STATE_PRESSED")]
		public static global::System.Collections.Generic.IList<int> ButtonStatePressed {
			get {
				const string __id = "BUTTON_STATE_PRESSED.[I";
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='DEFAULT_BACKGROUND_COLOR']"
		[global::Android.Runtime.Register ("DEFAULT_BACKGROUND_COLOR")]
		public static int DefaultBackgroundColor {
			get {
				// Reads whatever the Java static holds at the moment of the call; nothing is fixed
				// at bind time.
				const string __id = "DEFAULT_BACKGROUND_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='PAL_BLUE_COLOR']"
		[global::Android.Runtime.Register ("PAL_BLUE_COLOR")]
		public static int PalBlueColor {
			get {
				const string __id = "PAL_BLUE_COLOR.I";
				// Int field read; the id names the Java field exactly as declared, suffix
				// included.
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='PAL_BLUE_COLOR_OPACITY_66']"
		[global::Android.Runtime.Register ("PAL_BLUE_COLOR_OPACITY_66")]
		public static int PalBlueColorOpacity66 {
			get {
				const string __id = "PAL_BLUE_COLOR_OPACITY_66.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='PAY_BLUE_COLOR']"
		[global::Android.Runtime.Register ("PAY_BLUE_COLOR")]
		public static int PayBlueColor {
			get {
				const string __id = "PAY_BLUE_COLOR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='TEXT_COLOR_ERROR']"
		[global::Android.Runtime.Register ("TEXT_COLOR_ERROR")]
		public static int TextColorError {
			get {
				const string __id = "TEXT_COLOR_ERROR.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='TEXT_COLOR_LABEL']"
		[global::Android.Runtime.Register ("TEXT_COLOR_LABEL")]
		public static int TextColorLabel {
			get {
				const string __id = "TEXT_COLOR_LABEL.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='TEXT_COLOR_LIGHT']"
		[global::Android.Runtime.Register ("TEXT_COLOR_LIGHT")]
		public static int TextColorLight {
			get {
				const string __id = "TEXT_COLOR_LIGHT.I";
				return _members.StaticFields.GetInt32Value (__id);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/field[@name='TYPEFACE_BUTTON']"
		[global::Android.Runtime.Register ("TYPEFACE_BUTTON")]
		public static global::Android.Graphics.Typeface TypefaceButton {
			get {
				// Follows the Drawable getter's pattern: an object signature, then a local ref
				// adopted by GetObject as a Typeface.
				const string __id = "TYPEFACE_BUTTON.Landroid/graphics/Typeface;";
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface>(_members.StaticFields.GetObjectValue (__id).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java class name used to resolve every field and method id in this class. Static members
		/// resolve through it without any Appearance instance existing.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("io/card/payment/ui/Appearance", typeof (Appearance));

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
		/// The only constructor declared, so an Appearance is obtained only by wrapping an existing
		/// Java reference.
		/// </summary>
		protected Appearance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/method[@name='buttonBackgroundPrimary' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("buttonBackgroundPrimary", "(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;", "")]
		public static unsafe global::Android.Graphics.Drawables.Drawable ButtonBackgroundPrimary (global::Android.Content.Context p0)
		{
			// Pairs the Java method name with its signature: one Context argument, returning a
			// Drawable.
			const string __id = "buttonBackgroundPrimary.(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;";
			try {
				// One argument slot, allocated on the stack for the duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent to Java as a null reference (zero handle) rather than
				// rejected here; the cast reaches the handle of the Java object behind the
				// Context.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Invokes the static Java method. The result is a local reference that the next
				// line adopts.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper reachable until the JNI call has returned, so its
				// handle cannot be released by garbage collection while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='io.card.payment.ui']/class[@name='Appearance']/method[@name='buttonBackgroundSecondary' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("buttonBackgroundSecondary", "(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;", "")]
		public static unsafe global::Android.Graphics.Drawables.Drawable ButtonBackgroundSecondary (global::Android.Content.Context p0)
		{
			// Same call path as ButtonBackgroundPrimary; only the Java method named in the id
			// differs.
			const string __id = "buttonBackgroundSecondary.(Landroid/content/Context;)Landroid/graphics/drawable/Drawable;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Drawables.Drawable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Holds the context alive through the call, as in ButtonBackgroundPrimary.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
