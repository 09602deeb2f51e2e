/*
 * Request and reply shapes for the comics in one category. comicSubCategoryListing sends the
 * category id and subscription flag as strings; RootObject returns a list of subData, which has
 * the display fields of get_comicListing.Data minus comic_id and commicSequence.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CartoonApp.APIs.Models
{
    public class get_comicSubCategory
    {

        #region "POST MODEL"
        public class comicSubCategoryListing
        {
            public string cat_id { get; set; }
            public string subscribed { get; set; }
        }


        #endregion

        #region "RESPONSE MODEL"
        public class subData
        {


            public int id { get; set; }
            public string title { get; set; }
            public string image { get; set; }
            public string view_count { get; set; }
            public string id_title { get; set; }
            public string isPurchased { get; set; }
            public string purchaseText { get; set; }
            /// <summary>
            /// System.Drawing.Color, matching get_comicListing.Data.
            /// </summary>
            public Color BorderColorValue { get; set; }
        }


        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            public List<subData> data { get; set; }
        }

        #endregion
    }
}
