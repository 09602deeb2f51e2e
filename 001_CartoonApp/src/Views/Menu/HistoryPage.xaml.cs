/*
 * Loads the comics for one date and shows them in a list, from which a tapped comic opens in an
 * image viewer page. The date is fixed when the page is built, and every time the page appears it
 * sets the title and asks the API for that date's listing, rebuilding the list from the reply. A
 * failed call, a null reply, a false status or an empty list leaves the no-record grid visible.
 * Tapping passes the comic's image to the viewer through the static App.ImageString.
 */
using CartoonApp.APIs.APICalls;
using CartoonApp.APIs.Models;
using static CartoonApp.APIs.Models.get_comicListing;
using static CartoonApp.APIs.Models.get_historyDetail;
using CartoonApp.CustomControls;
using CartoonApp.Resources;
using CartoonApp.Utilities;
using CartoonApp.Views.Detail;
using FFImageLoading.Forms;
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryPage : ContentPage
    {
        GetApi objgetApi;
        DateTime SelectedDate;
        ObservableCollection<Data> observLstData;
        public HistoryPage(DateTime objSelected)
        {
            InitializeComponent();
            this.SelectedDate = objSelected;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Title = AppResources.Sidemenu_History;
            get_TakeHistoricalData(SelectedDate);
        }
        async void CartoonImage_Tapped(object sender, EventArgs e)
        {
            // The sender is cast straight to StackLayout, so the tap gesture must sit on a
            // StackLayout whose BindingContext is a Data item; any other sender type throws here.
            Data objData = ((StackLayout)sender).BindingContext as Data;
            if (objData != null)
            {
                // The title is cleared before the push, and OnAppearing sets it again and reloads
                // the list when the user comes back.
                Title = "";
                // The viewer page gets no constructor argument, so this static value must be set
                // before the push.
                App.ImageString = objData.image;
                await Navigation.PushAsync(new WebViewImage());

            }
        }
        #region Get Historical Data
        async void get_TakeHistoricalData(DateTime dateTime)
        {
            objgetApi = new GetApi();
            Loading.IsLoading(true);
            // The date is sent as a two-digit day, a two-digit month and a four-digit year, joined
            // by hyphens. The subscribed flag is always "yes".
            comicListing objHisobj = new comicListing()
            {
                user_id = App.objLoggedInUser.user_id.ToString(),
                language = AppConstants.Language,
                subscribed = "yes",
                SelectedDate = dateTime.ToString("dd-MM-yyyy")

            };
            RepsonseResult<get_historyDetail.RootObject> response = await objgetApi.historyComicListing(objHisobj);
            if (response.Status)
            {
                Loading.IsLoading(false);
                grdNoRecordFound.IsVisible = false;
                if (response.Response != null)
                {
                    // If the status is false or the data is empty, the no-record grid is shown
                    // along with the server's message.
                    if (response.Response.status && response.Response.data.Count > 0)
                    {
                        observLstData = new ObservableCollection<Data>();
                        for (int i = 0; i < response.Response.data.Count; i++)
                        {
                            Data objLstdata = new Data();
                            objLstdata.id = response.Response.data[i].id;
                            objLstdata.image =response.Response.data[i].image ;
                            objLstdata.view_count = response.Response.data[i].view_count;
                            objLstdata.title = response.Response.data[i].title;
                            // The id and title are joined with a tilde, so id 7 and title "Cat"
                            // give "7~Cat".
                            objLstdata.id_title = response.Response.data[i].id.ToString() + "~" + response.Response.data[i].title;
                            observLstData.Add(objLstdata);
                        }
                        // Setting ItemsSource to null first makes the list rebind even when the
                        // same page is reloaded.
                        lstCartoons.ItemsSource = null;
                        lstCartoons.ItemsSource = observLstData;
                    }
                    else
                    {
                        grdNoRecordFound.IsVisible = true;
                        new ShowSnackbar(response.Response.message);
                    }
                }
                else
                {
                    // A null reply shows the grid without a snackbar, because there is no message
                    // to show.
                    grdNoRecordFound.IsVisible = true;
                }
            }
            else
            {
                // The spinner is hidden here as well, so it stops on failure as it does on
                // success.
                Loading.IsLoading(false);
                grdNoRecordFound.IsVisible = true;
                new ShowSnackbar(response.Message);
            }
        }
        #endregion
    }
}
