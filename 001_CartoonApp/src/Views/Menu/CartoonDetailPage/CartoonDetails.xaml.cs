/*
 * Shows one comic's title and price on a Xamarin.Forms page for the id passed to the constructor.
 * The details are fetched each time the page appears, and the proceed handler passes the id and
 * the shown price on to the next page.
 */
using CartoonApp.APIs.APICalls;
using CartoonApp.CustomControls;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Menu.CartoonDetailPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartoonDetails : ContentPage
    {
        #region Private Properties

        GetApi objgetApi;
        String catID;

        #endregion

        #region Constructor

        public CartoonDetails(string selectedID)
        {
            InitializeComponent();
            // The id is kept so that both the detail request and the proceed navigation use it.
            catID = selectedID;
        }
        #endregion

        #region Method

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, including a return from the pushed page, so the
            // labels are refetched each time.
            await ComicDetails();
        }

        public async void actionProccedClick(object sender, EventArgs e)
        {
            // This passes whatever lblPrice holds right now, so a failed fetch or a missing price
            // forwards the label's earlier text.
            await Navigation.PushAsync(new BasicInfoPage(catID, lblPrice.Text));
        }

        private async Task ComicDetails()
        {

            objgetApi = new GetApi();
            Loading.IsLoading(true);
            var result = await objgetApi.comicDetail(new APIs.Models.get_comicDetail.comicDetail
            {
                cat_id = catID

            });
            if (result.Status == true)
            {
                // The loading indicator is hidden in both branches, once the request has returned.
                Loading.IsLoading(false);


                // Each field is checked on its own, so a missing name or price leaves that label
                // as it was.
                if (result.Response.data != null)
                {
                    if (result.Response.data.name != null)
                    {
                        lblTitle .Text = result.Response.data.name.ToString();
                    }
                    if (result.Response.data.price != null)
                    {
                        lblPrice .Text = result.Response.data.price.ToString();
                    }
                }
            }
            else
            {
                Loading.IsLoading(false);
            }

        }
        #endregion
    }
}
