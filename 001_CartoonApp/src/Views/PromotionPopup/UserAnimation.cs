/*
 * Fades popup content in from fully transparent to opaque over 250 ms when it appears, and back
 * out over 250 ms when it leaves.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace CartoonApp.Views.PromotionPopup
{
    public class UserAnimation : IPopupAnimation
    {
        public void Preparing(View content, PopupPage page)
        {
            // Set before appearing starts, so the content does not show at full opacity before the
            // fade.
            content.Opacity = 0;
        }

        public void Disposing(View content, PopupPage page)
        {
        }

        public Task Appearing(View content, PopupPage page)
        {
            return content.FadeTo(1, 250);
        }

        public Task Disappearing(View content, PopupPage page)
        {
            return content.FadeTo(0, 250);
        }
    }
}
