/*
 * Side-menu shell whose detail pane is swapped as the user taps menu labels. The constructor
 * stores whether the user came from login, then calls CreateTapEvents. That method subscribes to
 * two MessagingCenter messages, sets which labels are visible from the login flag, the stored user
 * and the in-memory subscription string, and attaches one tap recognizer per label. Navigation
 * handlers close the drawer and replace Detail with a fresh NavigationPageGradientHeader in black.
 * Logout and account deletion clear the stored login and reload the home page through
 * App.CurrentInstance. Purchase runs connect, buy and finalize against the in-app billing plugin,
 * records the subscription, and always disconnects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using CartoonApp.APIs;
using CartoonApp.APIs.Models;
using CartoonApp.CustomControls;
using CartoonApp.Helper;
using CartoonApp.Resources;
using CartoonApp.Storage;
using CartoonApp.Utilities;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Sidemenu : MasterDetailPage
    {
        /// <summary>
        /// Set once in the constructor; CreateTapEvents reads it to choose between the logged-in
        /// and guest label sets.
        /// </summary>
        bool isLoggedInUser;
        /// <summary>
        /// Filled by Share_Tapped with the store page for the running platform just before it is
        /// shared.
        /// </summary>
        string shareURL;
        /// <summary>
        /// Holds the last parsed delete-account response; its status decides whether the local
        /// login is cleared, and its message is shown either way.
        /// </summary>
        delete_account delete_account;
        public Sidemenu(bool isFromLogin)
        {
            InitializeComponent();
            // Has to be assigned before CreateTapEvents, because that method's visibility branches
            // read this flag.
            isLoggedInUser = isFromLogin;
            CreateTapEvents();
        }

        void CreateTapEvents()
        {
            // Lets another page reveal the History label later. The update is posted to the main
            // thread, so the label is changed on the UI thread whichever thread sends the message.
            MessagingCenter.Subscribe<string>(this, "ShowHistoryButton", (args) =>
            {
                Device.BeginInvokeOnMainThread(() => {
                    MasterPage.lbl_History.IsVisible = true;
                });
            });


            // Switches the detail pane to the subscription page when the message arrives. Unlike
            // the tap handlers, it leaves the drawer's open state alone.
            MessagingCenter.Subscribe<string>(this, "SetSubScribeScreen", (args) =>
            {
                Detail = new NavigationPageGradientHeader(new Views.Detail.NewSubscriptionpage())
                {
                    LeftColor = Color.Black,
                    RightColor = Color.Black
                };
            });



            // Shown by default; both branches below set it again from the subscription flag.
            MasterPage.lbl_Wallpaper.IsVisible = true;

            // In the logged-in branch, the account labels are shown. History and Wallpaper
            // additionally need a stored user and a subscription string exactly equal to "yes".
            // The comparison is ordinal and case-sensitive, so "Yes" counts as not subscribed.
            if (isLoggedInUser)
            {         
                MasterPage.lbl_Login.IsVisible = false;
                MasterPage.lbl_Delete_Account.IsVisible = true;
                MasterPage.lbl_Logout.IsVisible = true;
                MasterPage.lbl_Settings.IsVisible = true;
                MasterPage.lbl_Profile.IsVisible = true;
                MasterPage.lbl_MostViewed.IsVisible = true;
                MasterPage.lblHelp_Label.IsVisible = true;

                string user = StorageMethod.LoginUserSetting;

                if (!string.IsNullOrWhiteSpace(user))
                { 
                    // Cached on App; CallDeleteAccountAPI takes user_id from this object when it
                    // builds its request.
                    App.objLoggedInUser = JsonConvert.DeserializeObject<LoginUser>(user);

                    if (AppConstants.Issubscribedstring =="yes")
                    {
                        MasterPage.lbl_History.IsVisible = true;
                        MasterPage.lbl_Wallpaper.IsVisible = true;
                    }
                    else
                    {
                        MasterPage.lbl_Wallpaper.IsVisible = false;
                        MasterPage.lbl_History.IsVisible = false;

                    }
                }
                else
                {
                    // The login flag is set but no user is stored, so subscriber-only items stay
                    // hidden.
                    MasterPage.lbl_Wallpaper.IsVisible = false;
                    MasterPage.lbl_History.IsVisible = false;
                }

            }
            else
            {
                // In the guest branch, Login is the only account-related label shown. Wallpaper
                // still follows the subscription flag, so a guest with "yes" sees it.
                MasterPage.lbl_Login.IsVisible = true;
                MasterPage.lbl_Delete_Account.IsVisible = false;
                MasterPage.lbl_Logout.IsVisible = false;
                MasterPage.lbl_Settings.IsVisible = false;
                MasterPage.lbl_Profile.IsVisible = false;
                MasterPage.lbl_MostViewed.IsVisible = false;
                MasterPage.lbl_History.IsVisible = false;
                MasterPage.lblHelp_Label.IsVisible = false;

                if (AppConstants.Issubscribedstring == "yes")
                {
                    MasterPage.lbl_Wallpaper.IsVisible = true;
                }
                else
                {
                    MasterPage.lbl_Wallpaper.IsVisible = false;
                }
            }
            

            // Each label gets its own recognizer. CreateTapEvents is called only from the
            // constructor, so each label ends up with exactly one Tapped handler from here.
            var Labelhome = new TapGestureRecognizer();
            Labelhome.Tapped += Hometap_Tapped;
            MasterPage.lblHome_Label.GestureRecognizers.Add(Labelhome);

            var Labelsubscribe = new TapGestureRecognizer();
            Labelsubscribe.Tapped += Subscribetap_Tapped;
            MasterPage.lblSubscribe_Label.GestureRecognizers.Add(Labelsubscribe);

            var Labellogin = new TapGestureRecognizer();
            Labellogin.Tapped += LoginTap_Tapped;
            MasterPage.lbl_Login.GestureRecognizers.Add(Labellogin);


            var Labelcontactus = new TapGestureRecognizer();
            Labelcontactus.Tapped += ContactEmailTap_Tapped;
            MasterPage.lblContactUs_Label.GestureRecognizers.Add(Labelcontactus);

            var LabelMostViewed = new TapGestureRecognizer();
            LabelMostViewed.Tapped += Most_ViewedTapped;
            MasterPage.lbl_MostViewed.GestureRecognizers.Add(LabelMostViewed);

            var LabelHistory = new TapGestureRecognizer();
            LabelHistory.Tapped += HistoryTap_Tapped;
            MasterPage.lbl_History.GestureRecognizers.Add(LabelHistory);


            var LabelProfile = new TapGestureRecognizer();
            LabelProfile.Tapped += Profile_Tapped;
            MasterPage.lbl_Profile.GestureRecognizers.Add(LabelProfile);
       
            var  LabelSettings= new TapGestureRecognizer();
            LabelSettings.Tapped += Setting_Tapped;
            MasterPage.lbl_Settings.GestureRecognizers.Add(LabelSettings);

            var LabelWallpaper = new TapGestureRecognizer();
            LabelWallpaper.Tapped += Wallpaper_Tapped;
            MasterPage.lbl_Wallpaper.GestureRecognizers.Add(LabelWallpaper);

            var LabelDeleteAccount = new TapGestureRecognizer();
            LabelDeleteAccount.Tapped += DeleteAccount_Tapped;
            MasterPage.lbl_Delete_Account.GestureRecognizers.Add(LabelDeleteAccount);

            var LabelLogoOut = new TapGestureRecognizer();
            LabelLogoOut.Tapped += LogoOut_Tapped;
            MasterPage.lbl_Logout.GestureRecognizers.Add(LabelLogoOut);

            var LabelShare = new TapGestureRecognizer();
            LabelShare.Tapped += Share_Tapped;
            MasterPage.lblShare_Label.GestureRecognizers.Add(LabelShare);

            var LabelRate = new TapGestureRecognizer();
            LabelRate.Tapped += Rate_Tapped;
            MasterPage.lblRate_Label.GestureRecognizers.Add(LabelRate);


            var HelpTap = new TapGestureRecognizer();
            HelpTap.Tapped += Help_Tapped;
            MasterPage.lblHelp_Label.GestureRecognizers.Add(HelpTap);
        }

        /// <summary>
        /// Closes the drawer and shows the calendar page as the History destination.
        /// </summary>
        void HistoryTap_Tapped(object sender, EventArgs e)
        {
            IsPresented = false;
            Detail = new NavigationPageGradientHeader(new Views.CalendarViewPage.NewCalendarPage())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }


        /// <summary>
        /// Resets the detail pane to a new SidemenuDetail, which acts as the home screen.
        /// </summary>
        public  void Hometap_Tapped(object sender, EventArgs e)
        {
            IsPresented = false;
            Detail = new NavigationPageGradientHeader(new SidemenuDetail())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }

        /// <summary>
        /// Chooses the store listing for the platform. On iOS it opens the Xamarin.Essentials share
        /// sheet. On Android it only posts the URL as a "Share" message for a subscriber to handle.
        /// Any other platform does nothing after choosing the URL.
        /// </summary>
        public async void Share_Tapped(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "iOS")
            {
                shareURL = "https://itunes.apple.com/us/app/cartoonapp/id0000000000?mt=8&ign-mpt=uo%3D4";
            }
            else
            {
                shareURL = "https://play.google.com/store/apps/details?id=com.example.cartoonapp";
            }
            if (Device.RuntimePlatform == "iOS")
            {             
                await Share.RequestAsync(new ShareTextRequest
                {
                    Uri = shareURL,
                    PresentationSourceBounds = DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Idiom == DeviceIdiom.Tablet
                                   ? new System.Drawing.Rectangle(0, 20, 0, 0)
                                   : System.Drawing.Rectangle.Empty
                });
            }
            else if (Device.RuntimePlatform == "Android")
            {
                MessagingCenter.Send(shareURL, "Share");
                return;
            }
        }

        /// <summary>
        /// On iOS, asks the registered IRatingService to show a prompt; the null-conditional call
        /// makes it a no-op if no service is registered. On Android, opens the Play Store listing
        /// instead.
        /// </summary>
        public void Rate_Tapped(object sender, EventArgs e)
        {
            
            if (Device.RuntimePlatform == "iOS")
            {
                DependencyService.Get<Interfaces.IRatingService>()?.ShowRatingPrompt();
            }
            else if (Device.RuntimePlatform == "Android")
            {
              
                    Device.BeginInvokeOnMainThread(() => {
                        Device.OpenUri(new Uri("https://play.google.com/store/apps/details?id=com.example.cartoonapp"));
                    });

            }
        }

        public  void Most_ViewedTapped(object sender, EventArgs e)
        {
            IsPresented = false;
            Detail = new NavigationPageGradientHeader(new Views.Menu.MostViewedPage())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }

        /// <summary>
        /// Unlike the other navigation handlers, this one is posted to the main thread and wrapped
        /// in try/catch. Any exception thrown while building the profile page is shown as an alert
        /// on the application's main page.
        /// </summary>
        public  void Profile_Tapped(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {

              
                try
                {
              
                   
                        IsPresented = false;
                        Detail = new NavigationPageGradientHeader(new Views.Settings.ProfilePage())
                        {
                            LeftColor = Color.Black,
                            RightColor = Color.Black
                        };
                   
                }
                catch (Exception ex)
                {
                    Application.Current.MainPage.DisplayAlert("CartoonApp", ex.Message.ToString(), "OK");
                }
            });
        }

        public void Setting_Tapped(object sender, EventArgs e)
        {
            IsPresented = false;
            Detail = new NavigationPageGradientHeader(new Views.Settings.NotificationSettingPage())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }

        public void Wallpaper_Tapped(object sender, EventArgs e)
        {
            IsPresented = false;
            Detail = new NavigationPageGradientHeader(new Views.Wallpaper.WallpaperPage())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }

        public  void Help_Tapped(object sender, EventArgs e)
        {
            IsPresented = false;
            // Set before HelpPage2 is constructed, so the page can tell it was opened from the
            // side menu.
            App.isHelpFromSideMenu = true;
            Detail = new NavigationPageGradientHeader(new HelpPage2())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }

        /// <summary>
        /// This method is async void, so callers cannot await it or see its exceptions. It posts a
        /// form-encoded user_id to ServiceConstants.DeleteAccount, resolved against the base
        /// address. On success it clears the same two storage values as logout and reloads home.
        /// The loading indicator is switched off on the success, failure and exception paths.
        /// </summary>
        public async void CallDeleteAccountAPI()
        {
            Loading.IsLoading(true);

            var loginContent = new FormUrlEncodedContent(new[]
            {
                             new KeyValuePair<string, string>("user_id", App.objLoggedInUser.user_id.ToString()),
                        });

            using HttpClient client = new HttpClient();
            client.BaseAddress = new Uri("https://cartoons.example/wp-content/themes/comicpress/webservices/");
            client.DefaultRequestHeaders.Add("Accept", "application/json");
            Console.WriteLine(loginContent);
            try
            {
                // The body is read whatever the HTTP status code. A non-JSON body makes
                // deserialization throw, which lands in the catch below and is shown as a
                // snackbar.
                var response = await (await client.PostAsync(ServiceConstants.DeleteAccount, loginContent)).Content.ReadAsStringAsync();
                Console.WriteLine(response);
                delete_account = JsonConvert.DeserializeObject<delete_account>(response);

                Console.WriteLine(delete_account);

                // For example, a status of true clears LoginStatus and LoginUserSetting, so a
                // later Sidemenu built as logged-in finds no stored user. A status of false only
                // shows the server's message.
                if (delete_account.status == true)
                {
                    Loading.IsLoading(false);
                    StorageMethod.LoginStatus = "LOGOUT";
                    StorageMethod.LoginUserSetting = "";
                    new ShowSnackbar(delete_account.message.ToString());
                    App.CurrentInstance.LoadHomePage();
                }
                else
                {
                    new ShowSnackbar(delete_account.message.ToString());
                    Loading.IsLoading(false);
                }

            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                Loading.IsLoading(false);
                Console.WriteLine(ex.Message.ToString());
                new ShowSnackbar(ex.Message);
            }


        }

        /// <summary>
        /// The API call runs only if the user picks the Yes button in the confirmation dialog.
        /// </summary>
        public async void DeleteAccount_Tapped(object sender, EventArgs e)
        {
            if (await DisplayAlert(AppResources.Alert, AppResources.DeleteMessage, AppResources.Yes, AppResources.Text_No))
            {
                CallDeleteAccountAPI();
            }
        }

        public async void LogoOut_Tapped(object sender, EventArgs e)
        {
            // Logging out is purely local: no server call is made, and only the stored login
            // status and user JSON are reset before home is reloaded.
            if (await DisplayAlert(AppResources.Alert, AppResources.LogoutMessage, AppResources.Yes, "No"))
            {
                StorageMethod.LoginStatus = "LOGOUT";
                StorageMethod.LoginUserSetting = "";
                App.CurrentInstance.LoadHomePage();
            }
        }

        /// <summary>
        /// Declared async but awaits nothing; it just closes the drawer and opens the subscription
        /// page.
        /// </summary>
        public  async void Subscribetap_Tapped(object sender, EventArgs e)
        {
            IsPresented = false;
            Detail = new NavigationPageGradientHeader(new Views.Detail.NewSubscriptionpage())
            {
                LeftColor = Color.Black,
                RightColor = Color.Black
            };
        }

        public void LoginTap_Tapped(object sender, EventArgs e)
        {
         // Hands off to App to replace the page with the login screen; the drawer is not closed
         // here.
         App.CurrentInstance.LoadLoginPage();

        }

       private void ContactEmailTap_Tapped(object sender, EventArgs e)
       {

            // Opens the device mail handler through a mailto: URI addressed to App.EmailAddress.
            string emailid = App.EmailAddress;
            Device.OpenUri(new System.Uri("mailto:" + emailid));

           

        }

        /// <summary>
        /// Exits early when billing is unsupported or the connection fails. A null purchase result
        /// counts as a failed purchase. A successful purchase is finalized, and only then is the
        /// subscription recorded. Every path, including the early returns, reaches finally, which
        /// disconnects.
        /// </summary>
        async Task Purchase(ItemType itemType, string productId, string payload)
        {
            try
            {

                //Connect to billing service
                if (!CrossInAppBilling.IsSupported)
                    return;

                var billing = CrossInAppBilling.Current;
                var connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    new ShowSnackbar(AppResources.Purchase_connection);

                    return;
                }

                //try to purchase
                var purchase = await billing.PurchaseAsync(productId, itemType, null, null, null);

                // A null result marks the user as not subscribed both in memory ("no") and in
                // secure storage ("No").
                if (purchase == null) 
                {
                   //didnt purchase
                   AppConstants.Issubscribedstring = "no";

                    //Save to preference
                    DependencyService.Get<Interfaces.ISecureStorageService>().Store("Subscription", "No");

                    new ShowSnackbar(AppResources.Purchase_unsuccessful);
                   
                }   
                else
                {
                    //purchased! 

                    if (!string.IsNullOrWhiteSpace(purchase.PurchaseToken))
                    {
                        // Finalizing is attempted only when the purchase carries a token. The
                        // first returned tuple's Item2 being true is what counts as success.
                        var items = await billing.FinalizePurchaseAsync(purchase.TransactionIdentifier);

                        if (items.FirstOrDefault().Item2)
                        {

                            // The in-memory flag uses lowercase "yes", which is what the
                            // visibility checks in CreateTapEvents compare against. Secure storage
                            // gets "Yes".
                            AppConstants.Issubscribedstring = "yes";

                            //Save to preference
                            DependencyService.Get<Interfaces.ISecureStorageService>().Store("Subscription", "Yes");

                            await DisplayAlert(AppResources.Alert_Success_title, AppResources.Purchase_successful, "OK");
                                              


                            var obj = purchase.Id;
                            var obj2 = purchase.PurchaseToken;
                            var obj4 = purchase.State;
                        }

                      

                    }
                }
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                // Known store errors are mapped to localized text. Any other PurchaseError leaves
                // message empty, so the exception's own message is shown instead.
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

                if (string.IsNullOrWhiteSpace(message))
                    new ShowSnackbar(purchaseEx.Message);
                else
                    new ShowSnackbar(message);
            }
            catch (Exception ex)
            {
                // Any other failure, such as one during connect or finalize, is shown as a
                // snackbar with the raw exception message.
                new ShowSnackbar(ex.Message);
            }
            finally
            {
                //Disconnect, it is okay if we never connected
                await CrossInAppBilling.Current.DisconnectAsync();
            }
        }


    }
}
