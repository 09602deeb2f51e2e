/*
 * Request and reply shapes for one comic's detail. comicDetail sends a category id and a
 * subscription flag as strings; RootObject's data is a single CommicDetailPurchase, whose content
 * and name are object so any JSON value fits there.
 */
namespace CartoonApp.APIs.Models
{
    public class get_comicDetail
    {

        public class comicDetail
        {
            public string subscribed { get; set; }
            public string cat_id { get; set; }
        }

        public class CommicDetailPurchase
        {
            public object content { get; set; }
            public object name { get; set; }
            public string price { get; set; }
        }

        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            public CommicDetailPurchase data { get; set; }
        }
    }
}
