/*
 * Runs a password-reset screen. The email icon switches between dark and light as text is typed.
 * On submit, the email must be non-blank and pass App.isEmailVerify; then loading is switched on
 * and the address is sent to the forgot-password API through GetApi. If the returned status is
 * true, the page is popped before the server message goes to a ShowSnackbar; otherwise only the
 * message is passed. A separate tap pushes RegistrationPage.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using CartoonApp.Resources;
using CartoonApp.APIs.APICalls;
using CartoonApp.APIs.Models;
using static CartoonApp.APIs.Models.get_forgotDetail;
using Plugin.Settings;
using CartoonApp.CustomControls;

namespace CartoonApp.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotPasswordPage : ContentPage
    {
        GetApi objgetApi;
        public ForgotPasswordPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whitespace-only text counts as empty, so typing only spaces keeps the light icon.
        /// </summary>
        private void actionTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                this.imgEmail.Source = "icEmailDark";
            else
                this.imgEmail.Source = "icEmailLight";
        }

        //Forgot password tap
        private void btnForgotPassword(object sender, EventArgs e)
        {
            // Blank input is checked before format, so each case gets its own message.
            if (!string.IsNullOrWhiteSpace(txtEmail.Text))
            {
                if (App.isEmailVerify(txtEmail.Text))
                {
                    // Loading is switched on here and switched off in callForgotPasswordAPI once a
                    // response arrives.
                    Loading.IsLoading(true);
                    callForgotPasswordAPI();
                }
                else
                {
                    ShowSnackbar showSnackbar = new ShowSnackbar("Enter valid email address");
                }
            }
            else
            {
                ShowSnackbar showSnackbar = new ShowSnackbar("Fill all require details");
            }
        }

        private void btnRegisterAction(object sender, EventArgs e)
        {
            App.CurrentInstance.MainPage.Navigation.PushAsync(new RegistrationPage());
        }
        //API Call
        public async void callForgotPasswordAPI()
        {
            // The checks are repeated here because this method is public and can be called
            // directly.
            if (!string.IsNullOrWhiteSpace(txtEmail.Text) && App.isEmailVerify(txtEmail.Text))
            {
                objgetApi = new GetApi();
                ForgotPass objforgotPass=new ForgotPass() {email=txtEmail.Text };
                RepsonseResult<RootObject> response = await objgetApi.Forgotpass(objforgotPass);
                // The status only decides whether to navigate back; the server message is passed
                // to ShowSnackbar in both branches.
                if (response.Response.status)
                {
                    
                    Loading.IsLoading(false);
                    // Loading is cleared before the pop is awaited, and the snackbar is created
                    // only after the pop completes.
                    await App.CurrentInstance.MainPage.Navigation.PopAsync();
                    ShowSnackbar showSnackbar = new ShowSnackbar(response.Response.message.ToString());
                }
                else
                {
                    Loading.IsLoading(false);
                    ShowSnackbar showSnackbar = new ShowSnackbar(response.Response.message.ToString());
                }
            }
        }
    }
}
