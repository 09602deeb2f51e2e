/*
 * Request and reply shapes for comic lists. comicListing and MostViewed are two request forms with
 * different field types: comicListing sends user_id and subscribed as strings, MostViewed sends
 * them as int and bool. RootObject returns a list of Data, while CommicListMain returns a list of
 * Commic, which adds a date and lacks the display fields.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CartoonApp.APIs.Models
{
    public class get_comicListing
    {
        #region POST_DATA

        public class comicListing
        {
            public string user_id { get; set; }
            public string subscribed { get; set; }
            public string language { get; set; }
            public int day { get; set; }

            public string SelectedDate { get; set; }
        }

        public class MostViewed
        {
            public int user_id { get; set; }
            public string language { get; set; }
            /// <summary>
            /// Through AddObjectAsParameter a bool becomes "True" or "False", while JSON
            /// serialization writes true or false.
            /// </summary>
            public bool subscribed { get; set; }
            public int day { get; set; }
        }

        #endregion

        #region RESPONSE MODEL

        public class Data
        {
            public int id { get; set; }
            public int comic_id { get; set; }
            public string title { get; set; }
            public string image { get; set; }
            public string view_count { get; set; }
            public string id_title { get; set; }
            /// <summary>
            /// A string here, unlike the bool isPurchased in get_historyDetail.Datum.
            /// </summary>
            public string isPurchased { get; set; }
            public string purchaseText { get; set; }
            /// <summary>
            /// A System.Drawing.Color rather than a Xamarin.Forms one; deserialization fills it
            /// only when the reply has a key of this name.
            /// </summary>
            public Color BorderColorValue { get; set; }

            public string commicSequence { get; set; }
        }

        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            public List<Data> data { get; set; }
        }

        // MOST VIEWS
        public class Commic
        {
            public int id { get; set; }
            public string title { get; set; }
            public string view_count { get; set; }
            public string isPurchased { get; set; }
            public int comic_id { get; set; }
            public string date { get; set; }
            public string image { get; set; }
        }

        public class CommicListMain
        {
            public bool status { get; set; }
            public string message { get; set; }
            public List<Commic> data { get; set; }
        }

        #endregion
    }
}
