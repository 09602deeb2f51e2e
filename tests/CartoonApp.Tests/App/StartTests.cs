/*
 * Drives the app's start-up on a simulated phone host. Each test calls Start, optionally on a
 * shared data folder, then steers the app with text commands through Do, which returns screen
 * text. It checks that text, the type of the main page and static app state. Tests that write
 * storage do it inside OnMain and then call Start again on the same folder, so a value only counts
 * if a second start reads it back. Push tests inject notification payloads as key=value commands
 * and check the alerts and pages that follow.
 */
using System.Linq;
using CartoonApp.Host;
using CartoonApp.Interfaces;
using CartoonApp.Storage;
using Plugin.FirebasePushNotification;
using Xamarin.Forms;
using Xunit;

namespace CartoonApp.Tests.App
{
    public class StartTests : ComicsPhoneTest
    {
        public StartTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void First_start_shows_the_splash_and_its_close_strip_opens_the_guest_home()
        {
            var phone = Start();
            // A fresh Start with no data folder lands on the subscribe splash. The menu checks
            // below prove the user ends up as a guest: a login entry, and no profile, logout or
            // delete-account entries.
            Assert.Contains("== SubscribeSplashPage", phone.Do("screen"));

            Assert.Contains("== promotion", phone.Do("tap Handle_Tapped"));
            phone.Do("tap OnClose");
            var menu = phone.Do("menu");
            Assert.Contains("lblLogin", menu);
            Assert.DoesNotContain("lblProfile", menu);
            Assert.DoesNotContain("lblLogOut", menu);
            Assert.DoesNotContain("lblDeleteAccount", menu);
        }

        [Fact]
        public void The_splash_subscribe_image_opens_the_home_on_the_subscription_page()
        {
            var phone = Start();

            // Unlike the close strip, the subscribe image switches the main page to the side menu
            // at once. The first OnClose then shows the new subscription page, not the guest home.
            phone.Do("tap actionmSubScribe");

            Assert.IsType<Views.Menu.Sidemenu>(phone.App.MainPage);
            Assert.Contains("== NewSubscriptionpage", phone.Do("tap OnClose"));
        }

        [Fact]
        public void A_later_start_reads_back_what_the_first_stored()
        {
            var data = NewDataFolder();
            var first = Start(data);
            // The stored values are written on the first run's main thread. The second Start on
            // the same folder must then turn them into a subscribed state and a switched-off
            // promotion.
            first.OnMain(() =>
            {
                StorageMethod.FreeUser = "YES";
                StorageMethod.subscribeValue = "yes";
                StorageMethod.isDontShow = "true";
            });

            var phone = Start(data);

            Assert.IsType<Views.Menu.Sidemenu>(phone.App.MainPage);
            Assert.Equal("yes", Utilities.AppConstants.Issubscribedstring);
            Assert.False(CartoonApp.App.isFirstTimePromotionalMessage);
            phone.Do("tap OnClose");
            Assert.Contains("lblWallpaper", phone.Do("menu"));
        }

        /// <summary>
        /// Each row writes one value to both the subscription field and the don't-show field. Of
        /// these three values, only "true" switches the promotion off. None of them counts as
        /// subscribed, so every row reads back "no", unlike the "yes" stored in the test above.
        /// </summary>
        [Theory]
        [InlineData("", "no", true)]
        [InlineData("No", "no", true)]
        [InlineData("true", "no", false)]
        public void Only_the_exact_stored_values_count(string stored, string subscribed, bool promotion)
        {
            var data = NewDataFolder();
            Start(data).OnMain(() =>
            {
                StorageMethod.subscribeValue = stored;
                StorageMethod.isDontShow = stored;
            });

            Start(data);

            Assert.Equal(subscribed, Utilities.AppConstants.Issubscribedstring);
            Assert.Equal(promotion, CartoonApp.App.isFirstTimePromotionalMessage);
        }

