/*
 * A NavigationPage that carries two bindable header colors, left and right, each defaulting to
 * Color.Accent. The CLR properties wrap GetValue and SetValue, so XAML bindings and code share one
 * stored value. Nothing in this class draws the colors; it only stores them.
 */
using Xamarin.Forms;

namespace CartoonApp.Helper
{
    public class NavigationPageGradientHeader : NavigationPage
    {
        public static readonly BindableProperty RightColorProperty = BindableProperty.Create("RightColor", typeof(Color) ,typeof(NavigationPageGradientHeader), Color.Accent);
        public static readonly BindableProperty LeftColorProperty = BindableProperty.Create("LeftColor", typeof(Color) ,typeof(NavigationPageGradientHeader), Color.Accent);

        public NavigationPageGradientHeader(Page root) : base(root)
        {

        }

        public Color RightColor
        {
            get => (Color)GetValue(RightColorProperty);
            set => SetValue(RightColorProperty, value);
        }
        public Color LeftColor
        {
            get => (Color)GetValue(LeftColorProperty);
            set => SetValue(LeftColorProperty, value);
        }
    }
}
