/*
 * Shows the subcategories of one comic category as a tappable list and opens a tapped item's image
 * in a web view page. The constructor stores the category id and starts the fetch without awaiting
 * it, so the list fills in after the page is built. The loading indicator is switched off on both
 * the success and the failure status paths. Each response item is copied into a new subData, with
 * a combined id~title field, before the list is bound.
 */
using CartoonApp.APIs.APICalls;
using static CartoonApp.APIs.Models.get_comicSubCategory;
using CartoonApp.CustomControls;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CartoonApp.Resources;

namespace CartoonApp.Views.HistorySubCategory
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistorySubCategoryPage : ContentPage
    {
        ObservableCollection<subData> observLstData;
        GetApi objgetApi;
        string catID;

        /// <summary>
        /// catID has to be assigned before get_SubCategoryData is called, because the request reads
        /// it.
        /// </summary>
        public HistorySubCategoryPage(string id)
        {
            InitializeComponent();
            catID = id;
            get_SubCategoryData();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Title = AppResources.Sidemenu_HistorySubCategory;
        }
        #region -------------buddinish Action-------------
        /// <summary>
        /// Acts only when the tapped layout's binding context is a subData. The image is passed to
        /// the next page through the static App.ImageString.
        /// </summary>
        private async void CartoonImage_Tapped(object sender, EventArgs e)
        {
            var tapstack = sender as StackLayout;
            var stackdata = tapstack.BindingContext as subData;
            if (stackdata!=null)
            {
                // The title is cleared before navigating away, and OnAppearing sets it again when
                // the user comes back to this page.
                Title = "";
                App.ImageString = stackdata.image;
                await Navigation.PushAsync(new Detail.WebViewImage());
            }
        }
        #endregion
        #region-------------webservices-------------
        async void get_SubCategoryData()
        {
            objgetApi = new GetApi();
            Loading.IsLoading(true);

            var data = await objgetApi.subCategoryOfComicListing(new comicSubCategoryListing { subscribed = "yes",cat_id= catID });
            if (data.Status)
            {
                Loading.IsLoading(false);
                grdNoRecordFound.IsVisible = false;
                if (data.Response != null)
                {
                    // An empty data list is handled like a failed lookup: the no-record grid is
                    // shown along with the server's message.
                    if (data.Response.status && data.Response.data.Count > 0)
                    {
                        observLstData = new ObservableCollection<subData>();
                        for (int i = 0; i < data.Response.data.Count; i++)
                        {
                            subData subDa = new subData();
                            subDa.id = data.Response.data[i].id;
                            subDa.image = data.Response.data[i].image;
                            subDa.title = data.Response.data[i].title;
                            // For example, id "7" and title "Mars" give "7~Mars".
                            subDa.id_title = data.Response.data[i].id + "~" + data.Response.data[i].title;

                            observLstData.Add(subDa);
                        }
                        // Sets ItemsSource to null before assigning the new collection, so the
                        // list is rebound from scratch.
                        lstCartoons.ItemsSource = null;
                        lstCartoons.ItemsSource = observLstData;
                    }
                    else
                    {
                        grdNoRecordFound.IsVisible = true;
                        new ShowSnackbar(data.Response.message);
                    }
                }
                else
                {
                    grdNoRecordFound.IsVisible = true;
                }
            }
            else
            {
                Loading.IsLoading(false);
                grdNoRecordFound.IsVisible = true;
                new ShowSnackbar(data.Message);
            }
        }
        #endregion
    }
}
