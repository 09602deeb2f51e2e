/*
 * Lets the signed-in user view and edit their email, first name and last name. The constructor
 * fills the three entries from the shared App.objLoggedInUser when a stored login setting exists.
 * Submit validates the entries, shows the loading indicator and starts UpdateProfileAPICall. That
 * call posts the values, copies the returned profile into App.objLoggedInUser, saves it as JSON
 * and reports the outcome in a snackbar.
 */
using CartoonApp.APIs.APICalls;
using CartoonApp.APIs.Models;
using static CartoonApp.APIs.Models.get_profileDetail;
using CartoonApp.APIs.Models.ResultModel.LoginResult;
using CartoonApp.CustomControls;
using CartoonApp.Helper;
using CartoonApp.Resources;
using CartoonApp.Storage;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        GetApi objgetApi;
        LoginUser objLogin;
        public ProfilePage()
        {
            InitializeComponent();
            // The fill is queued on the main thread, so it runs after the constructor returns; any
            // exception goes to crash tracking instead of being thrown.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    var _thisLoginUserSetting = StorageMethod.LoginUserSetting;
                    // A blank stored setting leaves the entries empty; otherwise values come from
                    // the in-memory user, not the stored JSON.
                    if (!string.IsNullOrWhiteSpace(_thisLoginUserSetting))
                    {
                        var data = JsonConvert.DeserializeObject(_thisLoginUserSetting);

                        txtEmail.Text = App.objLoggedInUser.email;
                        txtFirstName.Text = App.objLoggedInUser.first_name;
                        txtLastName.Text = App.objLoggedInUser.last_name;

                    }
                }

                catch (Exception err)
                {
                    Crashes.TrackError(err);
                }
            });
        }

        /// <summary>
        /// Declared async void, so the submit handler cannot await it; failures are caught here and
        /// shown as a snackbar.
        /// </summary>
        public async void UpdateProfileAPICall()
        {

            try
            {
                var data = await APIProcessData.PostApiProcess<get_user_profile, APIs.Models.ResultModel.LoginResult.RepsonseResult<APIs.Models.ResultModel.LoginResult.RootObject>>(new get_user_profile()
                {
                    userid = App.objLoggedInUser.id.ToString(),
                    email = txtEmail.Text,
                    first_name = txtFirstName.Text,
                    last_name = txtLastName.Text
                }, ApplicationConstants.base_url + "update_user_profile");
                // Status is a string, so success means the text "200"; any other value shows the
                // server's message.
                if (data.status.ToLower() == "200")
                {

                    StorageMethod.LoginUserSetting = JsonConvert.SerializeObject(App.objLoggedInUser);
                    var getProfile = data.result;
                    // Every field is copied from the response except registered, which is cleared
                    // to an empty string.
                    App.objLoggedInUser.id = getProfile.id;
                    App.objLoggedInUser.email = getProfile.email;
                    App.objLoggedInUser.first_name = getProfile.first_name;
                    App.objLoggedInUser.last_name = getProfile.last_name;
                    App.objLoggedInUser.registered = "";
                    App.objLoggedInUser.facebookid = getProfile.facebookid;
                    App.objLoggedInUser.goolgeid = getProfile.goolgeid;
                    App.objLoggedInUser.password = getProfile.password;
                    App.objLoggedInUser.image = getProfile.image;
                    App.objLoggedInUser.mobile_no = getProfile.mobile_no;
                    App.objLoggedInUser.two_factor_auth = getProfile.two_factor_auth;

                    // Saving after the copy makes the stored setting match the updated user.
                    StorageMethod.LoginUserSetting = JsonConvert.SerializeObject(App.objLoggedInUser);

                    new ShowSnackbar("Profile Set Successfully");

                }
                else
                {
                    new ShowSnackbar(data.message);
                }
            }
            catch (Exception e)
            {
                // The helper returns a tuple whose first item is the message shown.
                var error = InternetExceptionCheck.InternetExceptionCheckMethod(e);
                new ShowSnackbar(error.Item1);
                Console.WriteLine(e);
            }
            // Runs after success, failure or exception, hiding the indicator turned on in
            // actionSubmitclick.
            Loading.IsLoading(false);
        }

        void actionSubmitclick(object sender, EventArgs e)
        {
            // All three entries must be non-blank before the email format is checked; an empty
            // last name shows the fill-all message even with a valid email.
            if (!string.IsNullOrWhiteSpace(txtEmail.Text) && !string.IsNullOrWhiteSpace(txtLastName.Text) && !string.IsNullOrWhiteSpace(txtFirstName.Text))
            {
                if (App.isEmailVerify(txtEmail.Text))
                {
                    Loading.IsLoading(true);
                    UpdateProfileAPICall();
                }
                else
                {
                    new ShowSnackbar("Please Enter valid email address");
                }

            }
            else
            {
                new ShowSnackbar("Please fill all require details");
            }
        }
    }
}
