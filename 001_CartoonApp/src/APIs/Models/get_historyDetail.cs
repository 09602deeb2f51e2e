/*
 * Reply shape for a user's reading history: a status, a message and a list of Datum entries.
 */
using System.Collections.Generic;

namespace CartoonApp.APIs.Models
{
    public class get_historyDetail
    {
        public class Datum
        {
            public int id { get; set; }
            public string title { get; set; }
            public string view_count { get; set; }
            /// <summary>
            /// A bool here, while the listing models keep isPurchased as a string.
            /// </summary>
            public bool isPurchased { get; set; }
            public int comic_id { get; set; }
            /// <summary>
            /// Declared object, so Json.NET accepts any JSON value for it.
            /// </summary>
            public object date { get; set; }
            public string image { get; set; }
        }

        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            public List<Datum> data { get; set; }
        }
    }
}
