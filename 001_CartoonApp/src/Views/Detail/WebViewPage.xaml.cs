/*
 * Shows App.URL in a web view without a navigation bar. Tapping the back image returns to the app
 * home page, while the button pops this page off the navigation stack.
 */
using System;

using Xamarin.Forms;

using CartoonApp.Resources;

namespace CartoonApp.Views.Detail
{
    public partial class WebViewPage : ContentPage
    {
        public WebViewPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            webData.Source = App.URL;

            var tapHomeGestureRecognizer = new TapGestureRecognizer();
            tapHomeGestureRecognizer.Tapped += (s, e) => {
                App.CurrentInstance.LoadHomePage();
            };
            imageBack.GestureRecognizers.Add(tapHomeGestureRecognizer);

        }

        async void Handle_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
