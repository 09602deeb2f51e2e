/*
 * A StackLayout that only stores start and end colors, with an empty constructor.
 */
using Xamarin.Forms;

namespace CartoonApp.Helper
{
    public class GradientColorStack : StackLayout
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }

        public GradientColorStack()
        {
        }
    }
}
