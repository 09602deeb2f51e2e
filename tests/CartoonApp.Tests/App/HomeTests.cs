/*
 * Tests the home screen (promotion, day buttons, comic rows, purchase button) and supplies
 * ComicsPhoneTest, the base class of the screen tests. The helpers run in order: Register creates
 * a user on the running server and returns its id and JSON, and Stored or LoggedIn write settings
 * into a new data folder through CrossSettings. Home then starts the phone on that folder and goes
 * past the splash and promotion screens if they appear. Current unwraps MasterDetailPage,
 * NavigationPage and TabbedPage to reach the visible page, which Shows and the tests query on the
 * main thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CartoonApp.APIs.APICalls;
using CartoonApp.APIs.Models;
using CartoonApp.Host;
using CartoonApp.Resources;
using CartoonApp.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings;
using Xamarin.Forms;
using Xunit;

namespace CartoonApp.Tests.App
{
    /// <summary>Starts of the app at its home, with values stored as the app stores them.</summary>
    public abstract class ComicsPhoneTest : PhoneTest
    {
        protected ComicsPhoneTest(ServerFixture server) : base(server)
        {
        }

        /// <summary>A fresh data folder holding the given stored settings.</summary>
        protected static string Stored(params (string Key, string Value)[] values)
        {
            // FilePath is pointed at this folder's settings.json before any write, so the values
            // land in the same folder the phone is later started on.
            var folder = NewDataFolder();
            CrossSettings.FilePath = Path.Combine(folder, "settings.json");
            // Through AddOrUpdateValue, a later pair with the same key overwrites an earlier one.
            foreach (var (key, value) in values)
                CrossSettings.Current.AddOrUpdateValue(key, value);
            return folder;
        }

        /// <summary>A user registered on the server: its id and its JSON as LoginPage stores it.</summary>
        protected static (int Id, string Json) Register(string email = null)
        {
            var answer = new GetApi().registration(new get_registration.registration
            {
                email = email ?? "u" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@correo.es",
                password = "secreto1",
                first_name = "Ana",
            }).GetAwaiter().GetResult();
            // The response's data is cast to JObject; user_id becomes the id, and the whole object
            // serialized without indentation is the JSON that LoggedIn stores.
            var data = (JObject)answer.Response.data;
            return ((int)data["user_id"], data.ToString(Formatting.None));
        }

        /// <summary>A logged-in user (who may have subscribed), as LoginPage and the subscription page leave them stored.</summary>
        protected static string LoggedIn(string json, bool subscribed = true)
            => Stored(("LoginStatus", "LOGIN"), ("LoginUserSetting", json), ("FreeUser", "NO"), ("subscribeValue", subscribed ? "yes" : ""));

        /// <summary>Starts the app and goes past the splash and the promotion to the home.</summary>
        protected static Phone Home(string folder = null, bool offline = false)
        {
            // Start resets the app's statics and launches on the folder, or on a new empty one
            // when folder is null.
            var phone = Start(folder, offline: offline);
            // The screen is read again before each check because a tap changes it; the splash is
            // passed with Handle_Tapped and the promotion closed with OnClose, and either step is
            // skipped when its screen isn't shown.
            if (phone.Do("screen").Contains("== SubscribeSplashPage"))
                phone.Do("tap Handle_Tapped");
            if (phone.Do("screen").Contains("== promotion"))
                phone.Do("tap OnClose");
            return phone;
        }

        /// <summary>The page on the screen (call it on the main thread).</summary>
        protected static Page Current(Phone phone)
        {
            // A MasterDetailPage is unwrapped to its Detail first, then a NavigationPage or
            // TabbedPage to its current page; any other page is returned as it is.
            var page = phone.App.MainPage is MasterDetailPage master ? master.Detail : phone.App.MainPage;
            return page is NavigationPage navigation ? navigation.CurrentPage : page is TabbedPage tabs ? tabs.CurrentPage : page;
        }

        /// <summary>
        /// Runs on the main thread, as Current requires, and returns the named element's IsVisible.
        /// </summary>
        protected static bool Shows(Phone phone, string name) => phone.OnMain(() => Current(phone).FindByName<VisualElement>(name).IsVisible);
    }

    public class HomeTests : ComicsPhoneTest
    {
        public HomeTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void Home_shows_the_promotion_until_dont_show_is_ticked_and_lists_the_first_day_then_the_tapped_day()
        {
            // The same folder is used by a second Start at the end, which checks that the ticked
            // box was stored.
            var folder = NewDataFolder();
            var phone = Start(folder);
            Assert.Contains("lblpromotionalMessage: ¡Nuevas tiras cada semana!", phone.Do("tap Handle_Tapped"));
            // The box is ticked before OnClose; the second start relies on this to skip the
            // promotion.
            phone.Do("tap actionCheckUncheck");
            var home = phone.Do("tap OnClose");
            Assert.Contains("button btn1 [actionSelection]: Lunes", home);
            Assert.Contains("button btn2 [actionSelection]: Martes", home);
            // Row 0 must show the title, the comic=1 image, a view count and the space-padded
            // purchase text; row 1 must be absent, so the first day lists one comic.
            Assert.Matches(@"row 0:\s+label: El gato madrugador\s+image: http\S+comic=1\s+label: \d+ visitas\s+button btnpurchase \[PurchaseButtonclick\]:  Comprar ahora \n", home);
            Assert.DoesNotContain("row 1:", home);
            Assert.Contains("label: El perro filósofo", phone.Do("tap btn2"));
            // The reload of btn1 runs with every request sent to a proxy that isn't there; it must
            // not crash, and the empty-state grid is shown instead.
            WithoutService(() => Assert.DoesNotContain("[crash]", phone.Do("tap btn1")));
            Assert.True(Shows(phone, "grdNoRecordFound"));

            // Restarting on the same folder keeps the stored don't-show choice, so the splash tap
            // goes straight past the promotion.
            phone = Start(folder);
            Assert.DoesNotContain("== promotion", phone.Do("tap Handle_Tapped"));
        }

        [Fact]
        public void Tapping_a_comic_opens_its_image_and_back_goes_home()
        {
            var phone = Home();
            // Row 0 opens the comic as an HTML web view whose img src is comic=1.
            Assert.Matches("web webData: <html>.*<img [^>]*src=\"http\\S+comic=1\"", phone.Do("row 0"));
            Assert.Contains("== SidemenuDetail", phone.Do("back"));
        }

        [Fact]
        public void Purchase_button_asks_a_guest_to_log_in_and_then_opens_the_comics_detail()
        {
            var phone = Home();
            // A guest who taps purchase gets the Options alert, and answering Yes opens LoginPage.
            Assert.Contains("alert: " + AppResources.Options + ": " + AppResources.OptionMessage, phone.Do("tap btnpurchase"));
            Assert.Contains("== LoginPage", phone.Do("answer " + AppResources.Yes));

            // Built like Register's default but with a p prefix, so the address is new and can be
            // typed into the login form.
            var email = "p" + Guid.NewGuid().ToString("N").Substring(0, 12) + "@correo.es";
            Register(email);
            phone.Do("type txtEmail " + email);
            phone.Do("type txtPassword secreto1");
            phone.Do("tap btnLoginAction");
            // Login may or may not raise an alert; answering OK only when one is open covers both
            // cases.
            if (phone.OpenAlert != null)
                phone.Do("answer OK");
            // Once logged in, the same button opens CartoonDetails for the first comic instead of
            // the alert.
            Assert.Matches(@"== CartoonDetails[^\n]*\n(.*\n)*\s+label lblTitle: El gato madrugador", phone.Do("tap btnpurchase"));
        }

        [Fact]
        public void Without_network_the_homes_list_says_so()
        {
            // With offline set, the connection toast appears after the splash, and closing the
            // promotion leaves the home with no rows.
            var phone = Start(offline: true);
            Assert.Contains("[toast] " + AppResources.Validation_InternetConnectionError, phone.Do("tap Handle_Tapped"));
            Assert.DoesNotContain("row 0:", phone.Do("tap OnClose"));
        }

        /// <summary>
        /// In these cases the promotion is hidden only when isDontShow is "true" and the stored
        /// MessageID is 3; MessageID 2, isDontShow "false" or no stored values all show it.
        /// </summary>
        [Theory]
        [InlineData(null, null, true)]
        [InlineData("true", "3", false)]
        [InlineData("true", "2", true)]
        [InlineData("false", "3", true)]
        public void Promotion_shows_unless_dont_show_was_ticked_for_the_same_message(string isDontShow, string messageId, bool shown)
        {
            // A null isDontShow means a fresh folder with nothing stored.
            var folder = isDontShow == null ? NewDataFolder() : Stored(("isDontShow", isDontShow), ("MessageID", messageId));
            Assert.Equal(shown, Start(folder).Do("tap Handle_Tapped").Contains("== promotion"));
        }

        /// <summary>
        /// In Spanish an unsubscribed user gets btn1 and btn2 with one comic, and subscribeValue
        /// yes adds btn3 and btn5 with a second title; in French there are no buttons and the
        /// no-cartoon toast appears.
        /// </summary>
        [Theory]
        [InlineData("es", "", "btn1 btn2", "El gato madrugador")]
        [InlineData("es", "yes", "btn1 btn2 btn3 btn5", "El gato madrugador|Lluvia en la oficina")]
        [InlineData("fr", "", "", null)]
        public void Day_buttons_show_the_days_with_comics_and_the_first_day_is_listed(string language, string subscribed, string buttons, string titles)
        {
            // subscribeValue is stored before the start, while the language is set after Home;
            // reopening lblHome from the menu reloads the list under it.
            var phone = Home(Stored(("subscribeValue", subscribed)));
            AppConstants.Language = language;
            phone.Do("menu");
            var home = phone.Do("tap lblHome");

            // Each of btn1 to btn7 must be present exactly when it is in the expected list; the
            // trailing space makes the name match whole rather than as a prefix.
            foreach (var day in Enumerable.Range(1, 7).Select(d => "btn" + d))
                Assert.Equal(buttons.Split(' ').Contains(day), home.Contains("button " + day + " "));
            // The empty grid must show exactly when no titles are expected.
            Assert.Equal(titles == null, Shows(phone, "grdNoRecordFound"));
            if (titles == null)
                Assert.Contains("[toast] " + AppResources.NoCartoonfound, home);
            else
            {
                Assert.Equal(titles.Split('|'), Regex.Matches(home, @"row \d+:\s+label: ([^\n]+)").Select(m => m.Groups[1].Value));
                // btn1's text must be White once the list has loaded.
                Assert.Equal(Color.White, phone.OnMain(() => Current(phone).FindByName<Button>("btn1").TextColor));
            }
        }

        /// <summary>
        /// false: a guest's row offers PurchaseNow on a red border, and answering No keeps the
        /// home. true: a user with a recorded purchase of product 1 sees Purchased on a black
        /// border, and the tap stays home without an alert.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Purchase_button_stays_home_for_a_guest_who_says_no_and_for_a_bought_comic(bool bought)
        {
            string folder = null;
            if (bought)
            {
                var user = Register();
                // The purchase of product 1 is recorded on the server before the phone starts, so
                // the list arrives with the first comic already marked as bought.
                new GetApi().PurchaseAPICall(new ge_purchaseDetails.purchaseDetails { user_id = user.Id.ToString(), product_id = "1", transactionid = "t1" }).GetAwaiter().GetResult();
                // With subscribed false, subscribeValue is stored empty, so only the purchase
                // record marks the comic.
                folder = LoggedIn(user.Json, subscribed: false);
            }
            var phone = Home(folder);
            // Reads the first bound item of lstCartoons on the main thread, so the test can check
            // its model fields rather than screen text.
            var row = phone.OnMain(() => ((System.Collections.IList)Current(phone).FindByName<ListView>("lstCartoons").ItemsSource).Cast<get_comicListing.Data>().First());
            // purchaseText carries one space on each side of the resource text.
            Assert.Equal(" " + (bought ? AppResources.Purchased : AppResources.PurchaseNow) + " ", row.purchaseText);
            Assert.Equal(bought ? System.Drawing.Color.Black.ToArgb() : System.Drawing.Color.Red.ToArgb(), row.BorderColorValue.ToArgb());

            phone.Do("tap btnpurchase");
            // Only the guest gets the Options alert, which must be declined.
            if (!bought)
                phone.Do("answer No");
            Assert.Contains("== SidemenuDetail", phone.Do("screen"));
        }
    }
}
