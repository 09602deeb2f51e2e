/*
 * Promotional message shapes: a language goes out, and the reply's data is one Message holding the
 * text and its numeric id.
 */
namespace CartoonApp.APIs.Models
{
    public class get_promotionalMessage
    {
        #region "POST PARAMETERS"
        public class promotionalMessage
        {
            public string language { get; set; }
        }

        #endregion

        #region "RESPONSE MODAL"

        public class Message
        {
            public string message { get; set; }
            /// <summary>
            /// An int, so a reply whose id is not numeric fails deserialization.
            /// </summary>
            public int message_id { get; set; }
        }

        public class PromotionalMessageMain
        {
            public bool status { get; set; }
            public string message { get; set; }
            public Message data { get; set; }
        }

        #endregion
    }
}
