/*
 * Nests the registration request, with its device and language details, and a reply of the same
 * shape as login's: a boolean status, a message and untyped data.
 */
namespace CartoonApp.APIs.Models
{
    public class get_registration
    {
        #region "POST MODEL"
        public class registration
        {
            public string email { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
            public string password { get; set; }
            public string device_id { get; set; }
            public string device_token { get; set; }
            public string language { get; set; }
            /// <summary>
            /// Sent as a string, so any formatting of the number is kept as given.
            /// </summary>
            public string phone_number { get; set; }
        }

        #endregion

        #region "RESPONSE MODEL"

        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            public object data { get; set; }
        }

        #endregion
    }
}
