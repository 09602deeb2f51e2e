/*
 * Fetches the most-viewed comic listing for the logged-in user when the page is constructed, then
 * shows the results in the lstCartoons list or, if there are none, in a no-record grid. The fetch
 * builds a request from the app language and the logged-in user's id and awaits the API. It then
 * copies each returned item into a new Data object with a sequence label and formatted view-count
 * text. Finally it binds the filled collection to the list; every failure branch shows
 * grdNoRecordFound instead, and most also show a snackbar message.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CartoonApp.APIs.APICalls;
using static CartoonApp.APIs.Models.get_comicListing;
using CartoonApp.CustomControls;
using CartoonApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MostViewedPage : ContentPage
    {
        GetApi objgetApi;
        /// <summary>
        /// A new collection is built on each successful load rather than cleared and refilled.
        /// </summary>
        ObservableCollection<Data> observLstData;

        public MostViewedPage()
        {
            InitializeComponent();
            // The returned task is not awaited, so the constructor returns and the page can appear
            // while the request is still in flight.
            MostcomicListing_Get();

        }

        void CartoonImage_Tapped(object sender, EventArgs e)
        {
        }

        // MostcomicListing_Get Api call

        async Task MostcomicListing_Get()
        {
            objgetApi = new GetApi();
            // The loading indicator is hidden at one of two points, depending on which Status
            // branch runs.
            Loading.IsLoading(true);

            var request = new APIs.Models.get_comicListing.MostViewed();
            request.language = AppConstants.Language;
            request.subscribed = true;
            request.user_id = App.objLoggedInUser.user_id;

            var response = await objgetApi.MostViewAPI(request);
            // Status reports whether the call itself succeeded, while Response.status separately
            // carries the server's own success flag.
            if (response.Status)
            {

                Loading.IsLoading(false);
                grdNoRecordFound.IsVisible = false;

                if (response.Response != null)
                {

                    if (response.Response.status)
                    {
                        if (response.Response.data.Count >0)
                        {
                            observLstData = new ObservableCollection<Data>();
                            for(int i = 0; i < response.Response.data.Count; i++)
                            {
                                Data objData = new Data();
                                objData.id = response.Response.data[i].id;
                                objData.image = response.Response.data[i].image;
                                objData.title = response.Response.data[i].title;
                                // For example, id 12 and title "Cat" give "12~Cat".
                                objData.id_title = response.Response.data[i].id.ToString() + "~"+ response.Response.data[i].title;
                                // The label is zero-based, so the first item reads "#0".
                                objData.commicSequence = "#" + i.ToString();
                                string viewCount = Convert.ToString(response.Response.data[i].view_count);
                                // A null, empty or whitespace count falls through to the "0 " text
                                // below.
                                if (!string.IsNullOrWhiteSpace(viewCount))
                                {
                                    if (viewCount != "0")
                                    {
                                        // For example, a count of 250 becomes "250 " followed by
                                        // the localized Times resource.
                                        objData.view_count = response.Response.data[i].view_count + " " + CartoonApp.Resources.AppResources.Times;

                                    }
                                    else {
                                        objData.view_count = "0 " + CartoonApp.Resources.AppResources.Times;
                                    }
                                }
                                else
                                {
                                    objData.view_count = "0 " + CartoonApp.Resources.AppResources.Times;
                                }
                                

                                observLstData.Add(objData);
                            }
                            lstCartoons.ItemsSource = null;
                            lstCartoons.ItemsSource = observLstData;

                        }
                        else
                        {
                            // A successful reply with an empty data list shows the no-record grid
                            // along with the server's message.
                            grdNoRecordFound.IsVisible = true;
                            new ShowSnackbar(response.Response.message);                           
                        }
                    }
                    else
                    {
                        grdNoRecordFound.IsVisible = true;
                        new ShowSnackbar(response.Response.message);
                    }

                }
                else
                {
                    // A null Response shows the grid without any snackbar.
                    grdNoRecordFound.IsVisible = true;
                }

            }
            else
            {
                Loading.IsLoading(false);
                grdNoRecordFound.IsVisible = true;
                // This shows the call-level message, not a server message, since no Response is
                // used here.
                new ShowSnackbar(response.Message);


            }
        }
    }
}
