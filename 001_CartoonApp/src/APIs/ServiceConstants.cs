/*
 * Builds every web service URL by appending an endpoint path to one base URL. Each property
 * recomputes its string on every read. Some URLs are complete as they stand, some end in '?' or
 * '=' so the caller appends a query or a value, and some hold {0}-style placeholders meant for
 * string.Format.
 */
using System;

namespace CartoonApp.APIs
{
    public class ServiceConstants
    {
        /// <summary>
        /// Read once when the class is first used, so changing CARTOON_API_URL afterwards has no
        /// effect. The value is joined to the paths with no separator and must end with '/': a base
        /// of X/ gives X/login.php.
        /// </summary>
        public static readonly String BaseApiUrl = Environment.GetEnvironmentVariable("CARTOON_API_URL") ?? "https://comics.example/wp-content/themes/comicpress/webservices/";

        #region Members API


        public static String login
        {
            get { return BaseApiUrl + "login.php"; }
        }

        public static String registration
        {
            get { return BaseApiUrl + "registration.php"; }
        }

        public static String Forgot
        {
            get { return BaseApiUrl + "forgot_password.php"; }
        }

        public static String updateProfile
        {
            get { return BaseApiUrl + "update_profile.php"; }
        }

        public static String updatesetting
        {
            get { return BaseApiUrl + "settings.php"; }
        }

        public static String MostViewed
        {
            get { return BaseApiUrl + "comicListingsort.php"; }
        }

        public static String comicListing
        {
            get { return BaseApiUrl + "comicListingNew.php?"; }
        }

        public static String comicSubCategory
        {
            get { return BaseApiUrl + "comicDetail.php?cat_id={0}&subscribed={1} "; }
        }

        public static String comicDetail
        {
            get { return BaseApiUrl + "comicDetailbyid.php?{0}"; }
        }

        public static String promotionalMessage
        {
            get { return BaseApiUrl + "promotionalMessage.php?language="; }
        }
      public static String getListOfWallPapers
        {
            get { return BaseApiUrl + "imageListingByCategory.php?"; }
        }

        public static String ForgotPassword
        {
            get { return BaseApiUrl + "forgot_password.php?email="; }
        }


        public static String PurchaseAPI
        {
            get { return BaseApiUrl + "order.php?{0}"; }
        }

        public static String GetSettings
        {
            get { return BaseApiUrl + "get_settings.php?{0}"; }
        }

        public static String historyComicListing
        {
            // Four placeholders filled in order with user id, subscribed flag, language and date;
            // string.Format with fewer than four arguments throws FormatException.
            get { return BaseApiUrl + "historyComicListing.php?user_id={0}&subscribed={1}&language={2}&date={3}"; }
        }

        public static String GetComicDays
        {
            get { return BaseApiUrl + "comicListingDay.php?{0}"; }
        }

        public static String DeleteAccount
        {
            get { return BaseApiUrl + "delete_user.php"; }
        }
	
	
        #endregion Members API
    }
}
