using System;
using System.Net.Http;
using CartoonApp.Host;
using CartoonApp.Resources;
using Xunit;

namespace CartoonApp.Tests.App
{
    /// <summary>The account jobs, each tried as a user would: through the host, against the web-service stand-in.</summary>
    public class AccountJobsTests : PhoneTest
    {
        public AccountJobsTests(ServerFixture server) : base(server)
        {
        }

        internal static string NewEmail() => "u" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@correo.es";

        /// <summary>
        /// Blocks on the HTTP task and returns the raw response body. The query is appended to
        /// BaseUrl as given, so callers escape values themselves, as the registration test does for
        /// its password.
        /// </summary>
        internal static string Call(ServerFixture server, string query)
            => new HttpClient().GetStringAsync(server.Server.BaseUrl + query).GetAwaiter().GetResult();

        /// <summary>
        /// Registers through registration.php without the app and fails unless the JSON reply holds
        /// "status":true. Every account made this way is Ana Lopez, which the profile test expects
        /// to see.
        /// </summary>
        internal static void Register(ServerFixture server, string email, string password = "clave1")
            => Assert.Contains("\"status\":true", Call(server, $"registration.php?email={email}&password={password}&first_name=Ana&last_name=Lopez"));

        /// <summary>From the start: the splash, the promotion closed, the home.</summary>
        internal static string Home(Phone phone)
        {
            // The returned screen is the one after the promotion closes, so callers can assert on
            // the home page.
            phone.Do("tap Handle_Tapped");
            return phone.Do("tap OnClose");
        }

        /// <summary>
        /// Fails the test unless tapping lblLogin in the side menu shows LoginPage. dataFolder and
        /// platform are only passed on to Start.
        /// </summary>
        internal static Phone AtLogin(string dataFolder = null, string platform = "Android")
        {
            var phone = Start(dataFolder, platform);
            Home(phone);
            phone.Do("menu");
            Assert.Contains("== LoginPage", phone.Do("tap lblLogin"));
            return phone;
        }

        internal static string LogIn(Phone phone, string email, string password = "clave1")
        {
            phone.Do("type txtEmail " + email);
            phone.Do("type txtPassword " + password);
            return phone.Do("tap btnLoginAction");
        }

        /// <summary>
        /// Logs in with the default password "clave1" and dismisses the welcome alert (title
        /// "Cartoon:") with OK, leaving a logged-in phone.
        /// </summary>
        internal static Phone LoggedIn(ServerFixture server, string email, string dataFolder = null, string platform = "Android")
        {
            Register(server, email);
            var phone = AtLogin(dataFolder, platform);
            Assert.Contains("alert: Cartoon:", LogIn(phone, email));
            phone.Do("answer OK");
            return phone;
        }

        [Fact]
        public void Login_with_the_right_password_opens_the_logged_in_home_and_stays_after_a_restart()
        {
            var email = NewEmail();
            Register(Server, email);
            var folder = NewDataFolder();
            var phone = AtLogin(folder);
            // actionBack on the login page must lead to SidemenuDetail, and the menu then leads
            // back to the login page.
            Assert.Contains("== SidemenuDetail", phone.Do("tap actionBack"));
            phone.Do("menu");
            phone.Do("tap lblLogin");

            // A wrong password gives a toast and leaves the form usable. btnResetlick must then
            // empty the password entry before the right password is typed.
            Assert.Contains("[toast] Wrong password", LogIn(phone, email, "mala"));
            Assert.Contains("entry txtPassword: \"\"", phone.Do("tap btnResetlick"));
            Assert.Contains("alert: Cartoon:", LogIn(phone, email));
            phone.Do("answer OK");
            var menu = phone.Do("menu");
            foreach (var item in new[] { "lblProfile", "lblSetting", "lblLogOut", "lblDeleteAccount", "lblMostViewed", "lblHelp" })
                Assert.Contains(item, menu);
            foreach (var item in new[] { "lblLogin", "lblHistory", "lblWallpaper" })
                Assert.DoesNotContain(item, menu);
            // The logged-in user is also checked in the static App.objLoggedInUser, not only in
            // the menu.
            Assert.Equal(email, CartoonApp.App.objLoggedInUser.email);

            // Start on the same folder restarts the app. The log-out item and the same email in
            // objLoggedInUser show the login was saved there.
            phone = Start(folder);
            Home(phone);
            Assert.Contains("lblLogOut", phone.Do("menu"));
            Assert.Equal(email, CartoonApp.App.objLoggedInUser.email);
        }

