/*
 * Shows an about page whose description depends on the platform and lets the user buy or restore a
 * subscription through the in-app billing plugin. The buy and restore handlers each pick a
 * per-platform product id. Buying goes through Purchase, which connects, purchases, finalizes and
 * then disconnects in a finally block. Restore first looks for an owned subscription with that id
 * and falls back to starting a purchase. On success both paths set the shared
 * AppConstants.Issubscribedstring and StorageMethod.subscribeValue to "yes" and send the
 * "ShowHistoryButton" message. The terms and privacy buttons set the shared App.URL before pushing
 * a WebViewPage.
 */
using CartoonApp.CustomControls;
using CartoonApp.Interfaces;
using CartoonApp.Resources;
using CartoonApp.Storage;
using CartoonApp.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUs : ContentPage
    {
        public AboutUs()
        {
            InitializeComponent();
            // On platforms other than iOS and Android the label keeps whatever text the XAML gave
            // it.
            if (Device.RuntimePlatform == Device.iOS)
            {
                // For iOS
                lblDescription.Text = AppResources.MoreDetailsDesiOS;
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                // For Android
                lblDescription.Text = AppResources.MoreDetailsDesAndroid;
            }

        }
        async void btn_BuyClick(object sender, EventArgs e)
        {
            // productID stays null on any platform other than Android or iOS, and Purchase is then
            // called with that null id.
            String productID = null;
            if (Device.RuntimePlatform == Device.Android)
            {
                productID = "com.example.cartoonapp.4599";
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                
                productID = "com.example.cartoonapp.fullAccess";
            }
            // The "apppayload" argument is accepted by Purchase but not passed on to the billing
            // call.
            await Purchase(ItemType.Subscription, productID, "apppayload");



        }
        async void btn_RestoreClick(object sender, EventArgs e)
        {
            String productID = null;
            if (Device.RuntimePlatform == Device.Android)
            {
                productID = "com.example.cartoonapp.4599";
            }
            if (Device.RuntimePlatform == Device.iOS)
            {

                productID = "com.example.cartoonapp.fullAccess";
            }
            // Checked after the id is chosen; on an unsupported device the tap does nothing and
            // shows nothing.
            if (!CrossInAppBilling.IsSupported)
                return;
            try
            {
                // Subscription purchases already owned by the store account; restore is decided by
                // whether one of them has the chosen product id.
                var purchases = await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.Subscription);



                //check for existing products
                if (purchases != null && purchases.Any(p => p.ProductId == productID))
                {
                    // The empty-list fallback never applies here, since the enclosing condition
                    // already requires purchases to be non-null.
                    var ids = purchases?.Select(p => p.ProductId) ?? new List<string>();
                  
                    // Product info is requested only for the chosen id, so each returned product
                    // that matches an owned id sets the flags and shows the restore alert.
                    var productList = await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.InAppPurchase, new string[] { productID });
                    foreach (var p in productList)
                    {
                        if (ids.Contains(p.ProductId))
                        {
                            AppConstants.Issubscribedstring = "yes";
                            StorageMethod.subscribeValue = "yes";
                            MessagingCenter.Send<string>("true", "ShowHistoryButton");
                            await DisplayAlert("Restore", "Purchase restored successfully..!", "OK");
                        }
                    };

                    return;
                }
                else 
                {
                    // With no matching owned purchase, the restore button starts a new
                    // subscription purchase for the same id.
                    var purchase = await CrossInAppBilling.Current.PurchaseAsync(productID, ItemType.Subscription, null,null, null);
                    if (purchase == null)
                    {
                        // A null purchase records "No" in StorageMethod only; unlike Purchase,
                        // secure storage is not written and no snackbar is shown.
                        StorageMethod.subscribeValue = "No";
                        return;
                    }

                    // Only purchases carrying a token are finalized; without one, nothing is
                    // recorded and the method returns.
                    if (!string.IsNullOrWhiteSpace(purchase.PurchaseToken))
                    {
                        var result = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                        // Only the first finalize result decides whether the subscription counts
                        // as restored.
                        bool firstOrDefault = result.FirstOrDefault().Success;
                        if (firstOrDefault == true)
                        {
                            AppConstants.Issubscribedstring = "yes";
                            StorageMethod.subscribeValue = "yes";
                            MessagingCenter.Send<string>("true", "ShowHistoryButton");
                            await DisplayAlert("Restore", "Purchase restored successfully..!", "OK");

                        }
                    }

                    return;



                }
                

            }
            catch (InAppBillingPurchaseException iex)
            {
                // Purchase errors other than the four listed leave the message empty and end
                // silently; exceptions of other types are not caught here.
                var message = string.Empty;
                switch (iex.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message = "Currently the app store seems to be unavailble. Try again later.";
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = "Billing seems to be unavailable, please try again later.";
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = "Payment seems to be invalid, please try again.";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = "Payment does not seem to be enabled/allowed, please try again.";
                        break;

                }
                if (string.IsNullOrWhiteSpace(message))
                    return;

                await DisplayAlert("Purchase Problem", message, "OK");
            }

        }

        async void btn_Terms(object sender, EventArgs e)
        {
            // App.URL is assigned before the WebViewPage is created so the page can read it.
            App.URL = "http://legal.example/terminos-y-condiciones-de-uso-app-gr/";
            await Navigation.PushAsync(new WebViewPage());
        }
        async void btnPrivacy(object sender, EventArgs e)
        {
            App.URL = "http://legal.example/nueva-politica-de-privacidad/";
            await Navigation.PushAsync(new WebViewPage());
        }



        /// <summary>
        /// Every exit, including the early returns, passes through the finally block, which
        /// disconnects the billing client.
        /// </summary>
        async Task Purchase(ItemType itemType, string productId, string payload)
        {

            try
            {
                if (!CrossInAppBilling.IsSupported)
                    return;
                // A failed connection shows a snackbar and returns before any purchase is
                // attempted.
                var connected = await CrossInAppBilling.Current.ConnectAsync(true);
                if (!connected)
                {
                    new ShowSnackbar(AppResources.Purchase_connection);
                    return;
                }



                //try to purchase item
                var purchase = await Plugin.InAppBilling.CrossInAppBilling.Current.PurchaseAsync(productId, itemType, null,null, null);
                if (purchase == null)
                {
                    StorageMethod.subscribeValue = "No";
                    // An empty purchase result writes "No" both to StorageMethod and to secure
                    // storage under "Subscription"; the success path writes nothing to secure
                    // storage.
                    DependencyService.Get<ISecureStorageService>().Store("Subscription", "No");
                    new ShowSnackbar(AppResources.Purchase_unsuccessful);
                    return;
                }

                if (!string.IsNullOrWhiteSpace(purchase.PurchaseToken))
                {
                    var result = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);
                    bool firstOrDefault = result.FirstOrDefault().Success;
                    if (firstOrDefault == true)
                    {
                        AppConstants.Issubscribedstring = "yes";
                        // The success alert is awaited first, so subscribeValue is set and the
                        // message is sent only after the user dismisses it.
                        await DisplayAlert(AppResources.Alert_Success_title, AppResources.Purchase_successful, "OK");
                        StorageMethod.subscribeValue = "yes";

                        MessagingCenter.Send<string>("true", "ShowHistoryButton");

                    }
                }


            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                var message = string.Empty;
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        message = AppResources.Purchase_AppStoreUnavailable;
                        break;
                    case PurchaseError.BillingUnavailable:
                        message = AppResources.Purchase_BillingUnavailable;
                        break;
                    case PurchaseError.PaymentInvalid:
                        message = AppResources.Purchase_PaymentInvalid;
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        message = AppResources.Purchase_PaymentNotAllowed;
                        break;

                }
                // Unmapped purchase errors fall back to the exception's own message rather than
                // ending silently as they do in restore.
                if (string.IsNullOrWhiteSpace(message))
                {
                    new ShowSnackbar(purchaseEx.Message);
                    return;
                }


                new ShowSnackbar(message);
            }
            catch (Exception ex)
            {
                // Any other exception is shown to the user as a snackbar, and the finally block
                // still disconnects afterward.
                new ShowSnackbar(ex.Message);
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }
        

    }
}
