/*
 * Nests the profile request and its reply. The reply has a boolean status and an untyped data
 * payload.
 */
namespace CartoonApp.APIs.Models
{
    public class get_profileDetail
    {
        #region "POST MODEL"
        public class ProfileData
        {
            /// <summary>
            /// An int here, while get_user_profile sends userid as a string.
            /// </summary>
            public int user_id { get; set; }
            public string email { get; set; }
            public string first_name { get; set; }
            public string last_name { get; set; }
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
