// Stand-in for the Android framework peers of Mono.Android that the binding takes and returns (context, activity, views, bitmap, typeface, drawables); each reads its object on the in-process Java side.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using JavaSide;

namespace Android.Content {

	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object {
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.Content.PM {

	[Register ("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
	public class ApplicationInfo : Java.Lang.Object {
		protected ApplicationInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.App {

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context {
		// A stand-in activity on a screen of the given density (1 = 160 dpi) and font scale.
		public Activity (float density = 1f, float fontScale = 1f)
			: this (Vm.NewRef (new JActivity (density, fontScale)), JniHandleOwnership.TransferLocalRef) {}
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		JActivity J => (JActivity) Vm.Get (Handle);
		public ActionBar ActionBar => Vm.ToPeer<ActionBar> (J.ActionBar);
		public string ThemeName => J.Theme;
		/// <summary>
		/// Android's Activity has no such property; there the flags are read from its Window's
		/// attributes.
		/// </summary>
		public WindowManagerFlags WindowFlags => (WindowManagerFlags) J.WindowFlags;
	}

	[Register ("android/app/ActionBar", DoNotGenerateAcw = true)]
	public class ActionBar : Java.Lang.Object {
		protected ActionBar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		JActionBar J => (JActionBar) Vm.Get (Handle);
		public View CustomView => Vm.ToPeer<View> (J.CustomView);
		public Drawable Icon => Vm.ToPeer<Drawable> (J.Icon);
	}
}

namespace Android.Views {

	/// <summary>
	/// Only Secure is defined here, with Android's FLAG_SECURE value; Android's enum has many more
	/// flags.
	/// </summary>
	[Flags]
	public enum WindowManagerFlags { Secure = 0x2000 }

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object {
		public View (Context context) : this (Vm.NewRef (new JView ("android/view/View", Vm.Of<JContext> (context))), JniHandleOwnership.TransferLocalRef) {}
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		JView J => (JView) Vm.Get (Handle);
		public Drawable Background => Vm.ToPeer<Drawable> (J.Background);
		/// <summary>
		/// Android's View gives its own LayoutParams object and lets it be assigned; this stub has
		/// no setter and builds a new read-only MarginLayoutParams copy on each read.
		/// </summary>
		public ViewGroup.MarginLayoutParams LayoutParameters => new ViewGroup.MarginLayoutParams (J.Width, J.Height, J.Margins);
		public int PaddingLeft => J.Padding [0];
		public int PaddingTop => J.Padding [1];
		public int PaddingRight => J.Padding [2];
		public int PaddingBottom => J.Padding [3];
	}

	public abstract class ViewGroup : View {
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// A copy of the view's layout parameters, in pixels (-2 is WRAP_CONTENT).
		public class MarginLayoutParams {
			internal MarginLayoutParams (int width, int height, int [] margins)
			{
				Width = width; Height = height;
				LeftMargin = margins [0]; TopMargin = margins [1]; RightMargin = margins [2]; BottomMargin = margins [3];
			}
			public int Width { get; }
			public int Height { get; }
			public int LeftMargin { get; }
			public int TopMargin { get; }
			public int RightMargin { get; }
			public int BottomMargin { get; }
		}
	}
}

namespace Android.Widget {

	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View {
		public TextView (Context context) : this (Vm.NewRef (new JTextView ("android/widget/TextView", Vm.Of<JContext> (context))), JniHandleOwnership.TransferLocalRef) {}
		protected TextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		JTextView J => (JTextView) Vm.Get (Handle);
		public string Text => J.Text;
		public int CurrentTextColor => J.TextColor;
		public Typeface Typeface => Vm.ToPeer<Typeface> (J.Typeface);
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView {
		public Button (Context context) : this (Vm.NewRef (new JTextView ("android/widget/Button", Vm.Of<JContext> (context))), JniHandleOwnership.TransferLocalRef) {}
		protected Button (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}

namespace Android.Graphics {

	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object {
		internal Bitmap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		JBitmap J => (JBitmap) Vm.Get (Handle);
		public int Width => J.Width;
		public int Height => J.Height;
		public int Density => J.Density;
	}

	[Register ("android/graphics/Typeface", DoNotGenerateAcw = true)]
	public class Typeface : Java.Lang.Object {
		protected Typeface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public bool IsBold => ((JTypeface) Vm.Get (Handle)).Bold;
	}
}

namespace Android.Graphics.Drawables {

	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public class Drawable : Java.Lang.Object {
		protected Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public bool SetState (int [] stateSet) => ((JDrawable) Vm.Get (Handle)).SetState (stateSet);
		public Drawable Current => Vm.ToPeer<Drawable> (((JDrawable) Vm.Get (Handle)).Current);
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw = true)]
	public class ColorDrawable : Drawable {
		public ColorDrawable (int color) : this (Vm.NewRef (new JColorDrawable ("android/graphics/drawable/ColorDrawable", color)), JniHandleOwnership.TransferLocalRef) {}
		protected ColorDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public int Color => ((JColorDrawable) Vm.Get (Handle)).Color;
	}

	[Register ("android/graphics/drawable/GradientDrawable", DoNotGenerateAcw = true)]
	public class GradientDrawable : Drawable {
		protected GradientDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Android's GradientDrawable reports its color as a ColorStateList; this stub gives a
		/// plain int.
		/// </summary>
		public int Color => ((JColorDrawable) Vm.Get (Handle)).Color;
		public float CornerRadius => ((JColorDrawable) Vm.Get (Handle)).CornerRadius;
	}
}
