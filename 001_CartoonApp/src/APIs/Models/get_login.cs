/*
 * Nests the login request the client sends and the reply it expects, whose data is left untyped.
 */
namespace CartoonApp.APIs.Models
{
    public class get_login
    {
        #region "POST MODEL"
        public class login
        {
            public string email { get; set; }
            public string password { get; set; }
            public string device_id { get; set; }
            public string device_token { get; set; }
            public string isios { get; set; }
        }

        #endregion

        #region "RESPONSE MODEL"

        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            /// <summary>
            /// Typed as object, so the caller has to read the shape of the payload at run time.
            /// </summary>
            public object data { get; set; }
        }

        #endregion
    }
}
