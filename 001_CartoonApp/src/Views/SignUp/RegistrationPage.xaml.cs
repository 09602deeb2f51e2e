using CartoonApp.APIs.APICalls;
using CartoonApp.APIs.Models;
using static CartoonApp.APIs.Models.get_registration;
using CartoonApp.CustomControls;
using CartoonApp.Resources;
using CartoonApp.Utilities;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.SignUp

{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPage : ContentPage
    {
        /// <summary>
        /// Replaced with a new client on each registration attempt in CallRegistrationAPI.
        /// </summary>
        private GetApi objgetApi;

        public RegistrationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared TextChanged handler for the five entries: the sender's StyleId, "1" to "5",
        /// selects which icon to update. The icon shows its dark image while the entry has
        /// non-whitespace text and its light image when the text is empty or blank. Any other
        /// StyleId leaves every icon unchanged.
        /// </summary>
        void actionTextChanged(object sender, TextChangedEventArgs e)
        {
            // A direct cast throws if the sender is some other type, so the null check below only
            // covers a null sender.
            var edt = (Entry)sender;

            if (edt != null)
            {
                if (edt.StyleId == "1")
                {
                    // For example, typing "A" into entry "1" sets the first-name icon to dark, and
                    // deleting back to "" or "  " sets it to light again.
                    if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        imgFirstName.Source = "icUserDark";
                    }
                    else
                    {
                        imgFirstName.Source = "icUserLight";
                    }
                }
                else if (edt.StyleId == "2")
                {
                    if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        imgLastName.Source = "icUserDark";
                    }
                    else
                    {
                        imgLastName.Source = "icUserLight";
                    }
                }
                else if (edt.StyleId == "3")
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
                else if (edt.StyleId == "4")
                {
                    if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        imgPassword.Source = "icPasswordDark";
                    }
                    else
                    {
                        imgPassword.Source = "icPasswordLight";
                    }
                }
                else if (edt.StyleId == "5")
                {
                    if (!string.IsNullOrWhiteSpace(e.NewTextValue))
                    {
                        imgConfirmPassword.Source = "icPasswordDark";
                    }
                    else
                    {
                        imgConfirmPassword.Source = "icPasswordLight";
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, each with its own snackbar.
        /// First, all five fields must be non-blank. Next, the email must pass App.isEmailVerify.
        /// Last, the password and its confirmation must match exactly, case included. The loading
        /// indicator appears and the request starts only when all three checks pass.
        /// </summary>
        void btnRegisterAction(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtFirstName.Text) && !string.IsNullOrWhiteSpace(this.txtLastName.Text) && !string.IsNullOrWhiteSpace(this.txtEmail.Text) && !string.IsNullOrWhiteSpace(this.txtPassword.Text) && !string.IsNullOrWhiteSpace(this.txtConfrim.Text))
            {
                if (App.isEmailVerify(txtEmail.Text))
                {
                    if (txtPassword.Text == txtConfrim.Text)
                    {
                        Loading.IsLoading(true);
                        // Not awaited, because CallRegistrationAPI is async void: this handler
                        // returns at once, and that method must hide the loading indicator itself.
                        CallRegistrationAPI();

                    }
                    else
                    {
                        new ShowSnackbar(AppResources.PassMatch);
                    }
                }
                else
                {
                    new ShowSnackbar(AppResources.ValidEmail);
                }
            }
            else
            {
                new ShowSnackbar(AppResources.RequieredField);
            }
        }

        /// <summary>
        /// Opens the privacy page in the system browser, scheduled on the main thread.
        /// </summary>
        public void actionPrivacyClick(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Device.OpenUri(new Uri("https://www.dentalclinic.example/privacidad/"));
            });
        }

        /// <summary>
        /// Fills the registration payload from the entries and from app-wide device and language
        /// values, then awaits the API call. It hides the loading indicator on both the success
        /// path and the failure path.
        /// </summary>
        async void CallRegistrationAPI()
        {
            this.objgetApi = new GetApi();

            var register = new registration();

            register.email = this.txtEmail.Text;
            register.first_name = this.txtFirstName.Text;
            register.last_name = this.txtLastName.Text;
            register.password = this.txtPassword.Text;
            register.device_id = App.deviceID;
            register.device_token = App.deviceToken;
            register.language = AppConstants.Language;
            // This field is always sent as an empty string.
            register.phone_number = "";

            // Execution resumes here after the response arrives, and Response supplies the status
            // flag and the message that are read below.
            RepsonseResult<RootObject> repsonseResult = await this.objgetApi.registration(register);

            // When the status is true, the confirmation alert is shown, and the page is popped
            // only after the user dismisses it. When the status is false, the server's message is
            // shown in a snackbar.
            if (repsonseResult.Response.status)
            {
                Loading.IsLoading(false);

                if (repsonseResult.Response.status == true)
                {
                    // The alert goes through the application's main page rather than this page.
                    // Awaiting it delays PopAsync until the alert closes.
                    await App.CurrentInstance.MainPage.DisplayAlert("Dental Care", AppResources.VerifiedAccounttext, AppResources.OkText);

                    await Navigation.PopAsync();
                }
                else
                {
                    new ShowSnackbar(repsonseResult.Response.message.ToString());
                }
            }
            else
            {
                Loading.IsLoading(false);
                new ShowSnackbar(repsonseResult.Response.message.ToString());
            }
        }
    }
}
