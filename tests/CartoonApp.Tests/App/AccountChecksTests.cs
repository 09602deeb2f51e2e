/*
 * Tests the input checks of the login, registration, forgot-password and profile forms. Each case
 * types values into named entries, taps the submit button and expects the matching toast in the
 * screen text that the tap returns. Login and registration messages are looked up in AppResources
 * by key, while forgot-password and profile messages are compared as fixed English text. AtLogin,
 * LoggedIn and NewEmail come from AccountJobsTests through the static using.
 */
using CartoonApp.Resources;
using Xunit;
using static CartoonApp.Tests.App.AccountJobsTests;

namespace CartoonApp.Tests.App
{
    /// <summary>The checks the account pages make on what the user typed before they call the service.</summary>
    public class AccountChecksTests : PhoneTest
    {
        public AccountChecksTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// Each row breaks one thing: an empty password, an empty email, or the malformed address
        /// "ana@correo". The third value names the AppResources key of the toast expected.
        /// </summary>
        [Theory]
        [InlineData("ana@correo.es", "", nameof(AppResources.RequieredField))]
        [InlineData("", "clave1", nameof(AppResources.RequieredField))]
        [InlineData("ana@correo", "clave1", nameof(AppResources.ValidEmail))]
        public void Login_checks_the_fields_and_the_email(string email, string password, string message)
        {
            var phone = AtLogin();
            phone.Do("type txtEmail " + email);
            phone.Do("type txtPassword " + password);
            // The key is read with AppResources.Culture, as the generated resource properties do,
            // so the expected text follows the culture the resources are set to.
            Assert.Contains("[toast] " + AppResources.ResourceManager.GetString(message, AppResources.Culture), phone.Do("tap btnLoginAction"));
        }

        /// <summary>
        /// First name and password stay fixed. Each row breaks one thing: an empty last name, a bad
        /// email, or a confirmation "clave2" that differs from the password "clave1".
        /// </summary>
        [Theory]
        [InlineData("", "ana@correo.es", "clave1", nameof(AppResources.RequieredField))]
        [InlineData("Lopez", "ana@correo", "clave1", nameof(AppResources.ValidEmail))]
        [InlineData("Lopez", "ana@correo.es", "clave2", nameof(AppResources.PassMatch))]
        public void Register_checks_all_fields_the_email_and_the_password_match(string lastName, string email, string confirm, string message)
        {
            var phone = AtLogin();
            // btnRegisterAction on the login page opens the registration form, and the same button
            // name is tapped again there to submit it.
            phone.Do("tap btnRegisterAction");
            phone.Do("type txtFirstName Ana");
            phone.Do("type txtLastName " + lastName);
            phone.Do("type txtEmail " + email);
            phone.Do("type txtPassword clave1");
            phone.Do("type txtConfrim " + confirm);
            Assert.Contains("[toast] " + AppResources.ResourceManager.GetString(message, AppResources.Culture), phone.Do("tap btnRegisterAction"));
        }

        /// <summary>
        /// These messages are matched as literal English strings, not through AppResources.
        /// </summary>
        [Theory]
        [InlineData("", "Fill all require details")]
        [InlineData("ana@correo", "Enter valid email address")]
        public void Forgot_password_checks_the_email(string email, string message)
        {
            var phone = AtLogin();
            phone.Do("tap btnForgotClick");
            phone.Do("type txtEmail " + email);
            Assert.Contains("[toast] " + message, phone.Do("tap btnForgotPassword"));
        }

        /// <summary>
        /// A logged-in user is needed, so LoggedIn first registers a fresh email on the server. The
        /// typed text replaces what the profile form was filled with.
        /// </summary>
        [Theory]
        [InlineData("txtLastName", "", "Please fill all require details")]
        [InlineData("txtEmail", "ana@correo", "Please Enter valid email address")]
        public void Profile_checks_the_fields_and_the_email(string field, string text, string message)
        {
            var phone = LoggedIn(Server, NewEmail());
            phone.Do("menu");
            phone.Do("tap lblProfile");
            phone.Do($"type {field} {text}");
            Assert.Contains("[toast] " + message, phone.Do("tap actionSubmitclick"));
        }
    }
}
