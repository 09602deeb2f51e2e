/*
 * Sets up the application at launch. It reads stored subscription, promotional-message and login
 * flags into static fields, fixes the UI language to Spanish, and picks the first page from those
 * flags. OnStart wires Firebase push notifications: it keeps the device token current and, when a
 * message carries an image URL for a logged-in user whose FreeUser value is "NO", replaces
 * MainPage with the image view. The Load*Page methods let other code swap MainPage through
 * CurrentInstance. Static fields such as ImageString and isFromNotification carry data from the
 * notification handlers to the pages they open.
 */
using System;
using CartoonApp.Helper;
using CartoonApp.Storage;
using CartoonApp.Views.Menu;
using CartoonApp.APIs;
using System.Net.Mail;
using CartoonApp.Resources;
using System.Text.RegularExpressions;
using CartoonApp.Utilities;
using CartoonApp.Views;
using CartoonApp.Views.Detail;
using Plugin.Settings.Abstractions;
using System.Globalization;
using Newtonsoft.Json;
using CartoonApp.APIs.Models;
using System.Linq;
using static CartoonApp.Utilities.Utility;
using CartoonApp.Views.SignUp;
using Xamarin.Forms;

using Plugin.Settings;
using Plugin.InAppBilling;

using Plugin.FirebasePushNotification;

