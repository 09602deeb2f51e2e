/*
 * Checks the purchase and side-menu screens with the store singletons that Start restores, under
 * which plans and comics stay unpaid. StartOnSubscriptionPage, also used by PurchaseBranchTests,
 * starts a guest, taps the splash's subscribe action and closes the promotion to reach the plans.
 * The tests read the detail and plan screens, tap buy and restore, and check that the stored
 * subscription values and the menu stay locked. They also walk the about, terms, privacy, contact,
 * share, rate and help links.
 */
using System;
using CartoonApp.Host;
using CartoonApp.Interfaces;
using CartoonApp.Resources;
using CartoonApp.Storage;
using CartoonApp.Utilities;
using Xamarin.Forms;
using Xunit;

namespace CartoonApp.Tests.App
{
    /// <summary>The purchase jobs, each tried as a user would: comic checkout, subscription plans, about us, side menu extras.</summary>
    public class PurchaseMenuTests : PhoneTest
    {
        public PurchaseMenuTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>The guest's subscription page, opened from the splash page's subscribe.</summary>
        internal static Phone StartOnSubscriptionPage(string platform = "Android")
        {
            var phone = Start(platform: platform);
            // The splash's subscribe action leads to the plans, and OnClose then closes the
            // promotion.
            phone.Do("tap actionmSubScribe");
            phone.Do("tap OnClose");
            return phone;
        }

        [Fact]
        public void Comic_checkout_shows_the_comic_then_asks_the_store_which_answers_unpaid()
        {
            var phone = AccountJobsTests.LoggedIn(Server, AccountJobsTests.NewEmail());
            var detail = phone.Do("tap btnpurchase");
            Assert.Contains("lblTitle: El gato madrugador", detail);
            // The detail shows the price as 0.99, the figure PayPal receives in
            // PurchaseBranchTests.
            Assert.Contains("lblPrice: 0.99", detail);
            Assert.Contains("== BasicInfoPage", phone.Do("tap actionProccedClick"));
            phone.Do("type txtFirstName Ana");
            phone.Do("type txtCity Madrid");

            // With the unpaid store the checkout fails with a toast, even though only part of the
            // form is filled.
            Assert.Contains("[toast] " + AppResources.Purchase_unsuccessful, phone.Do("tap actioncheckOutclick"));
            // The failure writes No to both the settings and the secure storage, and History stays
            // out of the menu.
            Assert.Equal("No", StorageMethod.subscribeValue);
            Assert.Equal("No", phone.OnMain(() => DependencyService.Get<ISecureStorageService>().GetValue("Subscription")));
            Assert.DoesNotContain("lblHistory", phone.Do("menu"));
        }

        [Fact]
        public void Subscription_page_shows_the_store_prices_and_an_unpaid_plan_or_restore_unlocks_nothing()
        {
            var phone = StartOnSubscriptionPage();
            var page = phone.Do("screen");
            // Each plan line is checked with its price and description together.
            Assert.Contains("Básico 1,99 € Vigettes", page);
            Assert.Contains("Premium 3,99 € Viñetas + Wall papers", page);
            Assert.Contains("Premium 19,99 € Viñetas + Fondos de pantalla", page);
            Assert.Contains("Premium 34,99 € Viñetas + Fondos de pantalla", page);

            Assert.Contains("[toast] " + AppResources.Purchase_unsuccessful, phone.Do("tap actionAnual"));
            // Restore with nothing to restore raises no alert and unlocks nothing.
            Assert.DoesNotContain("alert:", phone.Do("tap btn_RestoreClick"));
            Assert.NotEqual("YES", StorageMethod.FreeUser);
            Assert.Equal("no", AppConstants.Issubscribedstring);
            Assert.DoesNotContain("lblHistory", phone.Do("menu"));

            // lblSubscribe in the menu opens the subscription page again, and its information icon
            // opens AboutUs.
            Assert.Contains("== NewSubscriptionpage", phone.Do("tap lblSubscribe"));
            Assert.Contains("== AboutUs", phone.Do("tap icInformation.png"));
        }

        [Theory]
        [InlineData("Android")]
        [InlineData("iOS")]
        public void About_us_tells_the_platform_asks_the_store_and_opens_terms_and_privacy(string platform)
        {
            var phone = StartOnSubscriptionPage(platform);
            var about = phone.Do("tap icInformation.png");
            // The description resource depends on the platform.
            Assert.Contains("lblDescription: " + (platform == "iOS" ? AppResources.MoreDetailsDesiOS : AppResources.MoreDetailsDesAndroid), about);

            Assert.Contains("[toast] " + AppResources.Purchase_unsuccessful, phone.Do("tap btn_BuyClick"));
            Assert.DoesNotContain("alert:", phone.Do("tap btn_RestoreClick"));
            Assert.Equal("no", AppConstants.Issubscribedstring);

            // Terms and privacy open web pages; imageBack returns to AboutUs, and the white back
            // icon returns to the home.
            Assert.Contains("webData: http://legal.example/terminos-y-condiciones-de-uso-app-gr/", phone.Do("tap btn_Terms"));
            Assert.Contains("== AboutUs", phone.Do("tap imageBack"));
            Assert.Contains("webData: http://legal.example/nueva-politica-de-privacidad/", phone.Do("tap btnPrivacy"));
            Assert.Contains("== SidemenuDetail", phone.Do("tap ic_BackWhite.png"));
        }

        [Fact]
        public void Side_menu_extras_contact_share_rate_help_and_home()
        {
            var phone = AccountJobsTests.LoggedIn(Server, AccountJobsTests.NewEmail());
            phone.Do("menu");
            // Contact opens a mailto link; on Android, share and rate use the app's store page
            // link.
            Assert.Contains("[open] mailto:contact@mail.example", phone.Do("tap lblContactUs"));
            Assert.Contains("[share] https://play.google.com/store/apps/details?id=com.example.cartoonapp", phone.Do("tap lblShare"));
            Assert.Contains("[open] https://play.google.com/store/apps/details?id=com.example.cartoonapp", phone.Do("tap lblRate"));

            var help = phone.Do("tap lblHelp");
            // Help opened from the menu is HelpPage2, which has no actionBack, so the menu is the
            // way back.
            Assert.Contains("== HelpPage2", help);
            Assert.DoesNotContain("actionBack", help);
            phone.Do("menu");
            Assert.Contains("== SidemenuDetail", phone.Do("tap lblHome"));

            // LoadHelpPage called directly shows a help page that does have actionBack, and that
            // button returns to the home.
            phone.OnMain(() => CartoonApp.App.CurrentInstance.LoadHelpPage());
            Assert.Contains("[actionBack]", phone.Do("screen"));
            Assert.Contains("== SidemenuDetail", phone.Do("tap actionBack"));
        }
    }
}
