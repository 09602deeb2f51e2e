/*
 * Backs a side menu page whose layout comes from XAML that is compiled at build time, and exposes
 * its named labels and its grid to code outside the page through read-only properties. Each
 * property returns the element that InitializeComponent bound to a XAML name, so the properties
 * depend on the constructor having run first.
 */
namespace CartoonApp.Views.Menu
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SidemenuMaster : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Creating the page loads the XAML layout, and nothing else is set up here.
        /// </summary>
        public SidemenuMaster()
        {
            // Fills the named element fields from the XAML. Until this runs those fields are null,
            // so each property below would return null.
            InitializeComponent();
        }

        /// <summary>
        /// Returns the same Label instance that the page shows, so changes made through it show up
        /// on the menu itself.
        /// </summary>
        public Xamarin.Forms.Label lblHome_Label
        {
            get
            {
                return lblHome;
            }
        }

        public Xamarin.Forms.Label lblSubscribe_Label
        {
            get
            {
                return lblSubscribe;
            }
        }

        public Xamarin.Forms.Label lblContactUs_Label
        {
            get
            {
                return lblContactUs;
            }
        }

        public Xamarin.Forms.Label lbl_Login
        {
            get
            {
                return lblLogin;
            }
        }

        public Xamarin.Forms.Label lbl_MostViewed
        {
            get
            {
                return lblMostViewed;
            }
        }

        public Xamarin.Forms.Label lbl_History
        {
            get
            {
                return lblHistory;
            }
        }

        public Xamarin.Forms.Label lbl_Profile
        {
            get
            {
                return lblProfile;
            }
        }

        /// <summary>
        /// The property name and the field name differ here, so the XAML element must keep the name
        /// lblSetting.
        /// </summary>
        public Xamarin.Forms.Label lbl_Settings
        {
            get
            {
                return lblSetting;
            }
        }

        public Xamarin.Forms.Label lbl_Logout
        {
            get
            {
                return lblLogOut;
            }
        }

        public Xamarin.Forms.Label lbl_Wallpaper
        {
            get
            {
                return lblWallpaper;
            }
        }

        public Xamarin.Forms.Label lbl_Delete_Account
        {
            get
            {
                return lblDeleteAccount;
            }
        }

        public Xamarin.Forms.Label lblShare_Label
        {
            get
            {
                return lblShare;
            }
        }

        public Xamarin.Forms.Label lblRate_Label
        {
            get
            {
                return lblRate;
            }
        }

        public Xamarin.Forms.Label lblHelp_Label
        {
            get
            {
                return lblHelp;
            }
        }

        /// <summary>
        /// Returns the grid that is bound to the XAML name gridSideMenu.
        /// </summary>
        public Xamarin.Forms.Grid gridSide
        {
            get
            {
                return gridSideMenu;
            }
        }
    }
}
