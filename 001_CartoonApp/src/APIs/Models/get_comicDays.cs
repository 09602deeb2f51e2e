/*
 * Sends a language and a subscription flag and reads back a status, a message and a plain list of
 * strings. Both request fields are strings, so the subscription state travels as text.
 */
using System;
using System.Collections.Generic;

namespace CartoonApp.APIs.Models
{
    public class get_ComicDays
    {
        #region "RESPONSE MODEL"

        public class ComicDaysData
        {
            public Boolean status { get; set; }
            public String message { get; set; }
            public List<string> data { get; set; }
        }

        #endregion

        #region "POST MODEL"

        public class ComicDaysPostResponse
        {
            public string language { get; set; }
            public string subscribed { get; set; }
        }

        #endregion
    }
}
