/*
 * Wraps each backend endpoint in one method, and every call is an HTTP GET. Most methods build a
 * CustomRequest from a ServiceConstants address and then await ServiceResponse for a typed
 * RepsonseResult. The request data gets there in one of two ways: the model is attached with
 * AddObjectAsParameter, or a hand-built query is formatted into the address template. The three
 * Call… methods instead use RestSharp synchronously and hand back the raw body and status text for
 * the caller to parse. No state is kept between calls; only getSetting reads shared state, the
 * logged-in user held on App.
 */
using System;
using System.Threading.Tasks;
using CartoonApp.APIs.HelperClasses;
using System.Net;
using System.Net.Http;
using Xamarin.Forms;
using RestSharp;
using CartoonApp.APIs.Models;

namespace CartoonApp.APIs.APICalls
{
    public class GetApi
    {
        /// <summary>
        /// The next five methods follow the same pattern: the endpoint is fixed, the model supplies
        /// the parameters, and turning the reply into RootObject is left to ServiceResponse.
        /// </summary>
        public async Task<RepsonseResult<get_login.RootObject>> login(get_login.login request)
        {
            CustomRequest request1 = new CustomRequest(ServiceConstants.login, HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_login.RootObject>();
        }

        public  async Task<RepsonseResult<get_registration.RootObject>> registration(get_registration.registration request)
        {
            CustomRequest request1 = new CustomRequest(ServiceConstants.registration, HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_registration.RootObject>();
        }

        public async Task<RepsonseResult<get_forgotDetail.RootObject>> Forgotpass(get_forgotDetail.ForgotPass request)
        {
            CustomRequest request1 = new CustomRequest(ServiceConstants.Forgot, HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_forgotDetail.RootObject>();
        }

        public async Task<RepsonseResult<get_profileDetail.RootObject>> updateProfile(get_profileDetail.ProfileData request)
        {
            CustomRequest request1 = new CustomRequest(ServiceConstants.updateProfile, HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_profileDetail.RootObject>();
        }

        public async Task<RepsonseResult<get_settingDetail.RootObject>> updateSetting(get_settingDetail.settingData request)
        {
            CustomRequest request1 = new CustomRequest(ServiceConstants.updatesetting, HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_settingDetail.RootObject>();
        }

        public async Task<RepsonseResult<get_comicListing.RootObject>> MostViewAPI(get_comicListing.MostViewed request)
        {
            CustomRequest request1 = new CustomRequest(ServiceConstants.MostViewed, HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_comicListing.RootObject>();
        }

        /// <summary>
        /// Blocks the calling thread until the reply arrives, since client.Execute is the
        /// synchronous RestSharp call. The comicListing constant must already hold everything up to
        /// the query, because "user_id=" is appended directly; for example userID "5", isSubScribe
        /// "1", lauguage "en" and day "Mon" append
        /// "user_id=5&amp;subscribed=1&amp;language=en&amp;day=Mon".
        /// </summary>
        public (string, string) CallToCommicList(string userID, string isSubScribe, string lauguage, string day)
        {
            var client = new RestClient(ServiceConstants.comicListing +
                                        "user_id=" + userID +
                                        "&subscribed=" + isSubScribe +
                                        "&language=" + lauguage +
                                        "&day=" + day);

            var request = new RestRequest(Method.GET);

            request.AddHeader("postman-token", "a4e4abd8-7cc1-5eca-3571-d2a23e9412dc");
            request.AddHeader("cache-control", "no-cache");
            IRestResponse response = client.Execute(request);
            // Item1 is the raw response body and Item2 is the HttpStatusCode enum name, such as
            // "OK" rather than "200", so callers compare against names.
            return (response.Content, response.StatusCode.ToString());
        }

        /// <summary>
        /// The language value is appended straight after the promotionalMessage constant, so that
        /// constant must already contain everything that comes before the value.
        /// </summary>
        public (string, string) CallToPromotionalMessage(string language)
        {
            var client = new RestClient(ServiceConstants.promotionalMessage + language);

            var request = new RestRequest(Method.GET);

            request.AddHeader("postman-token", "a4e4abd8-7cc1-5eca-3571-d2a23e9412dc");
            request.AddHeader("cache-control", "no-cache");
            IRestResponse response = client.Execute(request);
            return (response.Content, response.StatusCode.ToString());
        }

        public async Task<RepsonseResult<get_historyDetail.RootObject>> historyComicListing(get_comicListing.comicListing request)
        {
            // The model is not attached as parameters here; its four fields fill the template's
            // placeholders {0} to {3} in this order: user_id, subscribed, language, SelectedDate.
            CustomRequest request1 = new CustomRequest(string.Format(ServiceConstants.historyComicListing, request.user_id, request.subscribed, request.language, request.SelectedDate), HttpMethod.Get);
            return await request1.ServiceResponse<get_historyDetail.RootObject>();
        }

        public async Task<RepsonseResult<get_comicListing.RootObject>> subCategoryOfComicListing(get_comicSubCategory.comicSubCategoryListing request)
        {
            // Values are formatted into the template and the model is also attached with
            // AddObjectAsParameter, so data reaches the request through both routes.
            CustomRequest request1 = new CustomRequest(string.Format(ServiceConstants.comicSubCategory, request.cat_id, request.subscribed, request.subscribed), HttpMethod.Get);
            request1.AddObjectAsParameter(request);
            return await request1.ServiceResponse<get_comicListing.RootObject>();
        }

        public async Task<RepsonseResult<get_comicDetail.RootObject>> comicDetail(get_comicDetail.comicDetail request)
        {
            // The model's cat_id is sent under the key comic_id, and the finished pair replaces
            // the template's {0}; for example cat_id 12 gives "comic_id=12".
            var requestStr = "comic_id=" + request.cat_id;
            CustomRequest request1 = new CustomRequest(string.Format(ServiceConstants.comicDetail, requestStr), HttpMethod.Get);
            return await request1.ServiceResponse<get_comicDetail.RootObject> ();
        }

        public async Task<RepsonseResult<ge_purchaseDetails.RootObject>> PurchaseAPICall(ge_purchaseDetails.purchaseDetails request)
        {
            // Free-text fields go through WebUtility.UrlEncode, so a space becomes "+" and "&"
            // becomes "%26" and cannot split the query; for example city "New York" is sent as
            // "New+York". user_id and product_id go in as they are.
            var requestStr = "user_id=" + request.user_id +
                             "&name=" + WebUtility.UrlEncode(request.name) +
                             "&email=" + WebUtility.UrlEncode(request.email) +
                             "&city=" + WebUtility.UrlEncode(request.city) +
                             "&delivery_address=" + WebUtility.UrlEncode(request.delivery_address) +
                             "&transactionid=" + WebUtility.UrlEncode(request.transactionid) +
                             "&product_id=" + request.product_id;
            CustomRequest request1 = new CustomRequest(string.Format(ServiceConstants.PurchaseAPI, requestStr), HttpMethod.Get);
            return await request1.ServiceResponse<ge_purchaseDetails.RootObject>();
        }

        public async Task<RepsonseResult<get_settingDetail.RootObject>> getSetting()
        {
            // Reads the user id from App.objLoggedInUser, so this may only run after that object
            // has been set; if it is null, dereferencing it throws NullReferenceException.
            string requestStr = "user_id=" + App.objLoggedInUser.user_id.ToString();
            CustomRequest request1 = new CustomRequest(string.Format(ServiceConstants.GetSettings, requestStr), HttpMethod.Get);
            return await request1.ServiceResponse<get_settingDetail.RootObject>();
        }

        public async Task<RepsonseResult<get_ComicDays.ComicDaysData>> getComicDays(get_ComicDays.ComicDaysPostResponse  request)
        {
            // Example: language "en" and subscribed "1" give "language=en&subscribed=1", which is
            // formatted into the GetComicDays template.
            string requestStr = "language=" + request.language + 
                       "&subscribed=" + request.subscribed;
            CustomRequest request1 = new CustomRequest(string.Format(ServiceConstants.GetComicDays, requestStr), HttpMethod.Get);
            return await request1.ServiceResponse<get_ComicDays.ComicDaysData>();
        }

        /// <summary>
        /// Same synchronous RestSharp pattern as CallToCommicList, but it takes no parameters and
        /// uses the wallpaper list address as it is.
        /// </summary>
        public (string, string) CallToGetListofWallpapers()
        {
            var client = new RestClient(ServiceConstants.getListOfWallPapers);

            var request = new RestRequest(Method.GET);

            request.AddHeader("postman-token", "a4e4abd8-7cc1-5eca-3571-d2a23e9412dc");
            request.AddHeader("cache-control", "no-cache");
            IRestResponse response = client.Execute(request);
            return (response.Content, response.StatusCode.ToString());
        }
    }
}
