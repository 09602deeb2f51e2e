/*
 * Builds and sends one HTTP call to the comics web service and turns the reply into a typed
 * RepsonseResult. A caller creates it with a URL and a method, adds query parameters through
 * AddParameter or AddObjectAsParameter and, for POST, a body through AddBody or AddObject, then
 * awaits ServiceResponse<T>. All query parameters live in one dictionary that the Add methods
 * write and GetRelativeUrlWithQuertyString reads, so every parameter must be added before
 * ServiceResponse is called. Values are URL-encoded when they are added, not when the call is
 * sent.
 */
using CartoonApp.APIs.Models;
using CartoonApp.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace CartoonApp.APIs.HelperClasses
{
    public class CustomRequest
    {
        public HttpMethod _MethodType { get; set; }
        public string _RelativeUrl { get; set; }
        /// <summary>
        /// Keys are unique, so adding the same key twice through any Add method throws
        /// ArgumentException. Values are stored already URL-encoded.
        /// </summary>
        public Dictionary<string, string> _Parameters { get; }

        /// <summary>
        /// Read only by ServiceResponse when the method is POST; a GET call ignores it.
        /// </summary>
        public HttpContent RequestBody { get; set; }

        public CustomRequest(string relativeUrl, HttpMethod method)
        {
            this._RelativeUrl = relativeUrl;
            this._MethodType = method;
            this._Parameters = new Dictionary<string, string>();
        }

        public void AddParameter(string key, object value)
        {
            // A null value becomes an empty string, giving "key=" in the query; anything else goes
            // through ToString and is encoded, so "a b&c" is stored as "a+b%26c".
            _Parameters.Add(key, value == null ? string.Empty : WebUtility.UrlEncode(value.ToString()));
        }

        public void AddBody<T>(T data)
        {
            this.RequestBody = this.GetRequestBody(data);
        }

        public void AddObject(object data)
        {
            // Properties whose value is null are left out rather than sent empty.
            var properties = from p in data.GetType().GetRuntimeProperties()
                             where p.GetValue(data, null) != null
                             select p.Name + "=" + (WebUtility.UrlEncode(p.GetValue(data, null).ToString()));
            // For an object with user_id 5 and language "en" this gives "user_id=5&language=en",
            // and that text becomes a UTF-8 body labelled application/json.
            var postBody = string.Join("&", properties.ToArray());

            this.RequestBody = this.GetStringContent(postBody);
        }

        public void AddObjectAsParameter(object data)
        {
            // Same filtering and encoding as AddObject, but the pairs go into the query
            // parameters, and a property name already added as a parameter throws.
            var dictionary = data.GetType().GetRuntimeProperties()
                        .Where(p => p.GetValue(data, null) != null)
                         .ToList().ToDictionary(p => p.Name, p => WebUtility.UrlEncode(p.GetValue(data, null).ToString()));

            foreach (var item in dictionary)
            {
                _Parameters.Add(item.Key, item.Value);
            }
        }

        private string GetRelativeUrlWithQuertyString()
        {
            string url = this._RelativeUrl;
            if (_Parameters.Any())
            {
                // Aggregate has no seed and would throw on an empty sequence, which the Any check
                // rules out. With "a.php" and parameters user_id=5 and day=2 the result is
                // "a.php?user_id=5&day=2", in the dictionary's enumeration order.
                url = url + '?' + _Parameters.ToList().Select(i => i.Key + "=" + i.Value).Aggregate((i, j) => i + '&' + j);
            }
            return url;
        }
        private HttpContent GetRequestBody(object postData)
        {

            // An HttpContent passes through unchanged; any other object, a string included, is
            // serialized to JSON. A null postData throws here because GetType is called on it.
            if (!postData.GetType().GetTypeInfo().IsSubclassOf(typeof(HttpContent)))
            {
                string postBody = JsonConvert.SerializeObject(postData);
                return this.GetStringContent(postBody);
            }
            else
            {
                return (HttpContent)postData;
            }
        }

        private FormUrlEncodedContent GetFormUrlEncodedContent()
        {
            return new FormUrlEncodedContent(_Parameters);
        }

        private StringContent GetStringContent(string postBody)
        {
            return new StringContent(postBody, Encoding.UTF8, "application/json");
        }

        public async System.Threading.Tasks.Task<RepsonseResult<T>> ServiceResponse<T>() where T : class
        {
            try
            {
                RepsonseResult<T> serviceResponse = new RepsonseResult<T>();
                // The whole URL, query string included, is given to RestClient as its base, so the
                // RestRequest needs no resource path.
                RestClient _client = new RestClient(GetRelativeUrlWithQuertyString());
                var _request = new RestRequest(Method.GET);

                // Any method other than POST is sent as GET.
                if (_MethodType == HttpMethod.Post)
                {
                    _request = new RestRequest(Method.POST);

                    _request.AddHeader("content-type", "application/json");
                    _request.AddParameter("application/json", RequestBody, ParameterType.RequestBody);
                }

                _request.AddHeader("postman-token", "a4e4abd8-7cc1-5eca-3571-d2a23e9412dc");
                _request.AddHeader("cache-control", "no-cache");
                IRestResponse response = await _client.ExecuteAsync(_request);
                // Status follows RestSharp's success flag, which is true for any completed 2xx
                // reply, while a body is parsed only for a 200 below.
                serviceResponse.Status = response.IsSuccessful;

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string json = response.Content;
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        // JSON that is invalid or doesn't fit T makes DeserializeObject throw, and
                        // the catch below rethrows it to the caller.
                        serviceResponse.Response = JsonConvert.DeserializeObject<T>(json);
                    }
                    else
                    {
                        serviceResponse.Response = null;
                    }

                    return serviceResponse;
                }
                else
                {
                   serviceResponse.Response = null;
                    // Message is set only on this path, so a 200 leaves it null. A 204 arrives
                    // here with Status already true, and codes not listed, such as 403, get the
                    // default text.
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.BadRequest:
                            serviceResponse.Message = AppResources.API_StatusCode_400;
                            break;
                        case HttpStatusCode.RequestTimeout:
                            serviceResponse.Message = AppResources.API_StatusCode_408;
                            break;
                        case HttpStatusCode.ServiceUnavailable:
                            serviceResponse.Message = AppResources.API_StatusCode_503;
                            break;
                        case HttpStatusCode.Unauthorized:
                            serviceResponse.Message = AppResources.API_StatusCode_401;
                            break;
                        case HttpStatusCode.NotFound:
                            serviceResponse.Message = AppResources.API_StatusCode_404;
                            break;
                        case HttpStatusCode.NoContent:
                            serviceResponse.Message = AppResources.API_StatusCode_202;
                            break;
                        case HttpStatusCode.InternalServerError:
                            serviceResponse.Message = AppResources.API_StatusCode_500;
                            break;
                        default:
                            serviceResponse.Message = AppResources.API_StatusCode_500;
                            break;
                    }

                    return serviceResponse;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
