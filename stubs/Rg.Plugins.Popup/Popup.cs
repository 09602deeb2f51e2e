// Stand-in for the Rg.Plugins.Popup package: a popup stack that the host shows above the current page.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    public interface IPopupAnimation
    {
        void Preparing(View content, PopupPage page);
        void Disposing(View content, PopupPage page);
        Task Appearing(View content, PopupPage page);
        Task Disappearing(View content, PopupPage page);
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public IPopupAnimation Animation { get; set; }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();

        class PopupStackNavigation : IPopupNavigation
        {
            readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => stack;

            /// <summary>
            /// Nothing is drawn here. The page only joins the list, gets Application.Current as its
            /// parent, and receives its appearing event and animation calls.
            /// </summary>
            public async Task PushAsync(PopupPage page, bool animate = true)
            {
                page.Parent = Application.Current;
                stack.Add(page);
                page.Animation?.Preparing(page.Content, page);
                ((IPageController)page).SendAppearing();
                if (animate && page.Animation != null)
                    await page.Animation.Appearing(page.Content, page);
            }

            public async Task PopAsync(bool animate = true)
            {
                if (stack.Count == 0)
                    throw new IndexOutOfRangeException("No Page in PopupStack");
                var page = stack[stack.Count - 1];
                if (animate && page.Animation != null)
                    await page.Animation.Disappearing(page.Content, page);
                page.Animation?.Disposing(page.Content, page);
                stack.Remove(page);
                ((IPageController)page).SendDisappearing();
                page.Parent = null;
            }
        }
    }
}
