/*
 * Exercises the purchase code paths by replacing the app's billing and PayPal singletons, after
 * the phone starts, with the PayingStore and PayPalSheet classes defined here. Start puts the
 * originals captured by PhoneTest back, so each replacement lasts only until the next Start.
 * OrderSpy follows the in-process server's hosting diagnostics and records the query of each
 * order.php request, so a test can read what the checkout sent. Expected alert texts are looked up
 * in Spanish through the Spanish helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using CartoonApp.Resources;
using CartoonApp.Storage;
using CartoonApp.Utilities;
using Microsoft.AspNetCore.Http;
using PayPal.Forms;
using PayPal.Forms.Abstractions;
using Plugin.InAppBilling;
using Xunit;

namespace CartoonApp.Tests.App
{
    /// <summary>The purchase branches: unpaid, paid (a paying store put in by the test), the store's errors.</summary>
    public class PurchaseBranchTests : PhoneTest
    {
        public PurchaseBranchTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// Looks the resource up for the es culture, so the compared text is the Spanish one
        /// whatever the test thread's culture is.
        /// </summary>
        static string Spanish(string resource) => AppResources.ResourceManager.GetString(resource, new CultureInfo("es"));

        [Theory]
        [InlineData("Android")]
        [InlineData("iOS")]
        public void A_paid_checkout_sends_the_form_to_order_php_and_the_home_marks_the_comic_purchased(string platform)
        {
            // The spy lives from before the checkout until the end of the test; since tests in the
            // phone collection don't run in parallel, only this test's order.php requests are
            // recorded.
            using var orders = new OrderSpy();
            var phone = AccountJobsTests.LoggedIn(Server, AccountJobsTests.NewEmail(), platform: platform);
            // Both swaps come after the phone has started, because Start puts the originals back.
            CrossInAppBilling.Current = new PayingStore();
            CrossPayPalManager.Current = new PayPalSheet(PayPalStatus.Successful);
            phone.Do("tap btnpurchase");
            phone.Do("tap actionProccedClick");
            phone.Do("type txtFirstName Ana");
            phone.Do("type txtLastName Lopez");
            phone.Do("type txtEmail ana.lopez@correo.es");
            // The address contains &, # and spaces, which have to come through the order query's
            // URL encoding intact.
            phone.Do("type txtAddress Calle Mayor 1 & 2 #B");
            phone.Do("type txtCity Madrid");

            var shown = phone.Do("tap actioncheckOutclick");
            // Only Android shows the Purchase_successful alert that needs OK; on iOS the checkout
            // lands directly on the home.
            if (platform == "Android")
            {
                Assert.Contains(Spanish("Purchase_successful"), shown);
                shown = phone.Do("answer OK");
            }
            Assert.Contains("== SidemenuDetail", shown);
            Assert.Contains(AppResources.Purchased, shown);
            // Single requires exactly one order.php request. Its query is split into pairs at the
            // first = only, so a value that contains = stays whole.
            var order = Assert.Single(orders.Queries).TrimStart('?').Split('&').Select(p => p.Split('=', 2)).ToList();
            // Distinct keys matching the full key list means no parameter is sent twice, which
            // ToDictionary below would also reject by throwing.
            Assert.Equal(order.Select(p => p[0]).Distinct(), order.Select(p => p[0]));
            // Values are URL-decoded, so an encoded address decodes back to Calle Mayor 1 & 2 #B;
            // a raw & would have split it into extra pairs.
            var fields = order.ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
            // name joins the first and last names with a space, and product_id 1 is the first
            // comic's.
            foreach (var (key, value) in new[] { ("name", "Ana Lopez"), ("email", "ana.lopez@correo.es"), ("delivery_address", "Calle Mayor 1 & 2 #B"), ("city", "Madrid"), ("product_id", "1") })
                Assert.Equal(value, fields[key]);
        }

        [Theory]
        [InlineData(PayPalStatus.Cancelled)]
        [InlineData(PayPalStatus.Error)]
        public void On_iOS_a_checkout_that_PayPal_does_not_pay_buys_nothing(PayPalStatus status)
        {
            using var orders = new OrderSpy();
            var phone = AccountJobsTests.LoggedIn(Server, AccountJobsTests.NewEmail(), platform: "iOS");
            // The sheet is kept so the test can read the item the app passed to Buy.
            var sheet = new PayPalSheet(status);
            CrossPayPalManager.Current = sheet;
            phone.Do("tap btnpurchase");
            phone.Do("tap actionProccedClick");

            // The checkout stays on BasicInfoPage; PayPal is still asked, at the comic's 0.99
            // price, but no order is sent.
            Assert.Contains("== BasicInfoPage", phone.Do("tap actioncheckOutclick"));
            Assert.Equal(0.99m, sheet.Item.Price);
            Assert.Empty(orders.Queries);
            phone.Do("back");
            // Two backs return to the home, where the comic is still not marked Purchased.
            Assert.DoesNotContain(AppResources.Purchased, phone.Do("back"));
        }

        [Fact]
        public void A_paying_store_subscribes_a_plan_shows_History_and_restores_an_earlier_purchase()
        {
            // Starts as a guest on the subscription page, then swaps in the paying store.
            var phone = PurchaseMenuTests.StartOnSubscriptionPage();
            var store = new PayingStore();
            CrossInAppBilling.Current = store;

            // The monthly premium plan succeeds with an alert, and Asked shows com.monthpremium as
            // the last product requested.
            Assert.Contains(Spanish("Purchase_successful"), phone.Do("tap action1MonthPremium"));
            phone.Do("answer OK");
            Assert.Equal("com.monthpremium", store.Asked.Last());
            // A successful plan stores FreeUser YES and subscribeValue yes and sets the static
            // Issubscribedstring to yes, after which the menu lists lblHistory.
            Assert.Equal("YES", StorageMethod.FreeUser);
            Assert.Equal("yes", StorageMethod.subscribeValue);
            Assert.Equal("yes", AppConstants.Issubscribedstring);
            Assert.Contains("lblHistory", phone.Do("menu"));
            // The menu is closed before the restore button is tapped.
            phone.Do("menu");

            // Earlier makes GetPurchasesAsync report one purchased item, which restore finds and
            // reports with the success text.
            store.Earlier = "com.annual";
            Assert.Contains("Purchase restored successfully..!", phone.Do("tap btn_RestoreClick"));
        }

        /// <summary>
        /// Four store errors map to their Spanish resources; UserCancelled has none, so its toast
        /// shows the enum name.
        /// </summary>
        [Theory]
        [InlineData(PurchaseError.AppStoreUnavailable, "Purchase_AppStoreUnavailable")]
        [InlineData(PurchaseError.BillingUnavailable, "Purchase_BillingUnavailable")]
        [InlineData(PurchaseError.PaymentInvalid, "Purchase_PaymentInvalid")]
        [InlineData(PurchaseError.PaymentNotAllowed, "Purchase_PaymentNotAllowed")]
        [InlineData(PurchaseError.UserCancelled, null)]
        public void The_store_errors_show_their_messages_and_subscribe_nothing(PurchaseError error, string resource)
        {
            var phone = PurchaseMenuTests.StartOnSubscriptionPage();
            CrossInAppBilling.Current = new PayingStore { Error = error };

            Assert.Contains("[toast] " + (resource == null ? error.ToString() : Spanish(resource)), phone.Do("tap action1MonthBasic"));
            // After the thrown error nothing is stored: FreeUser is not YES and Issubscribedstring
            // stays no.
            Assert.NotEqual("YES", StorageMethod.FreeUser);
            Assert.Equal("no", AppConstants.Issubscribedstring);
        }

        [Fact]
        public void Rate_on_iOS_asks_the_rating_service()
        {
            // An iOS start passes the splash with actionLoadHome and closes the promotion; lblRate
            // then raises the rating prompt instead of the link that Android opens in
            // PurchaseMenuTests.
            var phone = Start(platform: "iOS");
            phone.Do("tap actionLoadHome");
            phone.Do("tap OnClose");
            phone.Do("menu");
            Assert.Contains("[rating prompt]", phone.Do("tap lblRate"));
        }

        /// <summary>A store that takes the payment (test only): every purchase goes through, or fails with the given error.</summary>
        sealed class PayingStore : IInAppBilling
        {
            /// <summary>
            /// When set, every PurchaseAsync call throws InAppBillingPurchaseException with this
            /// error after recording the product id.
            /// </summary>
            public PurchaseError? Error { get; set; }
            /// <summary>
            /// Product id of an earlier purchase for GetPurchasesAsync to report; null reports
            /// none.
            /// </summary>
            public string Earlier { get; set; }
            /// <summary>
            /// Product ids in the order PurchaseAsync received them, failed attempts included.
            /// </summary>
            public List<string> Asked { get; } = new List<string>();

            public Task<bool> ConnectAsync(bool enablePendingPurchases = true) => Task.FromResult(true);

            public Task DisconnectAsync() => Task.CompletedTask;

            /// <summary>
            /// Every requested id comes back with the same price, 5 €.
            /// </summary>
            public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds)
                => Task.FromResult(productIds.Select(id => new InAppBillingProduct { ProductId = id, LocalizedPrice = "5 €" }));

            public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
                => Task.FromResult(Earlier == null ? Enumerable.Empty<InAppBillingPurchase>()
                    : new[] { new InAppBillingPurchase { Id = "earlier", ProductId = Earlier, PurchaseToken = "token", State = PurchaseState.Purchased } });

            /// <summary>
            /// The id is recorded before Error is checked. A success returns a Purchased item whose
            /// ids derive from the product, such as order-com.monthpremium and tx-com.monthpremium.
            /// </summary>
            public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string obfuscatedAccountId = null, string obfuscatedProfileId = null, string subOfferToken = null)
            {
                Asked.Add(productId);
                if (Error is PurchaseError error)
                    throw new InAppBillingPurchaseException(error);
                return Task.FromResult(new InAppBillingPurchase { Id = "order-" + productId, TransactionIdentifier = "tx-" + productId, ProductId = productId, PurchaseToken = "token", State = PurchaseState.Purchased });
            }

            /// <summary>
            /// Reports success for each identifier given.
            /// </summary>
            public Task<IEnumerable<(string Id, bool Success)>> FinalizePurchaseAsync(params string[] transactionIdentifier)
                => Task.FromResult(transactionIdentifier.Select(id => (id, true)));
        }

        /// <summary>PayPal's sheet answering the given status (Successful only in tests), keeping the item it was asked for.</summary>
        sealed class PayPalSheet : IPayPalManager
        {
            readonly PayPalStatus status;

            public PayPalSheet(PayPalStatus status) { this.status = status; }

            public PayPalItem Item { get; private set; }

            /// <summary>
            /// Keeps the item for the test to read, then returns the configured status with a
            /// server response id.
            /// </summary>
            public Task<PaymentResult> Buy(PayPalItem item, decimal tax, ShippingAddress address = null, PaymentIntent intent = PaymentIntent.Sale)
            {
                Item = item;
                return Task.FromResult(new PaymentResult(status) { ServerResponse = new ServerResponse { Response = new Response { Id = "PAY-7" } } });
            }
        }

        /// <summary>The query of each order.php request that reaches the in-process web service while it lives.</summary>
        sealed class OrderSpy : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>, IDisposable
        {
            readonly List<IDisposable> subscriptions = new List<IDisposable>();
            readonly List<string> queries = new List<string>();

            /// <summary>
            /// AllListeners also hands existing listeners to a new subscriber; the lock guards the
            /// list because OnNext can add to it from other threads.
            /// </summary>
            public OrderSpy() { lock (subscriptions) subscriptions.Add(DiagnosticListener.AllListeners.Subscribe(this)); }

            /// <summary>
            /// Returns a copy taken under the lock, so callers can enumerate it while requests are
            /// still arriving.
            /// </summary>
            public List<string> Queries { get { lock (queries) return queries.ToList(); } }

            public void OnNext(DiagnosticListener listener)
            {
                // Only the ASP.NET Core hosting listener is followed, and its events arrive in the
                // second OnNext.
                if (listener.Name == "Microsoft.AspNetCore")
                    lock (subscriptions) subscriptions.Add(listener.Subscribe(this));
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                // Requests are captured at their start event when the path is /order.php; a null
                // query is stored as an empty string.
                if (e.Key == "Microsoft.AspNetCore.Hosting.HttpRequestIn.Start" && e.Value is HttpContext context && context.Request.Path == "/order.php")
                    lock (queries) queries.Add(context.Request.QueryString.Value ?? "");
            }

            public void OnCompleted() { }

            public void OnError(Exception error) { }

            /// <summary>
            /// Ends the AllListeners subscription and every listener subscription, so later
            /// requests are no longer recorded.
            /// </summary>
            public void Dispose() { lock (subscriptions) subscriptions.ForEach(s => s.Dispose()); }
        }
    }
}
