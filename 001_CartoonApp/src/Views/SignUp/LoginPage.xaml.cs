/*
 * Runs a login screen. The login button checks that both fields are filled and that the email
 * passes App.isEmailVerify, then shows the loading indicator and awaits CallLoginAPI, which sends
 * the credentials and device details through GetApi.login. A reply that succeeds and carries data
 * is saved with CrossSettings and copied into App's static fields before the home page loads. Any
 * other reply hides the loader and shows a message. Other handlers swap the field icons as text
 * changes, or navigate to registration, password recovery or the home page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CartoonApp.CustomControls;
using CartoonApp.APIs.APICalls;

using Plugin.Settings.Abstractions;
using Plugin.Settings;


using System.Threading.Tasks;
using Acr.UserDialogs;

namespace CartoonApp.Views.SignUp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
        GetApi objgetApi;
        /// <summary>
        /// Sent as isios. It starts as "0" and becomes "1" on iOS, and nothing on this page sets it
        /// back.
        /// </summary>
        string isiOS = "0";
		public LoginPage ()
		{
            InitializeComponent ();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Clears the BackButton title that the register and forgot handlers set before pushing
            // their pages, once this page shows again.
            Title = "";
        }
        async void btnLoginAction(System.Object sender, System.EventArgs e)
        {

            // Blank or whitespace-only input fails here first, so email validation and the loader
            // only run when both fields have text.
            if (!string.IsNullOrWhiteSpace(txtEmail.Text) && !string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                if (App.isEmailVerify(txtEmail.Text))
                {
                    Loading.IsLoading(true);
                    // The loader is hidden inside CallLoginAPI on its failure branches, not here.
                    await  CallLoginAPI();
                }
                else
                {
                    new ShowSnackbar(CartoonApp.Resources.AppResources.ValidEmail);
                }
            }
            else
            {
                new ShowSnackbar(CartoonApp.Resources.AppResources.RequieredField);
            }
        }

        void btnRegisterAction(System.Object sender, System.EventArgs e)
        {
            Title = CartoonApp.Resources.AppResources.BackButton;
            App.CurrentInstance.MainPage.Navigation.PushAsync(new RegistrationPage());
        }
        void btnForgotClick(System.Object sender, System.EventArgs e)
        {
            Title = CartoonApp.Resources.AppResources.BackButton;
            App.CurrentInstance.MainPage.Navigation.PushAsync(new ForgotPasswordPage());
        }
        void btnResetlick(System.Object sender, System.EventArgs e)
        {
            // Resets the password icon to its light, empty-field look along with clearing the
            // text.
            txtPassword.Text = "";
            imgPass.Source = "icPasswordLight";
        }
        void actionTextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            var edt = (sender as Entry);
            if (edt != null)
            {
                // StyleId picks the icon. "1" updates imgEmail and "2" updates imgPass, and any
                // other id changes nothing. Whitespace-only text counts as empty and gets the
                // light icon.
                if (edt.StyleId == "1")
                {
                    if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        imgEmail.Source = "icEmailDark";
                    }
                    else
                    {
                        imgEmail.Source = "icEmailLight";
                    }
                }
                else if (edt.StyleId == "2")
                {

                    if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        imgPass.Source = "icPasswordDark";
                    }
                    else
                    {
                        imgPass.Source = "icPasswordLight";
                    }
                }
            }
        }

        public async Task CallLoginAPI() {
            objgetApi = new GetApi();

            if (Device.RuntimePlatform == Device.iOS)
            {
                isiOS = "1";
            }
            var response = await objgetApi.login(new APIs.Models.get_login.login()
            {
                email = txtEmail.Text,
                password = txtPassword.Text,
                device_id = App.deviceID,
                device_token = App.deviceToken,
                isios = isiOS
            });

            // Three checks in turn: response.Status for the call itself, Response.status for the
            // server's verdict, then non-null data.
            if (response.Status)
            {
                Console.WriteLine(response.Response.data);
                if (response.Response.status)
                {
                    if(response.Response.data != null)
                    {
                        // The alert is awaited before anything is saved, so settings, App state
                        // and the home page change only after it is dismissed.
                        Device.BeginInvokeOnMainThread(async() =>
                        {
                            await Application.Current.MainPage.DisplayAlert("Cartoon", response.Status.ToString(), "OK");

                            // The settings keys are read from the app resources "isUserlogin" and
                            // "UserInfo". The flag is true in this branch, and data is stored as
                            // its ToString() text.
                            CrossSettings.Current.AddOrUpdateValue(App.Current.Resources["isUserlogin"].ToString(), (response.Response.data != null));
                            CrossSettings.Current.AddOrUpdateValue(App.Current.Resources["UserInfo"].ToString(), response.Response.data.ToString());

                            // These App fields hold the same login state for the running session
                            // that the settings just saved.
                            App.response = response.Response;
                            App.UserInfo = response.Response.data.ToString();
                            App.isUserLogin = (response.Response.data != null);
                            App.CurrentInstance.LoadHomePage();
                        });
                    }
                    else
                    {
                        new ShowSnackbar(response.Response.message.ToString());
                        Loading.IsLoading(false);
                    }

                }
                else
                {
                    new ShowSnackbar(response.Response.message.ToString());
                    Loading.IsLoading(false);
                }
            }
            else
            {
                // When the call itself fails, the loader is hidden right away, without waiting for
                // the alert posted to the main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert("Cartoon", response.Status.ToString(), "OK");
                });
                Loading.IsLoading(false);
            }
        }

        private void actionBack(object sender, EventArgs e)
        {
            // Goes back by loading the home page through App rather than popping the navigation
            // stack.
            App.CurrentInstance.LoadHomePage();
        }
    }
}
