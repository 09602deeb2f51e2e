/*
 * Posts a request object as JSON to a URL and reads the reply into a chosen type. The file also
 * holds the profile request, user and generic reply shapes used with it. PostApiProcess turns any
 * reply other than 200 OK into a WebException, and InternetExceptionCheckMethod turns such
 * failures into a message and a false flag for the screen.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using CartoonApp.Resources;
using Newtonsoft.Json;
using RestSharp;

namespace CartoonApp.APIs.Models.ResultModel.LoginResult
{
    #region "POST MODEL"
    public class get_user_profile
    {
        public string userid { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }

    #endregion

    #region "RESPONSE MODEL"

    public class RootObject
    {
        public int id { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string facebookid { get; set; }
        public string goolgeid { get; set; }
        public string password { get; set; }
        public string image { get; set; }
        public string mobile_no { get; set; }
        public string two_factor_auth { get; set; }
    }

    public class RepsonseResult<T>
    {
        public string status { get; set; }
        public string message { get; set; }
        public T result { get; set; }
    }

    #endregion

    public class ApplicationConstants
    {
        /// <summary>
        /// Read from ServiceConstants on every access rather than copied.
        /// </summary>
        public static String base_url
        {
            get { return ServiceConstants.BaseApiUrl; }
        }
    }

    public class APIProcessData
    {
        public static async Task<TResponse> PostApiProcess<TRequest, TResponse>(TRequest request, string url)
        {
            var client = new RestClient(url);
            var request1 = new RestRequest(Method.POST);
            request1.AddParameter("application/json", JsonConvert.SerializeObject(request), ParameterType.RequestBody);
            IRestResponse response = await client.ExecuteAsync(request1);
            // Only 200 passes, so a 201 or 204 throws too. A transport failure also lands here,
            // with ErrorMessage as the text.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new WebException(response.ErrorMessage ?? response.StatusCode.ToString());
            }
            return JsonConvert.DeserializeObject<TResponse>(response.Content);
        }
    }

    public class InternetExceptionCheck
    {
        public static (string, bool) InternetExceptionCheckMethod(Exception e)
        {
            // JsonException is the Newtonsoft type here, so a reply that fails to deserialize in
            // PostApiProcess is also reported as a connection error.
            if (e is WebException || e is HttpRequestException || e is JsonException)
            {
                return (AppResources.Validation_InternetConnectionError, false);
            }
            return (e.Message, false);
        }
    }
}