        [Fact]
        public void On_start_the_app_subscribes_to_general_and_takes_the_device_token()
        {
            var phone = Start();

            // Start subscribes to the "general" topic and copies the host's push token into
            // App.deviceToken. A plain push whose body is "hola" comes back as a notification
            // line.
            Assert.Contains("general", CrossFirebasePushNotification.Current.SubscribedTopics);
            Assert.Equal(phone.Settings.PushToken, CartoonApp.App.deviceToken);
            Assert.Contains("[notification] hola", phone.Do("push body=hola"));
        }

        /// <summary>
        /// Starts with a stored user record for user id 7 and subscribed set to false, for tests
        /// that need a logged-in user.
        /// </summary>
        static Phone StartLoggedIn() => Start(LoggedIn("{\"user_id\":7,\"id\":7,\"email\":\"ana@correo.es\",\"first_name\":\"Ana\"}", subscribed: false));

        [Fact]
        public void A_received_image_notification_asks_and_on_Ok_shows_the_image()
        {
            var phone = StartLoggedIn();

            // For a logged-in user, a received image push raises an alert that shows the URL with
            // Ok and Cancel. Answering Ok replaces the main page with the image web view, whose
            // HTML points at that URL.
            Assert.Contains("alert: Image URL: http://img.test/a.png [Ok] [Cancel]", phone.Do("push gcm.notification.CartoonImageURL=http://img.test/a.png"));
            var screen = phone.Do("answer Ok");

            Assert.IsType<Views.Detail.WebViewImage>(phone.App.MainPage);
            Assert.Contains("src=\"http://img.test/a.png\"", screen);
        }

        [Fact]
        public void An_image_notification_is_ignored_for_a_guest_and_opens_at_once_when_opened()
        {
            var guest = Start();
            // A guest gets no alert for the same payload. The "open" command, which opens the
            // notification, skips the alert and goes straight to the image page.
            Assert.DoesNotContain("alert:", guest.Do("push gcm.notification.CartoonImageURL=http://img.test/a.png"));

            var phone = StartLoggedIn();
            var screen = phone.Do("open gcm.notification.CartoonImageURL=http://img.test/b.png");

            Assert.IsType<Views.Detail.WebViewImage>(phone.App.MainPage);
            Assert.Contains("src=\"http://img.test/b.png\"", screen);
        }

        [Fact]
        public void Back_on_the_first_page_asks_to_close_and_Yes_closes_the_app()
        {
            var phone = Start();
            // Back on the first page raises a close prompt. After answering No the app stays open,
            // so a second back is needed to be asked again before Yes closes it.
            phone.Do("back");
            phone.Do("answer " + Resources.AppResources.Text_No);
            Assert.False(phone.Closed);

            phone.Do("back");
            phone.Do("answer " + Resources.AppResources.Text_Yes);
            Assert.True(phone.Closed);
        }

        [Fact]
        public void LoadHelpPage_and_LoadLoginPage_open_their_pages()
        {
            var phone = Start();

            // Both loaders run on the main thread. The help page is checked by the type of the
            // main page, the login page by the screen text.
            phone.OnMain(() => phone.App.LoadHelpPage());
            Assert.IsType<Views.Menu.HelpPage2>(phone.App.MainPage);

            phone.OnMain(() => phone.App.LoadLoginPage());
            Assert.Contains("== LoginPage", phone.Do("screen"));
        }

        [Fact]
        public void Every_device_service_the_app_asks_for_is_the_host_stand_in()
        {
            // After Start, every device service that DependencyService hands out must come from
            // the test assembly that defines Phone, not from the app.
            Start();

            Assert.All(new object[]
            {
                DependencyService.Get<IGetPhoneLanguage>(), DependencyService.Get<Interfaces.IDeviceInfo>(),
                DependencyService.Get<IInternetConnectivity>(), DependencyService.Get<IDownloader>(),
                DependencyService.Get<ISecureStorageService>(), DependencyService.Get<IToast>(),
                DependencyService.Get<IRatingService>(), DependencyService.Get<ICloseApp>(),
            }, service => Assert.Equal(typeof(Phone).Assembly, service.GetType().Assembly));
        }
    }
}
