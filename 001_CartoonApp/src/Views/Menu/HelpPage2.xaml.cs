/*
 * Help page that, when not opened from the side menu, hides the navigation bar and shows a back
 * button; it swaps header images for Spanish.
 */
using System;
using CartoonApp.Resources;
using CartoonApp.Utilities;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage2 : ContentPage
    {
        
        public HelpPage2()
        {
            InitializeComponent();

            // The shared flag is set true here, so any later construction takes the else branch
            // and hides the back button unless the flag is reset.
            if(!App.isHelpFromSideMenu)
            {
                NavigationPage.SetHasNavigationBar(this, false);
                App.isHelpFromSideMenu = true;
                btnBack.IsVisible = true;
            }
            else
            {
                btnBack.IsVisible = false;
            }

            getLanguageImages();
        }

        public void getLanguageImages()
        {
            // Only "es" changes the sources; any other language keeps the sources the images
            // already have.
            if (AppConstants.Language == "es")
            {
                imgHeader1.Source = "icHelpHeader.PNG";
                imgHeader2.Source = "IcHelpNormal.png";
                imgHeader3.Source = "icHelpSide.PNG";
            }
        }


        /// <summary>
        /// Goes back by having the current App instance load its home page.
        /// </summary>
        void actionBack(object sender, EventArgs e)
        {
            App.CurrentInstance.LoadHomePage();
        }
    }
}
