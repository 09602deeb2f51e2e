/*
 * Drives a screen that lists comics for one day of the week and lets the user pick the day. On
 * appearing, the first launch fetches a promotional message (and may show it in a popup) before
 * fetching the available days; later appearances fetch the days directly. The days response
 * reveals day buttons and picks a default App.DayID. SetDataOnAppear then highlights that button,
 * copies the day into dayId and calls LoadData, which fetches the comics for that day into
 * lstCartoons. Network calls run inside Task.Run, and every control change is marshalled back with
 * Device.BeginInvokeOnMainThread.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CartoonApp.APIs.APICalls;
using static CartoonApp.APIs.Models.get_ComicDays;
using static CartoonApp.APIs.Models.get_comicListing;
using static CartoonApp.APIs.Models.get_promotionalMessage;
using CartoonApp.CustomControls;
using CartoonApp.Resources;
using CartoonApp.Storage;
using CartoonApp.Utilities;
using CartoonApp.Views.Detail;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SidemenuDetail : ContentPage
    {
        /// <summary>
        /// Replaced with a fresh GetApi by each of the three API methods, so no request state
        /// carries over between calls.
        /// </summary>
        GetApi objgetApi;
        /// <summary>
        /// Day number (1 to 7) sent to the comic list API. SetDataOnAppear sets it from App.DayID,
        /// and LoadData can then override it from the page Title.
        /// </summary>
        int dayId;

        /// <summary>
        /// The page is built once, but the subscription made here stays tied to this instance for
        /// its whole life.
        /// </summary>
        public SidemenuDetail()
        {
            InitializeComponent();
            AddAdsUnitId();

            // Clearing the selection straight away stops the row from staying highlighted and lets
            // the same row be chosen again. Taps are handled through CartoonImage_Tapped and the
            // purchase button instead.
            lstCartoons.ItemSelected += (sender, e) =>
            {
                ((ListView)sender).SelectedItem = null;
            };

            // The key includes a leading space, so it only matches senders that publish with
            // exactly " Notification". The payload string is used directly as the comic id for the
            // detail page.
            MessagingCenter.Subscribe<string>(this, " Notification", (args) =>
            {
                // Empty or whitespace payloads are ignored, so no detail page is pushed without an
                // id.
                if (!string.IsNullOrWhiteSpace(args))
                {
                    Navigation.PushAsync(new Views.Menu.CartoonDetailPage.CartoonDetails(args.ToString()));
                }
            });
        }

        /// <summary>
        /// Backing collection for lstCartoons. It is replaced, not cleared, on each load, so any
        /// old reference stops updating the list.
        /// </summary>
        ObservableCollection<Data> observLstData;

        /// <summary>
        /// async void because it overrides a lifecycle method. Exceptions after the first await are
        /// not seen by the caller.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Flag shared through App and cleared again in OnDisappearing, so it is only true
            // while this page is showing.
            App.isDashboardPage = true;
            // When hosted in a TabbedPage the tab keeps its own title. Only a standalone page gets
            // the home title, which OnDisappearing clears again.
            if (!(Parent is TabbedPage))
                Title = AppResources.Sidemenu_Home;

            #region On First Launch call the PromotionalMessage API

            // The flag is cleared before the call, so later appearances skip the promotion.
            // promotionalMessage_Get is started without being awaited and loads the days itself
            // once the message is handled.
            if (App.isFirstTimeAppLaunch)
            {
                App.isFirstTimeAppLaunch = false;
                promotionalMessage_Get();
            }
            else
            {
                await comicListing_GetDays();
            }

            #endregion
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (!(Parent is TabbedPage))
                Title = "";
            // Clears the resume flag whenever this page is hidden.
            AppConstants.IsAppResume = false;

            App.isDashboardPage = false;
        }

        #region Private Methods

        /// <summary>
        /// Fetches which days have comics and turns each day number in the response into a visible
        /// button. Example: data ["3,5"] shows btn3 and btn5 and sets App.DayID to 3, because "1"
        /// and "2" are not contained. SetDataOnAppear then loads day 3. If the response is null it
        /// only hides the loader, with no message.
        /// </summary>
        async Task comicListing_GetDays()
        {
            Loading.IsLoading(true);

            objgetApi = new GetApi();

            // The API call and parsing run off the UI thread. Every control change inside is
            // wrapped in BeginInvokeOnMainThread.
            await Task.Run(async () =>
            {
                Loading.IsLoading(true);

                // Normalises the shared subscription flag in place to exactly "yes" or "no". Only
                // the four listed spellings count as subscribed, so "True" or null become "no".
                if (AppConstants.Issubscribedstring == "true" || AppConstants.Issubscribedstring == "yes" || AppConstants.Issubscribedstring == "TRUE" || AppConstants.Issubscribedstring == "YES")
                    AppConstants.Issubscribedstring = "yes";
                else
                    AppConstants.Issubscribedstring = "no";

                APIs.Models.RepsonseResult<ComicDaysData> comicDayData = await objgetApi.getComicDays(new APIs.Models.get_ComicDays.ComicDaysPostResponse()
                {
                    language = AppConstants.Language,
                    subscribed = AppConstants.Issubscribedstring.ToString()
                });


                // A null Response only hides the loader. A false status, or empty data, shows the
                // no-record grid, hides the buttons and shows a snackbar.
                if (comicDayData.Response != null)
                {
                    Loading.IsLoading(false);

                    if (comicDayData.Response.status)
                    {
                        Loading.IsLoading(false);

                        if (comicDayData.Response != null)
                        {
                            if (comicDayData.Response.data != null && comicDayData.Response.data.Count > 0)
                            {
                                // Each non-empty entry is handled separately, so with several
                                // entries the buttons add up and SetDataOnAppear is queued once
                                // per entry.
                                foreach (var daysdata in comicDayData.Response.data)
                                {
                                    if (daysdata != null && !string.IsNullOrWhiteSpace(daysdata))
                                    {
                                        // Day numbers are comma-separated with no trimming, so "
                                        // 2" does not match "2" below. Buttons are only ever made
                                        // visible here, never hidden again.
                                        var Items = daysdata.Split(',');

                                        if (Items.Length != 0)
                                        {
                                            Device.BeginInvokeOnMainThread(() =>
                                            {
                                                // Values outside "1" to "7" are skipped silently.
                                                foreach (var day in Items)
                                                {
                                                    if (day == "1")
                                                    {
                                                        btn1.IsVisible = true;
                                                    }
                                                    else if (day == "2")
                                                    {
                                                        btn2.IsVisible = true;
                                                    }
                                                    else if (day == "3")
                                                    {
                                                        btn3.IsVisible = true;
                                                    }
                                                    else if (day == "4")
                                                    {
                                                        btn4.IsVisible = true;
                                                    }
                                                    else if (day == "5")
                                                    {
                                                        btn5.IsVisible = true;
                                                    }
                                                    else if (day == "6")
                                                    {
                                                        btn6.IsVisible = true;
                                                    }
                                                    else if (day == "7")
                                                    {
                                                        btn7.IsVisible = true;
                                                    }
                                                }

                                                // The default day is the lowest digit found by
                                                // substring search over the whole entry. It is not
                                                // the first listed item, so "6,2" selects day 2.
                                                if (daysdata.Contains("1"))
                                                {
                                                    App.DayID = 1;
                                                }
                                                else if (daysdata.Contains("2"))
                                                {
                                                    App.DayID = 2;
                                                }
                                                else if (daysdata.Contains("3"))
                                                {
                                                    App.DayID = 3;
                                                }
                                                else if (daysdata.Contains("4"))
                                                {
                                                    App.DayID = 4;
                                                }
                                                else if (daysdata.Contains("5"))
                                                {
                                                    App.DayID = 5;
                                                }
                                                else if (daysdata.Contains("6"))
                                                {
                                                    App.DayID = 6;
                                                }
                                                else if (daysdata.Contains("7"))
                                                {
                                                    App.DayID = 7;
                                                }

                                                // Runs on the UI thread after the buttons are shown,
                                                // so the highlight and list load apply to visible
                                                // controls.
                                                SetDataOnAppear();
                                            });
                                        }
                                        else
                                        {
                                            // Same empty-state handling as a blank entry:
                                            // no-record grid on, buttons and gradient hidden, and
                                            // a "no cartoon" snackbar.
                                            Device.BeginInvokeOnMainThread(() =>
                                            {
                                                Loading.IsLoading(false);
                                                grdNoRecordFound.IsVisible = true;
                                                stackButtons.IsVisible = false;
                                                stackGradiant.IsVisible = false;
                                                new ShowSnackbar(AppResources.NoCartoonfound);
                                            });

                                        }
                                    }

                                    else
                                    {
                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            Loading.IsLoading(false);
                                            grdNoRecordFound.IsVisible = true;
                                            stackButtons.IsVisible = false;
                                            stackGradiant.IsVisible = false;
                                            new ShowSnackbar(AppResources.NoCartoonfound);
                                        });
                                    }
                                }
                            }
                            else
                            {
                                // Empty data leaves stackGradiant as it was. Only the grid and the
                                // buttons are changed.
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    Loading.IsLoading(false);
                                    grdNoRecordFound.IsVisible = true;
                                    stackButtons.IsVisible = false;
                                    new ShowSnackbar(AppResources.NoCartoonfound);
                                });
                            }
                        }
                    }
                    else
                    {
                        Loading.IsLoading(false);

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            Loading.IsLoading(false);
                            grdNoRecordFound.IsVisible = true;
                            stackButtons.IsVisible = false;
                            new ShowSnackbar(AppResources.NoCartoonfound);
                        });
                    }
                }
                else
                {
                    Loading.IsLoading(false);
                }
            });
        }


        /// <summary>
        /// Fetches the comics for dayId and binds them to the list. The HTTP call is synchronous
        /// inside Task.Run. Its tuple gives the body in Item1 and a status text in Item2, where
        /// anything but "OK" is shown as a snackbar. Exceptions, including a null logged-in user,
        /// surface through the await into LoadData's catch.
        /// </summary>
        async Task comicListing_Get()
        {
            objgetApi = new GetApi();

            await Task.Run(async () =>
            {
                Loading.IsLoading(true);

                if (AppConstants.Issubscribedstring == "true" || AppConstants.Issubscribedstring == "yes" || AppConstants.Issubscribedstring == "TRUE" || AppConstants.Issubscribedstring == "YES")
                    AppConstants.Issubscribedstring = "yes";
                else
                    AppConstants.Issubscribedstring = "no";

                // Uses the dayId field as it is at this moment, so SetDataOnAppear or LoadData
                // must have set it first.
                var response = objgetApi.CallToCommicList(App.objLoggedInUser.user_id.ToString(), AppConstants.Issubscribedstring.ToString(), AppConstants.Language,dayId.ToString());

                if (response.Item2 == "OK")
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        grdNoRecordFound.IsVisible = false;

                        // Deserialisation happens on the UI thread. Malformed JSON throws inside
                        // the dispatched action and not through the awaited task.
                        CommicListMain commiclist = Newtonsoft.Json.JsonConvert.DeserializeObject<CommicListMain>(response.Item1.ToString());

                        // A true status with no items counts as a failure, and the server message
                        // is shown in a snackbar.
                        if (commiclist.status == true && commiclist.data.Count > 0)
                        {
                            Loading.IsLoading(false);

                            observLstData = new ObservableCollection<Data>();

                            for (int i = 0; i < commiclist.data.Count; i++)
                            {
                                // Each server item is copied into a new Data object with
                                // display-ready values, so the binding needs no converters.
                                Data userdata = new Data();

                                userdata.id = commiclist.data[i].id;
                                userdata.image = commiclist.data[i].image;
                                userdata.title = commiclist.data[i].title;
                                // Combined key, for example id 12 and title "Sun" give "12~Sun".
                                userdata.id_title = commiclist.data[i].id + "~" + commiclist.data[i].title;
                                userdata.comic_id = commiclist.data[i].comic_id;

                                // A missing or blank count shows as "0 " plus the localised Times
                                // label; otherwise the server count is prefixed to it.
                                if (commiclist.data[i].view_count == null || string.IsNullOrWhiteSpace(commiclist.data[i].view_count))
                                    userdata.view_count = "0 " + AppResources.Times;
                                else
                                    userdata.view_count = commiclist.data[i].view_count + " " + AppResources.Times;

                                // Convert.ToBoolean decides the label and border colour: purchased
                                // rows get a black border, others a red one. The label is padded
                                // with one space on each side, and PurchaseButtonclick compares
                                // against that exact padded text.
                                if (Convert.ToBoolean(commiclist.data[i].isPurchased))
                                {
                                    userdata.purchaseText = " " + AppResources.Purchased + " ";
                                    userdata.BorderColorValue = Xamarin.Forms.Color.Black;
                                }
                                else
                                {
                                    userdata.purchaseText = " " + AppResources.PurchaseNow + " ";
                                    userdata.BorderColorValue = Xamarin.Forms.Color.Red;
                                }


                                userdata.isPurchased = commiclist.data[i].isPurchased.ToString();

                                observLstData.Add(userdata);
                            }
                            // Setting null first makes the ListView drop its old binding before
                            // the new collection is assigned.
                            lstCartoons.ItemsSource = null;
                            lstCartoons.ItemsSource = observLstData;
                        }
                        else
                        {
                            Loading.IsLoading(false);
                            grdNoRecordFound.IsVisible = true;

                            new ShowSnackbar(commiclist.message);
                        }
                    });

                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Loading.IsLoading(false);
                        grdNoRecordFound.IsVisible = true;

                        new ShowSnackbar(response.Item2.ToString());
                    });
                }
            });
        }

        #endregion

        void actionSelection(object sender, EventArgs e)
        {
            var button = (Button)sender;
            if (button.StyleId == "I")
            {
                App.DayID = 1;
            }
            else if (button.StyleId == "II")
            {
                App.DayID = 2;
            }
            else if (button.StyleId == "III")
            {
                App.DayID = 3;
            }
            else if (button.StyleId == "IV")
            {
                App.DayID = 4;
            }
            else if (button.StyleId == "V")
            {
                App.DayID = 5;
            }
            else if (button.StyleId == "VI")
            {
                App.DayID = 6;
            }
            else if (button.StyleId == "VII")
            {
                App.DayID = 7;
            }

            SetDataOnAppear();
        }

        /// <summary>
        /// Highlights the button for App.DayID with a black border and white text, greys the other
        /// six, copies the day into dayId, and starts a reload. If App.DayID is outside 1 to 7,
        /// every button stays grey, the borders stay as they were, and dayId keeps its earlier
        /// value.
        /// </summary>
        public void SetDataOnAppear()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Resets all text to grey first, so only the selected branch below turns one
                // button white.
                btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");

                if (App.DayID == 1)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.Black;
                    btn2.BorderColor = Xamarin.Forms.Color.White;
                    btn3.BorderColor = Xamarin.Forms.Color.White;
                    btn4.BorderColor = Xamarin.Forms.Color.White;
                    btn5.BorderColor = Xamarin.Forms.Color.White;
                    btn6.BorderColor = Xamarin.Forms.Color.White;
                    btn7.BorderColor = Xamarin.Forms.Color.White;
                    btn1.TextColor = Xamarin.Forms.Color.White;
                    btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    dayId = 1;
                }
                else if (App.DayID == 2)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.White;
                    btn2.BorderColor = Xamarin.Forms.Color.Black;
                    btn3.BorderColor = Xamarin.Forms.Color.White;
                    btn4.BorderColor = Xamarin.Forms.Color.White;
                    btn5.BorderColor = Xamarin.Forms.Color.White;
                    btn6.BorderColor = Xamarin.Forms.Color.White;
                    btn7.BorderColor = Xamarin.Forms.Color.White;
                    btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn2.TextColor = Xamarin.Forms.Color.White;
                    btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    dayId = 2;

                }
                else if (App.DayID == 3)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.White;
                    btn2.BorderColor = Xamarin.Forms.Color.White;
                    btn3.BorderColor = Xamarin.Forms.Color.Black;
                    btn4.BorderColor = Xamarin.Forms.Color.White;
                    btn5.BorderColor = Xamarin.Forms.Color.White;
                    btn6.BorderColor = Xamarin.Forms.Color.White;
                    btn7.BorderColor = Xamarin.Forms.Color.White;
                    btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn3.TextColor = Xamarin.Forms.Color.White;
                    btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    dayId = 3;
                }
                else if (App.DayID == 4)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.White;
                    btn2.BorderColor = Xamarin.Forms.Color.White;
                    btn3.BorderColor = Xamarin.Forms.Color.White;
                    btn4.BorderColor = Xamarin.Forms.Color.Black;
                    btn5.BorderColor = Xamarin.Forms.Color.White;
                    btn6.BorderColor = Xamarin.Forms.Color.White;
                    btn7.BorderColor = Xamarin.Forms.Color.White;
                    btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn4.TextColor = Xamarin.Forms.Color.White;
                    btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    dayId = 4;

                }
                else if (App.DayID == 5)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.White;
                    btn2.BorderColor = Xamarin.Forms.Color.White;
                    btn3.BorderColor = Xamarin.Forms.Color.White;
                    btn4.BorderColor = Xamarin.Forms.Color.White;
                    btn5.BorderColor = Xamarin.Forms.Color.Black;
                    btn6.BorderColor = Xamarin.Forms.Color.White;
                    btn7.BorderColor = Xamarin.Forms.Color.White;
                    btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn5.TextColor = Xamarin.Forms.Color.White;
                    btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    dayId = 5;

                }
                else if (App.DayID == 6)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.White;
                    btn2.BorderColor = Xamarin.Forms.Color.White;
                    btn3.BorderColor = Xamarin.Forms.Color.White;
                    btn4.BorderColor = Xamarin.Forms.Color.White;
                    btn5.BorderColor = Xamarin.Forms.Color.White;
                    btn6.BorderColor = Xamarin.Forms.Color.Black;
                    btn7.BorderColor = Xamarin.Forms.Color.White;
                    btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn6.TextColor = Xamarin.Forms.Color.White;
                    btn7.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    dayId = 6;

                }
                else if (App.DayID == 7)
                {
                    btn1.BorderColor = Xamarin.Forms.Color.White;
                    btn2.BorderColor = Xamarin.Forms.Color.White;
                    btn3.BorderColor = Xamarin.Forms.Color.White;
                    btn4.BorderColor = Xamarin.Forms.Color.White;
                    btn5.BorderColor = Xamarin.Forms.Color.White;
                    btn6.BorderColor = Xamarin.Forms.Color.White;
                    btn7.BorderColor = Xamarin.Forms.Color.Black;
                    btn1.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn2.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn3.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn4.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn5.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn6.TextColor = Xamarin.Forms.Color.FromHex("#8A8A8A");
                    btn7.TextColor = Xamarin.Forms.Color.White;
                    dayId = 7;

                }

                // Binding an empty collection before LoadData clears the previous day's rows while
                // the new request runs.
                observLstData = new ObservableCollection<Data>();
                lstCartoons.ItemsSource = observLstData;

                // LoadData is async void, so this returns at once. Its errors are handled inside
                // LoadData itself.
                LoadData();

            });
        }

        /// <summary>
        /// Fetches the promotional message off the UI thread, then handles the result on it. A
        /// successful message is shown in a popup only if its id differs from the stored
        /// StorageMethod.MessageID or the first-time flag is set. The days are loaded after the
        /// popup is pushed. A false status shows the server message and does not load the days,
        /// while a non-OK HTTP result shows the status and still loads them.
        /// </summary>
        async Task promotionalMessage_Get()
        {
            Loading.IsLoading(true);

            objgetApi = new GetApi();

            var response = await Task.Run(() => objgetApi.CallToPromotionalMessage(AppConstants.Language));

            if (response.Item2 == "OK")
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    PromotionalMessageMain promotionalmessage = Newtonsoft.Json.JsonConvert.DeserializeObject<PromotionalMessageMain>(response.Item1.ToString());

                    if (promotionalmessage.status == true && promotionalmessage.data != null)
                    {
                        Loading.IsLoading(false);

                        #region PopupOpen

                        if (StorageMethod.MessageID.ToString() != promotionalmessage.data.message_id.ToString() || App.isFirstTimePromotionalMessage)
                        {
                            // The page itself is passed to the popup along with the message text
                            // and id.
                            var promotion = new PromotionPopup.promotion(promotionalmessage.data.message, promotionalmessage.data.message_id, this);
                            await PopupNavigation.Instance.PushAsync(promotion, true);
                        }
                        #endregion

                        await comicListing_GetDays();
                    }
                    else
                    {
                        Loading.IsLoading(false);

                        new ShowSnackbar(promotionalmessage.message);
                    }
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    Loading.IsLoading(false);

                    new ShowSnackbar(response.Item2.ToString());

                    await comicListing_GetDays();
                });
            }
        }

        #region Load Data

        /// <summary>
        /// Picks the day and loads the comic list. A Title of "1" to "7" overrides dayId; any other
        /// title keeps the value SetDataOnAppear set. It checks connectivity first, and with no
        /// connection nothing is requested and the list stays empty.
        /// </summary>
        public async void LoadData()
        {
            switch (this.Title)
            {
                case "1":
                    this.dayId = 1;
                    break;
                case "2":
                    this.dayId = 2;
                    break;
                case "3":
                    this.dayId = 3;
                    break;
                case "4":
                    this.dayId = 4;
                    break;
                case "5":
                    this.dayId = 5;
                    break;
                case "6":
                    this.dayId = 6;
                    break;
                case "7":
                    this.dayId = 7;
                    break;
                default:
                    break;
            }


            try
            {
                if (Utilities.Common.IsInternetConnected())
                {
                    await comicListing_Get();
                }
                else
                {
                    new ShowSnackbar(AppResources.Validation_InternetConnectionError);
                }
            }
            catch (Exception ex)
            {
                Loading.IsLoading(false);
                new ShowSnackbar(ex.Message);
            }
        }
        #endregion

        #region Click Events

        private void AddAdsUnitId()
        {
        }

        /// <summary>
        /// Only items with a non-empty image open the viewer. The image is handed over through the
        /// shared App.ImageString before the page is pushed.
        /// </summary>
        public async void CartoonImage_Tapped(object sender, ItemTappedEventArgs e)
        {
            var item = e.Item as Data;
            if (item != null && !String.IsNullOrEmpty(item.image))
            {
                App.ImageString = item.image;
                await Navigation.PushAsync(new WebViewImage());
            }
        }

        /// <summary>
        /// Only an exact "NO" in StorageMethod.FreeUser takes the purchase path. Any other value,
        /// including null, asks the user and opens the login page on Yes.
        /// </summary>
        public async void PurchaseButtonclick(object sender, EventArgs e)
        {
            if (StorageMethod.FreeUser == "NO")
            {
                // The row's Data comes from the button's CommandParameter, so the template must
                // bind it, or the cast and the field access fail.
                var _Data = (Data)(sender as Button).CommandParameter;

                // Purchased rows do nothing here. Only unpurchased rows open the detail page,
                // keyed by comic_id instead of id.
                if (_Data.purchaseText != " " + AppResources.Purchased + " ")
                {
                    await Navigation.PushAsync(new Views.Menu.CartoonDetailPage.CartoonDetails(_Data.comic_id.ToString()));
                }
            }
            else
            {
                bool isOptionsSelected = await DisplayAlert(AppResources.Options, AppResources.OptionMessage, AppResources.Yes, "No");

                if (isOptionsSelected)
                {
                    App.CurrentInstance.LoadLoginPage();
                }
            }
        }

        #endregion
    }
}
