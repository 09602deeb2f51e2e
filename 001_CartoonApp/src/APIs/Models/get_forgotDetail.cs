/*
 * Password reset shapes: one email goes out, and a status, a message and untyped data come back.
 */
namespace CartoonApp.APIs.Models
{
    public class get_forgotDetail
    {

        #region "POST MODEL"
        public class ForgotPass
        {
            public string email { get; set; }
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
