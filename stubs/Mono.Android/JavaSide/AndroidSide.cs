// Stand-in for the Android framework objects on the Java side (context, activity, action bar, views, bitmap, typeface, drawables), holding what the library's helpers set on them.
using System;
using System.Linq;

namespace JavaSide {

	class JContext : JObject {
		public readonly float Density, FontScale;
		public JContext (string className, float density, float fontScale) : base (className) { Density = density; FontScale = fontScale; }
		public int DensityDpi => (int) (Density * 160 + 0.5f);
	}

	sealed class JActivity : JContext {
		public JActionBar ActionBar;
		public string Theme = "Theme";
		public int WindowFlags;
		public JActivity (float density, float fontScale) : base ("android/app/Activity", density, fontScale) {}
	}

	sealed class JActionBar : JObject {
		public JView CustomView;
		public JDrawable Icon;
		public JActionBar () : base ("android/app/ActionBar") {}
	}

	class JView : JObject {
		public readonly JContext Context;
		public int Width = -2, Height = -2;     // WRAP_CONTENT
		public int [] Margins = new int [4], Padding = new int [4];
		JDrawable background;
		public JView (string className, JContext context) : base (className) { Context = context; }

		// As View.setBackground does, the drawable takes the view's state: enabled.
		public JDrawable Background {
			get => background;
			set { background = value; value?.SetState (new [] { AndroidSide.StateEnabled }); }
		}
	}

	sealed class JTextView : JView {
		public string Text = "";
		public int TextColor = unchecked ((int) 0xFF000000);
		public JTypeface Typeface;
		public JTextView (string className, JContext context) : base (className, context) {}
	}

	sealed class JBitmap : JObject {
		public readonly int Width, Height, Density;
		public JBitmap (int width, int height, int density) : base ("android/graphics/Bitmap") { Width = width; Height = height; Density = density; }
	}

	sealed class JTypeface : JObject {
		public readonly bool Bold;
		public JTypeface (bool bold) : base ("android/graphics/Typeface") { Bold = bold; }
	}

	class JDrawable : JObject {
		int [] state = Array.Empty<int> ();
		public JDrawable (string className) : base (className) {}
		public int [] State => state;
		/// <summary>
		/// This stub returns true whenever the new state differs from the old, whereas Android's
		/// Drawable.setState returns what onStateChange returns, which is false for a plain
		/// Drawable.
		/// </summary>
		public bool SetState (int [] stateSet)
		{
			var changed = !state.SequenceEqual (stateSet ?? Array.Empty<int> ());
			state = (int []) (stateSet ?? Array.Empty<int> ()).Clone ();
			return changed;
		}
		public virtual JDrawable Current => this;
	}

	// A ColorDrawable, or a GradientDrawable of one colour with rounded corners.
	sealed class JColorDrawable : JDrawable {
		public readonly int Color;
		public readonly float CornerRadius;
		public JColorDrawable (string className, int color, float cornerRadius = 0) : base (className) { Color = color; CornerRadius = cornerRadius; }
	}

	// Its current drawable is that of the first state spec that the state matches: each id in the spec present, each negated id absent.
	sealed class JStateListDrawable : JDrawable {
		readonly (int [] Spec, JDrawable Drawable) [] entries;
		public JStateListDrawable (params (int [], JDrawable) [] entries) : base ("android/graphics/drawable/StateListDrawable") { this.entries = entries; }
		public override JDrawable Current
			=> entries.FirstOrDefault (e => e.Spec.All (s => s > 0 ? State.Contains (s) : !State.Contains (-s))).Drawable;
	}

	static class AndroidSide {
		internal const int StatePressed = 0x010100a7, StateFocused = 0x0101009c, StateEnabled = 0x0101009e;   // android.R.attr.state_*

		internal static void Define ()
		{
			Vm.Define ("android/content/Context", "java/lang/Object");
			Vm.Define ("android/app/Activity", "android/content/Context");
			Vm.Define ("android/app/ActionBar", "java/lang/Object");
			Vm.Define ("android/view/View", "java/lang/Object");
			Vm.Define ("android/widget/TextView", "android/view/View");
			Vm.Define ("android/widget/Button", "android/widget/TextView");
			Vm.Define ("android/graphics/Bitmap", "java/lang/Object");
			Vm.Define ("android/graphics/Typeface", "java/lang/Object");
			Vm.Define ("android/graphics/drawable/Drawable", "java/lang/Object");
			foreach (var name in new [] { "ColorDrawable", "GradientDrawable", "StateListDrawable" })
				Vm.Define ("android/graphics/drawable/" + name, "android/graphics/drawable/Drawable");
		}
	}
}
