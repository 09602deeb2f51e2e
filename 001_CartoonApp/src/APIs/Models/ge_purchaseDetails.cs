/*
 * Groups the purchase request fields and the reply shape inside one outer class. purchaseDetails
 * holds the outgoing order fields, all strings, so even the flag-like isSubscribeUser is sent as
 * text. RootObject wraps a status, a message and a list of Data items, each naming a comic by
 * comic_id, title, image and id.
 */
using System.Collections.Generic;

namespace CartoonApp.APIs.Models
{
    public class ge_purchaseDetails
    {
        #region "POST PARAMETERS"

        public class purchaseDetails
        {
            public string user_id { get; set; }
            public string name { get; set; }
            public string email { get; set; }
            public string number { get; set; }
            public string delivery_address { get; set; }
            public string transactionid { get; set; }
            public string isSubscribeUser { get; set; }
            public string product_id { get; set; }

            public string city { get; set; }
        }

        #endregion

        #region "RESPONSE PARAMETERS"
        public class Data
        {
            public int comic_id { get; set; }
            public string title { get; set; }
            public string image { get; set; }
            public int id { get; set; }
        }

        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            public List<Data> data { get; set; }
        }


        #endregion
    }
}
