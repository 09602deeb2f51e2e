/*
 * Builds a help page whose back button depends on a shared App flag: the first construction hides
 * the navigation bar and shows the back button, then sets the flag so later constructions hide the
 * button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage : ContentPage
    {
        public HelpPage()
        {
            InitializeComponent();
            if (!App.isHelpFromSideMenu)
            {
                NavigationPage.SetHasNavigationBar(this, false);
                // Setting the flag here means every later construction takes the else branch.
                App.isHelpFromSideMenu = true;
                btnBack.IsVisible = true;
            }
            else
            {
                btnBack.IsVisible = false;
            }
        }

        void actionBack(object sender, System.EventArgs e)
        {
            // Back goes to the home page through the shared App instance rather than popping
            // navigation.
            App.CurrentInstance.LoadHomePage();
        }

    }
}
