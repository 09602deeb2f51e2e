/*
 * A detail page that splits its argument into a category id and a page title, and raises a shared
 * flag marking that a detail page was opened. When it appears, it checks for an internet
 * connection unless the app is resuming, and reports errors through a snackbar. It records its
 * latest allocated size, and tapping an image opens the address stored in that image's ClassId.
 */
using CartoonApp.APIs.APICalls;
using CartoonApp.CustomControls;
using CartoonApp.Resources;
using CartoonApp.Utilities;
using FFImageLoading;
using FFImageLoading.Forms;
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartoonDetail_demo2 : ContentPage
    {
        int totalImages;
        string CartoonCategoryId;
        GetApi objgetApi = new GetApi();
        ObservableCollection<CachedImage> MyImageSource = new ObservableCollection<CachedImage>();
        double _height = 0, _width = 0;

        public CartoonDetail_demo2(string id_title)
        {
            InitializeComponent();
            AppConstants.IsComeFromDetail = true;

            // The argument needs at least one '~': "12~Heroes" gives the id "12" and the title
            // "Heroes", while a string without '~' makes arr[1] throw.
            string[] arr = id_title.Split('~');
            CartoonCategoryId = arr[0];
            Title = arr[1];
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // On resume the page skips the connectivity check and the loading indicator.
                if (!AppConstants.IsAppResume)
                {
                    if (!Common.IsInternetConnected())
                    {
                        new ShowSnackbar(AppResources.Validation_InternetConnectionError);
                        return;
                    }

                    Loading.IsLoading(true);

                    Loading.IsLoading(false);
                }
            }
            catch (Exception ex)
            {
                Loading.IsLoading(false);
                new ShowSnackbar(ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            _height = height;
            _width = width;
        }

        void Tap_Tapped(object sender, EventArgs e)
        {
            CachedImage img = sender as CachedImage;
            // An empty ClassId means the image has no link; otherwise it must be an absolute URI,
            // or the Uri constructor throws.
            if (!string.IsNullOrEmpty(img.ClassId))
            {
                Device.OpenUri(new Uri(img.ClassId));
            }
        }
    }
}
