using System;
using System.Net;
using CartoonApp.Helper;
using CartoonApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CartoonApp.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewImage : ContentPage
    {
        private string strImageLink;
        public string Html { get; set; }
        public WebViewImage()
        {
            InitializeComponent();
            if (App.isFromNotification == true)
            {
                NavigationPage.SetHasNavigationBar(this, false);
                // Clearing the flag here means only the page built right after a notification
                // opens gets the back button and date/time strip; later pages take the else
                // branch.
                App.isFromNotification = false;
                btnBack.IsVisible = true;
                gridDateTime.IsVisible = true;
                lblCurrentDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                // The "hh" format gives a 12-hour clock, with "tt" adding the AM/PM marker.
                lblCurrentTime.Text = DateTime.Now.ToString("hh:mm:ss tt");
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    gridDateTime.IsVisible = false;
                    lblCurrentDate.Text = "";
                    lblCurrentTime.Text = "";
                });
                btnBack.IsVisible = false;
            }
            strImageLink = App.ImageString;
            // WebUtility.HtmlEncode turns a double quote in the link into &quot;, so the link
            // cannot close the src attribute early. height='100%' fits the image to the page
            // height.
            SourceValue.Html = "<html><body style='overflow - y: hidden; overflow - x: scroll;'><img height='100%' src=\"" + WebUtility.HtmlEncode(strImageLink) + "\"></body></html>";
            webData.Source = SourceValue;
        }

        private void actionBack(object sender, EventArgs e)
        {
            // The resume flag is cleared before the home page is loaded.
            Utilities.AppConstants.IsAppResume = false;
            App.CurrentInstance.LoadHomePage();
        }

    }
}
