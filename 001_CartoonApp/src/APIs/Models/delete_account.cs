/*
 * Shape of the delete-user reply; data is object, so any JSON value fits it.
 */
namespace CartoonApp.APIs.Models
{
    public class delete_account
    {
        #region RESPONSE PARAMETERS
        public bool status { get; set; }
        public string message { get; set; }
        public object data { get; set; }
        #endregion
    }
}
