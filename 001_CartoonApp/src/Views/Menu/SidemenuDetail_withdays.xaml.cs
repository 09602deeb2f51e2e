/*
 * Tabbed page that runs its load step each time it appears, unless the app is resuming. When
 * offline, it shows a snackbar with the connection error and stops. Otherwise it turns on the
 * loading indicator, awaits promotionalMessage_Get and then turns the indicator off.
 */
using CartoonApp.APIs.APICalls;
using CartoonApp.CustomControls;
using CartoonApp.Utilities;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SidemenuDetail_withdays : TabbedPage
    {
        GetApi objgetApi;
        public SidemenuDetail_withdays()
        {
            InitializeComponent();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Returning here on resume skips the connectivity check and the load.
            if (AppConstants.IsAppResume)
                return;
            if (!Common.IsInternetConnected())
            {
                new ShowSnackbar(CartoonApp.Resources.AppResources.Validation_InternetConnectionError);
                return;
            }
            // The indicator is switched off only after the awaited call completes.
            Loading.IsLoading(true);
            await promotionalMessage_Get();

            Loading.IsLoading(false);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        //#################################################################################################################################
        //  API Methods
        //#################################################################################################################################

        private async Task promotionalMessage_Get()
        {
            // Each appearance that reaches this call replaces objgetApi with a new GetApi
            // instance.
            objgetApi = new GetApi();
        }
    }
}
