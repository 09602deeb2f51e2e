/*
 * Carries one user's account fields. The lowercase property names match JSON keys by name, so a
 * serializer can fill them without attributes.
 */
namespace CartoonApp.APIs.Models
{
    public class LoginUser
    {
        public int user_id { get; set; }
        /// <summary>
        /// Kept as a separate integer from user_id; nothing here ties the two together.
        /// </summary>
        public int id { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string registered { get; set; }
        public string facebookid { get; set; }
        public string goolgeid { get; set; }
        public string password { get; set; }
        public string image { get; set; }
        public string mobile_no { get; set; }
        public string two_factor_auth { get; set; }
    }
}