        [Fact]
        public void Register_a_new_email_returns_to_login_and_a_known_one_shows_the_server_message()
        {
            var phone = AtLogin();
            phone.Do("tap btnRegisterAction");
            Assert.Contains("[open] https://www.dentalclinic.example/privacidad/", phone.Do("tap actionPrivacyClick"));
            var email = NewEmail();
            // The names and password carry spaces, accents, &, # and +, so the app must encode
            // them when it sends the form. The login.php call below reads them back, with the
            // password escaped by Uri.EscapeDataString.
            phone.Do("type txtFirstName Ana María");
            phone.Do("type txtLastName López & Cía");
            phone.Do("type txtEmail " + email);
            phone.Do("type txtPassword cla&ve #1+");
            phone.Do("type txtConfrim cla&ve #1+");
            Assert.Contains(AppResources.VerifiedAccounttext, phone.Do("tap btnRegisterAction"));
            // OK on the verification alert must return to LoginPage.
            Assert.Contains("== LoginPage", phone.Do("answer " + AppResources.OkText));
            Assert.Contains("\"first_name\":\"Ana María\",\"last_name\":\"López & Cía\"", Call(Server, $"login.php?email={email}&password={Uri.EscapeDataString("cla&ve #1+")}"));

            // A second registration with the same email must show the server's message as a toast.
            phone.Do("tap btnRegisterAction");
            phone.Do("type txtFirstName Ana");
            phone.Do("type txtLastName Lopez");
            phone.Do("type txtEmail " + email);
            phone.Do("type txtPassword clave1");
            phone.Do("type txtConfrim clave1");
            Assert.Contains("[toast] This email is already registered", phone.Do("tap btnRegisterAction"));
        }

        [Fact]
        public void Forgot_password_returns_to_login_for_a_registered_email_and_tells_an_unknown_one()
        {
            var email = NewEmail();
            Register(Server, email);
            var phone = AtLogin();
            Assert.Contains("== ForgotPasswordPage", phone.Do("tap btnForgotClick"));

            // An unknown email gets a toast. A registered one gets a message naming the address,
            // and the same tap goes back to LoginPage.
            phone.Do("type txtEmail " + NewEmail());
            Assert.Contains("[toast] This email is not registered", phone.Do("tap btnForgotPassword"));
            phone.Do("type txtEmail " + email);
            var screen = phone.Do("tap btnForgotPassword");
            Assert.Contains("[toast] A link to reset the password was sent to " + email, screen);
            Assert.Contains("== LoginPage", screen);
        }

        [Fact]
        public void Profile_shows_the_user_saves_a_change_that_a_restart_keeps_and_tells_a_failed_call()
        {
            var email = NewEmail();
            var folder = NewDataFolder();
            var phone = LoggedIn(Server, email, folder);
            phone.Do("menu");
            var screen = phone.Do("tap lblProfile");
            // The form is filled from the logged-in user, Ana Lopez, the name Register gives every
            // account.
            Assert.Contains("entry txtFirstName: \"Ana\"", screen);
            Assert.Contains("entry txtLastName: \"Lopez\"", screen);
            Assert.Contains($"entry txtEmail: \"{email}\"", screen);

            phone.Do("type txtFirstName Beatriz");
            // A save must show both the success toast and the loading indicator going off.
            // login.php then confirms that the server holds the new first name.
            screen = phone.Do("tap actionSubmitclick");
            Assert.Contains("[toast] Profile Set Successfully", screen);
            Assert.Contains("[loading off]", screen);
            Assert.Contains("\"first_name\":\"Beatriz\"", Call(Server, $"login.php?email={email}&password=clave1"));

            phone = Start(folder);
            Home(phone);
            phone.Do("menu");
            Assert.Contains("entry txtFirstName: \"Beatriz\"", phone.Do("tap lblProfile"));

            phone.Do("type txtFirstName Carla");
            // Inside WithoutService the save must show the AppResources internet-connection error
            // as a toast.
            WithoutService(() => Assert.Contains("[toast] " + AppResources.Validation_InternetConnectionError, phone.Do("tap actionSubmitclick")));
        }

        [Fact]
        public void Notification_settings_show_the_saved_setting_and_save_the_picked_time_in_utc()
        {
            var email = NewEmail();
            var phone = LoggedIn(Server, email);
            phone.Do("menu");
            var screen = phone.Do("tap lblSetting");
            // A new account starts with notifications off and no time picker on the page.
            Assert.Contains("switch objSwitch [switchToggle]: off", screen);
            Assert.DoesNotContain("notificationPicker", screen);

            // Turning the switch on reveals the picker, which starts at 00:00.
            Assert.Contains("time notificationPicker: 00:00", phone.Do("set objSwitch on"));
            Assert.Contains("[toast] Settings updated", phone.Do("tap actionSubmitclick"));
            // The time is stored in UTC, so the expected value is today's local midnight through
            // ConvertTimeToUtc. On a machine two hours ahead of UTC that gives "22:00:00".
            var midnight = TimeZoneInfo.ConvertTimeToUtc(DateTime.Today, TimeZoneInfo.Local).ToString("HH:mm:ss");
            var id = CartoonApp.App.objLoggedInUser.user_id;
            Assert.Contains($"\"receive_notification\":\"1\",\"notification_time\":\"{midnight}\"", Call(Server, "get_settings.php?user_id=" + id));

            phone.Do("set notificationPicker 08:30");
            Assert.Contains("[toast] Settings updated", phone.Do("tap actionSubmitclick"));
            // 08:30 local is Today plus 8.5 hours, so at UTC+2 the expected value is "06:30:00".
            // Using today's date applies the offset in force today, daylight saving included.
            var utc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Today.AddHours(8.5), TimeZoneInfo.Local).ToString("HH:mm:ss");
            Assert.Contains($"\"receive_notification\":\"1\",\"notification_time\":\"{utc}\"", Call(Server, "get_settings.php?user_id=" + id));

            phone.Do("menu");
            screen = phone.Do("tap lblSetting");
            // On reopening, the page must show the saved switch and the time back in local form,
            // 08:30.
            Assert.Contains("switch objSwitch [switchToggle]: on", screen);
            Assert.Contains("time notificationPicker: 08:30", screen);

            // Without the service, opening the page and saving each tell it and take the loading off.
            WithoutService(() =>
            {
                phone.Do("menu");
                // The patterns fix the order: opening the page shows a toast before the
                // NotificationSettingPage header, and saving turns the loading off before its
                // toast.
                Assert.Matches(@"\[toast\] .+\n(.*\n)*== NotificationSettingPage", phone.Do("tap lblSetting"));
                Assert.Matches(@"\[loading off\]\n\[toast\] .+\n", phone.Do("tap actionSubmitclick"));
            });
        }

        [Fact]
        public void Logout_on_yes_shows_the_guest_menu_also_after_a_restart()
        {
            var folder = NewDataFolder();
            var phone = LoggedIn(Server, NewEmail(), folder);
            phone.Do("menu");
            phone.Do("tap lblLogOut");
            // No keeps the user logged in, so lblLogOut is still there. The second tap asks again
            // and Yes logs out.
            Assert.Contains("lblLogOut", phone.Do("answer No"));
            phone.Do("tap lblLogOut");
            phone.Do("answer " + AppResources.Yes);
            var menu = phone.Do("menu");
            Assert.Contains("lblLogin", menu);
            Assert.DoesNotContain("lblLogOut", menu);

            // After a restart on the same folder the guest menu must remain, so the log-out was
            // saved there as well.
            phone = Start(folder);
            Home(phone);
            menu = phone.Do("menu");
            Assert.Contains("lblLogin", menu);
            Assert.DoesNotContain("lblProfile", menu);
        }

        [Fact]
        public void Delete_account_on_yes_deletes_it_on_the_service_and_shows_the_guest_menu()
        {
            var email = NewEmail();
            var phone = LoggedIn(Server, email);
            phone.Do("menu");
            phone.Do("tap lblDeleteAccount");
            // With the service away, Yes must turn the loading off and then show a toast, and the
            // user stays logged in.
            WithoutService(() =>
            {
                var shown = phone.Do("answer " + AppResources.Yes);
                Assert.Matches(@"\[loading off\]\n\[toast\] .+\n", shown);
                Assert.Contains("lblLogOut", shown);
            });

            phone.Do("tap lblDeleteAccount");
            // Once the service is back, the deletion succeeds, and the login that follows is
            // refused as unregistered, which shows the account is gone from the server.
            Assert.Contains("[toast] Account deleted", phone.Do("answer " + AppResources.Yes));
            Assert.Contains("lblLogin", phone.Do("menu"));

            phone.Do("tap lblLogin");
            Assert.Contains("[toast] This email is not registered", LogIn(phone, email));
        }
    }
}