namespace CartoonApp
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Cleared by the constructor only when the stored isDontShow value is exactly "true". Any
        /// other value, including empty, leaves it true.
        /// </summary>
        public static bool isFirstTimePromotionalMessage = true;
        public static bool isFirstTimeAppLaunch=true;
        public static bool isBackButtonVisible=false;
        public static int DayID = 1;
        public static string URL = "";
        public static string androidJsonString = "";
        public static App CurrentInstance;
        public static bool isInstallApp = false;
        public static bool isDashboardPage = false;
        public static string EmailAddress = "contact@mail.example";
        #region Api Common Value
        /// <summary>
        /// Holds the last notification payload, either the "body" text or an image URL, for the
        /// page opened from that notification to read.
        /// </summary>
        public static string ImageString;
        public static string deviceToken;
        public static string deviceID;
        #endregion

        public static LoginUser objLoggedInUser;
        public static get_login.RootObject response;

        // LoginPage hands the logged-in user on through these two, kept where LoadHomePage, Sidemenu and ProfilePage read it.
        public static string UserInfo
        {
            get { return StorageMethod.LoginUserSetting; }
            set { StorageMethod.LoginUserSetting = value; }
        }

        /// <summary>
        /// Login state is persisted as the strings "LOGIN" and "LOGOUT", and any other stored
        /// value, including empty, reads as false. Setting true also stores FreeUser as "NO", which
        /// is the pair LoadHomePage and the notification handlers test. Setting false leaves
        /// FreeUser unchanged.
        /// </summary>
        public static bool isUserLogin
        {
            get { return StorageMethod.LoginStatus == "LOGIN"; }
            set
            {
                StorageMethod.LoginStatus = value ? "LOGIN" : "LOGOUT";
                if (value)
                    StorageMethod.FreeUser = "NO";
            }
        }
        public static bool isFromNotification;
        public static bool isHelpFromSideMenu;
        public App()
        {
            InitializeComponent();
            // Must be set before any page or handler calls back through App.CurrentInstance, for
            // example ShowAlertToClose or the notification alert.
            CurrentInstance = this;
            var strCurrentLanguage = DependencyService.Get<Interfaces.IGetPhoneLanguage>().GetLanguage();
            deviceID = DependencyService.Get<Interfaces.IDeviceInfo>().GetDeviceId();
            // Only a stored "yes" gives "yes". Empty, whitespace or any other value gives "no".
            if (string.IsNullOrWhiteSpace(StorageMethod.subscribeValue))
            {
                AppConstants.Issubscribedstring = "no";
            }
            else
            {
                if (StorageMethod.subscribeValue == "yes")
                {
                    AppConstants.Issubscribedstring = "yes";
                }
                else
                {
                    AppConstants.Issubscribedstring = "no";
                }
            }

            if (string.IsNullOrWhiteSpace(StorageMethod.isDontShow))
            {
                isFirstTimePromotionalMessage = true;
            }
            else
            {
                if (StorageMethod.isDontShow == "true")
                {
                    isFirstTimePromotionalMessage = false;
                }
                else
                {
                    isFirstTimePromotionalMessage = true;
                }
            }

            // Keeps only the language part of a tag, so "en-US" becomes "en".
            if (strCurrentLanguage.Contains("-"))
                strCurrentLanguage = strCurrentLanguage.Split('-')[0];

            AppConstants.Language = "es";
            AppResources.Culture = new CultureInfo("es");
            // The notification view wins first. Otherwise a FreeUser of "NO", empty or whitespace
            // leads to the subscribe splash, and any other value goes straight to LoadHomePage.
            if(isFromNotification)
            {
                MainPage = new WebViewImage();
            }
            else
            {
                if (StorageMethod.FreeUser == "NO" || string.IsNullOrWhiteSpace(StorageMethod.FreeUser))
                {
                    MainPage = new SubscribeSplashPage();
                }
                else
                {
                    LoadHomePage();
                }
            }
           
        }

        protected override void OnStart()
        {
            // The refresh handler is attached before the current token is read, so a later refresh
            // overwrites the value read here.
            CrossFirebasePushNotification.Current.Subscribe("general");
            CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
            {
                deviceToken = p.Token;
            };

            deviceToken = CrossFirebasePushNotification.Current.Token;
            // A "body" key takes precedence. Its text is stored in both ImageString and
            // androidJsonString, then "NotificationCall" is sent on the main thread for
            // subscribers to react. The image-URL branch runs only for a logged-in user with
            // FreeUser "NO". Exceptions raised while dispatching are caught and dropped.
            CrossFirebasePushNotification.Current.OnNotificationReceived += async (s, p) =>
            {
                try
                {
                    if (p.Data.ContainsKey("body"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                ImageString = string.Format("{0}", p.Data["body"]);
                                androidJsonString = string.Format("{0}", p.Data["body"]);
                                MessagingCenter.Send<string>("true", "NotificationCall");
                            });
                        });
                    }
                    else if (p.Data.ContainsKey("gcm.notification.CartoonImageURL") && StorageMethod.LoginStatus == "LOGIN" && StorageMethod.FreeUser == "NO")
                    {
                        MessagingCenter.Send<string>("true", "NotificationSound");
                        string sTitle = string.Format("{0}", p.Data["gcm.notification.CartoonImageURL"]);
                        // The image page replaces the current one only after the user confirms
                        // with "Ok", both on the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // DisplayAlert returns true only for "Ok", so "Cancel" leaves the
                            // current page in place.
                            if (await CurrentInstance.MainPage.DisplayAlert("Image URL", sTitle, "Ok", "Cancel"))
                            {
                                try
                                {
                                    ImageString = string.Format("{0}", p.Data["gcm.notification.CartoonImageURL"]);
                                    isFromNotification = true;
                                    MainPage = new WebViewImage();
                                }
                                catch (Exception )
                                { 
                                }
                            }
                        });

                    }
                }
                catch (Exception )
                {
                }

            };
            // Opening a notification switches to the image view without a prompt. This happens for
            // each entry keyed "gcm.notification.CartoonImageURL" under the same login conditions
            // as on receipt. A null value keeps the previous ImageString but still opens the page.
            CrossFirebasePushNotification.Current.OnNotificationOpened += (s, p) =>
            {
                foreach (var data in p.Data)
                {
                    if (p.Data.ContainsKey("body"))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            string sTitle1 = string.Format("{0}", p.Data["body"]);
                        });

                    }
                    if (data.Key == "gcm.notification.CartoonImageURL" && StorageMethod.LoginStatus == "LOGIN" && StorageMethod.FreeUser == "NO")
                    {
                        if (data.Value != null)
                        {
                            ImageString = data.Value.ToString();
                        }
                        isFromNotification = true;
                        MainPage = new WebViewImage();
                    }
                }

                if (!string.IsNullOrEmpty(p.Identifier))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {

                    });
                }
                else if (p.Data.ContainsKey("color"))
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {

                    });
                }
                else
                {
                    p.Data.ContainsKey("aps.alert.title");
                }

            };
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
            // Set so pages can detect a resume. Nothing here resets it.
            AppConstants.IsAppResume = true;

        }

        public void LoadLoginPage()
        {
            // Wraps the login page in a gradient-header navigation page with both ends black.
            MainPage = new NavigationPageGradientHeader(new LoginPage()) { LeftColor = Color.Black, RightColor = Color.Black };
        }

        /// <summary>
        /// objLoggedInUser is replaced with an empty LoginUser on every call, so a previous user
        /// never carries over. It is filled from the stored JSON only when LoginStatus is "LOGIN"
        /// and FreeUser is "NO". In that case Sidemenu gets true even if the JSON is blank and the
        /// user stays empty.
        /// </summary>
        public void LoadHomePage()
        {
            
            objLoggedInUser = new LoginUser();
            if (StorageMethod.LoginStatus == "LOGIN" && StorageMethod.FreeUser=="NO")
            {
                var jsonData = StorageMethod.LoginUserSetting;
                if (!string.IsNullOrWhiteSpace(jsonData))
                {
                    objLoggedInUser = JsonConvert.DeserializeObject<LoginUser>(jsonData);

                }
                MainPage = new Sidemenu(true);
            }
            else
            {
                MainPage = new Sidemenu(false);
            }
        }

        public void LoadHelpPage()
        {
            // Marks that help was opened from here rather than from the side menu, for HelpPage2
            // or later code to check.
            isHelpFromSideMenu = false;
            MainPage = new HelpPage2();
        }

        public static bool isEmailVerify(string inputString)
        {
            try
            {
              

                string strIn = inputString.ToString().Trim();

                Regex regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
                var match = regex.Match(strIn);
                if (match.Success)
                {

                    return true;

                }
                else
                {


                    return false;

                }

            }

            catch (Exception ex)
            {


                ex.ToString();
                return false;
            }

        }
        /// <summary>
        /// Runs as async void, so callers cannot await it. Only "Yes" sends "ImplementCode", and
        /// what follows depends on its subscribers.
        /// </summary>
        public async void ShowAlertToClose()
        {
            if (await CurrentInstance.MainPage.DisplayAlert(AppResources.Alert, AppResources.AppCloseText, AppResources.Text_Yes, AppResources.Text_No))
            {
                MessagingCenter.Send<string>("true", "ImplementCode");
            }
        }

        void SetLocalNotification()
        {
        }

        private void OnLocalNotificationTapped(Plugin.LocalNotification.NotificationTappedEventArgs e)
        {
            // Tapping a local notification only broadcasts "SetSubScribeScreen". Any page change
            // is left to whatever subscribes to that message.
            MessagingCenter.Send<string>("true", "SetSubScribeScreen");

        }
    }
}
