using CartoonApp.APIs.APICalls;
using CartoonApp.CustomControls;
using CartoonApp.Interfaces;
using CartoonApp.Resources;
using CartoonApp.Storage;
using System;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PayPal.Forms.Abstractions;
using PayPal.Forms;
using CartoonApp.Utilities;
using System.Linq;

namespace CartoonApp.Views.Menu.CartoonDetailPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BasicInfoPage : ContentPage
	{
		/// <summary>
		/// Recreated at the start of every PurchaseAPI call.
		/// </summary>
		GetApi objgetApi;

		/// <summary>
		/// Filled in by whichever payment path succeeds (the PayPal response id on iOS, the store
		/// purchase Id on Android) just before PurchaseAPI sends it as transactionid.
		/// </summary>
		string PaymentId;
		/// <summary>
		/// Comes from the constructor and is sent to the server as product_id.
		/// </summary>
		string catID;
		/// <summary>
		/// Kept as text and parsed only on iOS as the PayPal amount.
		/// </summary>
		string itemPrice;
		public BasicInfoPage(string selectedID, string Price)
		{
			InitializeComponent();
			catID = selectedID;
			itemPrice = Price;
		}

		/// <summary>
		/// The bar-colour message is sent before paying. On iOS the white-bar message follows every
		/// outcome. The Android path sends no such follow-up, and other platforms stop after the
		/// first message.
		/// </summary>
		public async void actioncheckOutclick(System.Object sender, System.EventArgs e)
		{
			MessagingCenter.Send<string>("true", "NavigaitonBarColor");
			if (Device.RuntimePlatform == "iOS")
			{
				// The price string goes through double to decimal, so "4.99" becomes 4.99m,
				// charged in USD.
				PaymentResult resultCode_iOS = await CrossPayPalManager.Current.Buy(new PayPalItem("Test Product", (decimal)Convert.ToDouble(itemPrice), "USD"), new Decimal(0), null, PaymentIntent.Order);
				if (resultCode_iOS.Status == PayPalStatus.Cancelled)
				{
					MessagingCenter.Send<string>("true", "NavigaitonWhiteBarColor");
				}
				else if (resultCode_iOS.Status == PayPalStatus.Error)
				{
					MessagingCenter.Send<string>("true", "NavigaitonWhiteBarColor");
				}
				else if (resultCode_iOS.Status == PayPalStatus.Successful)
				{
					MessagingCenter.Send<string>("true", "NavigaitonWhiteBarColor");
					// Only a successful PayPal result records an id and posts the purchase.
					PaymentId = resultCode_iOS.ServerResponse.Response.Id;
					await PurchaseAPI();
				}
			}
			else if (Device.RuntimePlatform == "Android")
			{
				const string productId = "com.facsimilegr";
				// Android bills a fixed store product, so itemPrice plays no part here.
				await Purchase(ItemType.InAppPurchase, productId, "apppayload");

			}
		}

		public void actionPrivacyClick(System.Object sender, System.EventArgs e)
		{
			Device.BeginInvokeOnMainThread(() => { Device.OpenUri(new Uri("https://shop.example/privacidad/")); });
		}

		/// <summary>
		/// The flow checks support, connects, buys, finalizes and then posts to the server. Early
		/// returns inside the try still run the finally block, so DisconnectAsync is called even
		/// when support or the connection was missing.
		/// </summary>
		async Task Purchase(ItemType itemType, string productId, string payload)
		{
			try
			{
				if (!CrossInAppBilling.IsSupported)
				{
					return;
				}

				var connected = await CrossInAppBilling.Current.ConnectAsync();

				if (!connected)
				{
					return;
				}
				// Try to purchase
				var purchase = await CrossInAppBilling.Current.PurchaseAsync(productId, itemType, null, null, null);
				// A null purchase writes "No" both to the in-memory value and to secure storage
				// before telling the user.
				if (purchase == null)
				{
					StorageMethod.subscribeValue = "No";
					DependencyService.Get<ISecureStorageService>().Store("Subscription", "No");

					new ShowSnackbar(AppResources.Purchase_unsuccessful);
				}
				else
				{
					// An empty token skips everything below, and no message is shown.
					if (!string.IsNullOrWhiteSpace(purchase.PurchaseToken))
					{

						var purchaseCopy = await CrossInAppBilling.Current.FinalizePurchaseAsync(purchase.TransactionIdentifier);


						// Only the first finalize result's flag is checked. The alert is awaited,
						// so the server post waits until the user dismisses it.
						if (purchaseCopy.FirstOrDefault().Item2)
						{
							AppConstants.Issubscribedstring = "true";
							await DisplayAlert(AppResources.Alert_Success_title, AppResources.Purchase_successful, "OK");
							PaymentId = purchase.Id;
							var purchaseToken = purchase.PurchaseToken;
							var state = purchase.State;
							StorageMethod.subscribeValue = "true";
							await PurchaseAPI();
							MessagingCenter.Send<string>("true", "ShowHistoryButton");

						}
					}

				}
			}
			catch (InAppBillingPurchaseException purchaseEx)
			{
				// Four known errors map to localized text. Any other error leaves msg empty and
				// falls back to the exception's own message.
				var msg = string.Empty;

				switch (purchaseEx.PurchaseError)
				{
					case PurchaseError.AppStoreUnavailable:
						msg = AppResources.Purchase_AppStoreUnavailable;
						break;

					case PurchaseError.BillingUnavailable:
						msg = AppResources.Purchase_BillingUnavailable;
						break;

					case PurchaseError.PaymentInvalid:
						msg = AppResources.Purchase_PaymentInvalid;
						break;

					case PurchaseError.PaymentNotAllowed:
						msg = AppResources.Purchase_PaymentNotAllowed;
						break;
				}

				if (string.IsNullOrWhiteSpace(msg))
				{
					new ShowSnackbar(purchaseEx.Message);
				}
				else
				{
					new ShowSnackbar(msg);
				}
			}
			catch (Exception ex)
			{
				new ShowSnackbar(ex.Message);
			}
			finally
			{
				await CrossInAppBilling.Current.DisconnectAsync();
			}
		}
		async Task PurchaseAPI()
		{
			objgetApi = new GetApi();
			Loading.IsLoading(true);
			// The name is first + " " + last, so two empty fields send " ". The number field is
			// always sent empty.
			var btSignIn = await objgetApi.PurchaseAPICall(new APIs.Models.ge_purchaseDetails.purchaseDetails()
			{
				user_id = App.objLoggedInUser.user_id.ToString(),
				name = txtFirstName.Text + " " + txtLastName.Text,
				email = txtEmail.Text,
				number = "",
				delivery_address = txtAddress.Text,
				city = txtCity.Text,
				transactionid = PaymentId,
				product_id = catID
			});
			// On failure the loader is hidden and nothing else happens. On success the app returns
			// to the home page.
			if (btSignIn.Status == true)
			{
				Loading.IsLoading(false);
				App.CurrentInstance.LoadHomePage();
			}
			else
			{
				Loading.IsLoading(false);
			}
		}
	}
}
