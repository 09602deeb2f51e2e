/*
 * Loads wallpaper image URLs from a web API each time the page appears, wraps each URL in a
 * WallPaperImage and binds the results to the list view. Tapping an item passes its URL through
 * App.ImageString and opens WebViewImage. A button on each row downloads the image through the
 * platform IDownloader and reports the result in an alert. The loading indicator is switched on
 * before each network call and off on each handled outcome, and API errors appear in a snackbar.
 */
using CartoonApp.APIs.APICalls;
using CartoonApp.APIs.Models;
using CartoonApp.CustomControls;
using CartoonApp.Interfaces;
using CartoonApp.Views.Detail;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CartoonApp.Views.Wallpaper
{
    /// <summary>
    /// This page shows list of Wallpapers
    /// </summary>
    public partial class WallpaperPage : ContentPage
    {
    
        /// <summary>
        /// Instance of API Class for this page
        /// </summary>
        GetApi objgetApi;

        /// <summary>
        /// Instance of IDownloader for downloading the wallpaper
        /// </summary>
        readonly IDownloader downloader = DependencyService.Get<IDownloader>();

        /// <summary>
        /// Instance of Observable Collection for Wallpaper data
        /// </summary>
        ObservableCollection<WallPaperImage> observLstData;

        /// <summary>
        /// Initialize all controls
        /// 
        /// </summary>
        public WallpaperPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// As page open, it loads the wallpapers and set to listview
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing returns before loading finishes; because this runs on every appearance,
            // coming back from the detail page reloads the list.
            ListOfWallPapers_Get();
        }

        /// <summary>
        /// Handle the tap event of wallpaper listview item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public async void CartoonWallpaper_Tapped(object sender, ItemTappedEventArgs e)
        {
            var item = e.Item as WallPaperImage;

            if (item != null)
            {
                if (!string.IsNullOrEmpty(item.WallPaperURL))
                {
                    // App.ImageString is shared static state read by WebViewImage, so it must be
                    // set before the page is pushed.
                    App.ImageString = item.WallPaperURL;
                    await Navigation.PushAsync(new WebViewImage());
                }
            }
        }

        /// <summary>
        /// Get list of all wallpapers
        /// </summary>
        private async Task ListOfWallPapers_Get()
        {
            Loading.IsLoading(true);
            objgetApi = new GetApi();
            (string, string) response = await Task.Run(() => objgetApi.CallToGetListofWallpapers());

            // The call returns the response body and a status text; only the exact string "OK"
            // counts as success, and any other status text is shown to the user as it is.
            if (response.Item2 == "OK")
            {
                // A new collection is built on each load, so earlier items are replaced rather
                // than appended to.
                observLstData = new ObservableCollection<WallPaperImage>();
                // Deserializing, filling the collection and assigning ItemsSource all run on the
                // main thread.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    get_wallpaperList getWallpaper = JsonConvert.DeserializeObject<get_wallpaperList>(response.Item1.ToString());

                    // Both a true status and a non-null URL list are required; an empty list still
                    // takes this branch and shows an empty list view.
                    if (getWallpaper.status == true && getWallpaper.image_url != null)
                    {
                        Loading.IsLoading(false);
                        foreach (string item in getWallpaper.image_url)
                        {
                            // TotalDownloads is the fixed text "10" for every item and does not
                            // come from the API.
                            WallPaperImage wallpaperdata = new WallPaperImage()
                            {
                                TotalDownloads = "10",
                                WallPaperURL = item
                            };
                            observLstData.Add(wallpaperdata);
                        }
                        // The collection is assigned once it is fully filled, so the list view
                        // binds to the complete set.
                        lstWallpapers.ItemsSource = observLstData;
                    }
                    else
                    {
                        Loading.IsLoading(false);
                        var snackbarDone = new ShowSnackbar(getWallpaper.message);
                    }
                });
            }
            else
            {
                Loading.IsLoading(false);
                var snackbarErr = new ShowSnackbar(response.Item2.ToString());
            }
        }

        private void actionDownload(object sender, EventArgs e)
        {
            // The button's CommandParameter carries the WallPaperImage of the row it belongs to.
            var Items = (WallPaperImage)(sender as Button).CommandParameter;
            if (Items != null && Items.WallPaperURL != null)
            {
                // Removing the handler before adding it keeps exactly one subscription, so
                // repeated taps raise a single alert per finished download.
                downloader.OnFileDownloaded -= OnFileDownloaded;
                downloader.OnFileDownloaded += OnFileDownloaded;
                Loading.IsLoading(true);
                downloader.DownloadFile(Items.WallPaperURL, "Cartoon Corner");
            }
        }

        void OnFileDownloaded(object sender, DownloadEventArgs e)
        {
            // The indicator is cleared for both saved and failed downloads before the alert is
            // shown.
            Loading.IsLoading(false);
            if (e.FileSaved)
            {
                DisplayAlert("Cartoon Corner", "File Saved Successfully", "Close");
            }
            else
            {
                DisplayAlert("Cartoon Corner", "Error while saving the file", "Close");
            }
        }
    }
}
