/*
 * Code-behind for a subscribe page whose three handlers each load the home page; only
 * actionmSubScribe then sends the string "true" through MessagingCenter under the
 * "SetSubScribeScreen" message.
 */
using System;
using CartoonApp.Helper;
using CartoonApp.Resources;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.SignUp
{
    public partial class SubscribeSplashPage : ContentPage
    {

        public SubscribeSplashPage()
        {
            InitializeComponent();
            // Hides the navigation bar for this page only.
            NavigationPage.SetHasNavigationBar(this, false);

        }

        void actionmSubScribe(object sender, EventArgs e)
        {
            App.CurrentInstance.LoadHomePage();
            // Sent after LoadHomePage, so the home page is already loaded when subscribers receive
            // it.
            MessagingCenter.Send<string>("true", "SetSubScribeScreen");
        }

        void actionLoadHome(object sender, EventArgs e)
        {
            App.CurrentInstance.LoadHomePage();
        }

        void Handle_Tapped(object sender, EventArgs e)
        {
            App.CurrentInstance.LoadHomePage();

        }
    }
}
