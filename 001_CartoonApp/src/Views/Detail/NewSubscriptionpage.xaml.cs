/*
 * Shows store prices for subscription tiers and runs purchase and restore flows through the in-app
 * billing plugin. Each time the page appears, a price load starts: it connects, fetches four
 * products one at a time, builds the label strings and sets the page as its own BindingContext.
 * The same call also rebuilds the ID list that restore walks. The four tier buttons each call
 * Purchase with a fixed product ID. A finalized purchase or restore sets shared flags on
 * StorageMethod and AppConstants and sends a ShowHistoryButton message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CartoonApp.CustomControls;
using CartoonApp.Utilities;
using Plugin.InAppBilling;
using Plugin.LocalNotification;
using PayPal.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Acr.UserDialogs;
using CartoonApp.Storage;
using CartoonApp.Resources;
using Xamarin.Essentials;

namespace CartoonApp.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewSubscriptionpage : ContentPage
    {
        /// <summary>
        /// Stays null until the page first appears, and restore does nothing while it is null.
        /// </summary>
        List<string> listProductIDs;

        /// <summary>
        /// These properties raise no change notifications, so bindings read them only when
        /// BindingContext is assigned, after all four are filled.
        /// </summary>
        public string labelMonth { get; set; } = "";
        public string labelMonthPremium { get; set; } = "";
        public string labelMonthSix { get; set; } = "";
        public string labelMonthAnnual { get; set; } = "";

        public NewSubscriptionpage()
        {
            InitializeComponent();
            // PushAsync needs this page to be hosted in a NavigationPage.
            ToolbarItems.Add(new ToolbarItem("", "icInformation.png", async () => {
                var detailPage = new ContentPage();
                await Navigation.PushAsync(new AboutUs());
            }));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This call is not awaited, so the ID list below is built while prices are still
            // loading.
            getProductPrice();
            // A fresh list replaces the previous one on every appearance, so IDs never accumulate
            // as duplicates.
            listProductIDs = new List<string>();
            listProductIDs.Add("com.onemonth");
            listProductIDs.Add("com.sixmonth");
            listProductIDs.Add("com.annual");
        }

        async Task getProductPrice()
        {
            // If the connection fails, the labels keep their earlier values, which are empty the
            // first time, and BindingContext is not set.
            var connected = await CrossInAppBilling.Current.ConnectAsync();
            if (connected)
            {
                // First throws if the store returns no product for the ID, which ends the method
                // before any label or BindingContext is set.
                var items = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.Subscription, new string[] { "com.monthbasic" });
                InAppBillingProduct productone = items.First();

                var itemspremium = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.Subscription, new string[] { "com.monthpremium" });
                InAppBillingProduct productonepremium = itemspremium.First();

                var itemsix = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.Subscription, new string[] { "com.sixmonthpremium" });
                InAppBillingProduct productsix = itemsix.First();

                var itemsannual = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.Subscription, new string[] { "com.yearlypremium" });
                InAppBillingProduct productannual = itemsannual.First();

                Console.WriteLine(productone.LocalizedPrice);
                Console.WriteLine(productonepremium.LocalizedPrice);
                Console.WriteLine(productsix.LocalizedPrice);
                Console.WriteLine(productannual.LocalizedPrice);

                // Each label is the tier word, the store's localized price and the feature text; a
                // price of "$1.99" gives "Básico $1.99 Vigettes".
                labelMonth = "Básico " + productone.LocalizedPrice + " Vigettes";
                labelMonthPremium = "Premium " + productonepremium.LocalizedPrice + " Viñetas + Wall papers";
                labelMonthSix = "Premium " + productsix.LocalizedPrice + " Viñetas + Fondos de pantalla";
                labelMonthAnnual = "Premium " + productannual.LocalizedPrice + " Viñetas + Fondos de pantalla";
                BindingContext = this;
            }
        }

        /// <summary>
        /// Event handlers must be async void; Purchase catches its own exceptions, so none escape
        /// here.
        /// </summary>
        async void action1MonthBasic(object sender, EventArgs e)
        {
            string productId = null;
            productId = "com.monthbasic";
            await Purchase(ItemType.Subscription, productId, "apppayload");
        }

        async void action1MonthPremium(object sender, EventArgs e)
        {
            string productId = null;
            productId = "com.monthpremium";
            await Purchase(ItemType.Subscription, productId, "apppayload");
        }

        async void action6Month(object sender, EventArgs e)
        {
            string productId = null;
            productId = "com.sixmonthpremium";
            await Purchase(ItemType.Subscription, productId, "apppayload");
        }

        async void actionAnual(object sender, EventArgs e)
        {
            string productId = null;
            productId = "com.yearlypremium";
            await Purchase(ItemType.Subscription, productId, "apppayload");
        }

        async Task Purchase(ItemType itemType, string productId, string payload)
        {
            try
            {
                // When billing is unsupported nothing is bought, but the finally block still
                // disconnects.
                if (CrossInAppBilling.IsSupported)
                {
                    var connected = await CrossInAppBilling.Current.ConnectAsync();
                    if (connected)
                    {
                        var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, itemType);
                        // A null purchase counts as a failure, and "No" is written both to the
                        // static value and to secure storage.
                        if (purchase == null)
                        {
                            StorageMethod.subscribeValue = "No";
                            DependencyService.Get<Interfaces.ISecureStorageService>().Store("Subscription", "No");
                            new ShowSnackbar(AppResources.Purchase_unsuccessful);
                        }
                        else
                        {
                            // A purchase with a blank token is left alone without any message.
                            if (!string.IsNullOrWhiteSpace(purchase.PurchaseToken))
                            {
                                var consumedItem = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                                // FinalizePurchaseAsync yields (id, success) pairs; on an empty
                                // result FirstOrDefault gives a default tuple whose Item2 is
                                // false, so the success branch is skipped.
                                var (Item1, Item2) = consumedItem.FirstOrDefault();

                                if (Item2)
                                {
                                    // The app reads these shared flags elsewhere to treat the user
                                    // as subscribed.
                                    StorageMethod.FreeUser = "YES";
                                    AppConstants.Issubscribedstring = "yes";
                                    await DisplayAlert(AppResources.Alert_Success_title,AppResources.Purchase_successful, "OK");
                                    var identifier = purchase.Id;
                                    var token = purchase.PurchaseToken;
                                    PurchaseState state = purchase.State;
                                    StorageMethod.subscribeValue = "yes";

                                    // Subscribers to "ShowHistoryButton" with a string sender
                                    // receive "true" as the sender.
                                    MessagingCenter.Send<string>("true", "ShowHistoryButton");

                                }
                            }
                        }

                    }
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                string Info = string.Empty;

                // Four known errors map to localized texts; any other error, such as a user
                // cancel, leaves Info empty and falls back to the exception message.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        Info = AppResources.Purchase_AppStoreUnavailable;
                        break;
                    case PurchaseError.BillingUnavailable:
                        Info = AppResources.Purchase_BillingUnavailable;
                        break;
                    case PurchaseError.PaymentInvalid:
                        Info = AppResources.Purchase_PaymentInvalid;
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        Info = AppResources.Purchase_PaymentNotAllowed;
                        break;
                }

                if (string.IsNullOrWhiteSpace(Info))
                {
                    new ShowSnackbar(purchaseEx.Message);

                }
                else
                {
                    new ShowSnackbar(Info);

                }
            }
            catch (Exception ex)
            {
                // Any other failure, including First throwing on an empty result, is shown as a
                // snackbar with its message.
                new ShowSnackbar(ex.Message);

            }
            finally
            {
                // Disconnect runs after success, failure, an unsupported platform or a failed
                // connect alike.
                await CrossInAppBilling.Current.DisconnectAsync();

            }
        }
        /// <summary>
        /// Checks each listed ID in order: an owned subscription is restored, and an unowned one
        /// starts a new purchase.
        /// </summary>
        private async void btn_RestoreClick(object sender, EventArgs e)
        {
            if (listProductIDs != null)
            {
                foreach (string productId in listProductIDs)
                {
                    // The support check runs inside the loop, and return leaves the whole handler,
                    // not just this ID.
                    if (!CrossInAppBilling.IsSupported)
                        return;

                    try
                    {
                        // The full subscription purchase list is fetched again on every iteration.
                        var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.Subscription);
                        // When purchases is null, the null-conditional gives null, which is not
                        // true, so a null result goes to the purchase branch.
                        if ((purchases?.Any(p => p.ProductId == productId)) == true)
                        {
                            // Collects every purchased ID, so a returned product below counts as
                            // restored if any purchase matches it.
                            var ids = purchases?.Select(p => p.ProductId) ?? new List<string>();

                            var restored = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.InAppPurchase, productId);
                            // Each matching product sets the flags and shows its own alert, so one
                            // ID can raise several alerts.
                            foreach (var product in restored)
                            {
                                if (ids.Contains(product.ProductId))
                                {

                                    AppConstants.Issubscribedstring = "yes";

                                    StorageMethod.subscribeValue = "yes";
                                    MessagingCenter.Send<string>("true", "ShowHistoryButton");
                                    await DisplayAlert("Restore", "Purchase restored successfully..!", "OK");
                                }
                            }
                        }
                        else
                        {
                            // With three IDs, up to three purchase prompts can appear in a row,
                            // one for each ID not already owned.
                            var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, ItemType.Subscription);
                            if (purchase == null)
                            {
                                // Unlike Purchase, only the static value is set here and secure
                                // storage is left unchanged.
                                StorageMethod.subscribeValue = "No";
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(purchase.PurchaseToken))
                                {
                                    var consumedItem = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                                    var (Item1, Item2) = consumedItem.FirstOrDefault();

                                    if (Item2)
                                    {
                                        AppConstants.Issubscribedstring = "yes";

                                        StorageMethod.subscribeValue = "yes";

                                        MessagingCenter.Send<string>("true", "ShowHistoryButton");
                                        await DisplayAlert("Restore", "Purchase restored successfully..!", "OK");



                                    }
                                }
                            }
                        }


                    }
                    catch (InAppBillingPurchaseException purchaseEx)
                    {
                        // Only InAppBillingPurchaseException is caught here, and the messages are
                        // fixed English text instead of resources.
                        var Info = string.Empty;

                        switch (purchaseEx.PurchaseError)
                        {
                            case PurchaseError.AppStoreUnavailable:
                                Info = "Currently the app store seems to be unavailble. Try again later.";
                                break;
                            case PurchaseError.BillingUnavailable:
                                Info = "Billing seems to be unavailable, please try again later.";
                                break;
                            case PurchaseError.PaymentInvalid:
                                Info = "Payment seems to be invalid, please try again.";
                                break;
                            case PurchaseError.PaymentNotAllowed:
                                Info = "Payment does not seem to be enabled/allowed, please try again.";
                                break;
                        }

                        if (string.IsNullOrWhiteSpace(Info))
                        {
                            // An unmapped error, such as a cancel, ends the handler silently, so
                            // the remaining IDs are never checked.
                            return;
                        }

                        // After this alert the loop moves on to the next ID.
                        await DisplayAlert("Purchase Problem", Info, "OK");
                    }

                }

            }
        }
    }
}
