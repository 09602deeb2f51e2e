/*
 * Settings shapes: settingData sends a user id, the notification choice, the notification time and
 * a language, all but the id as strings, and RootObject is the reply envelope.
 */
namespace CartoonApp.APIs.Models
{
    public class get_settingDetail
    {
        #region "POST PARAMETERS"
		        public class settingData
        {
            public int user_id { get; set; }
            public string receive_notification { get; set; }
            public string notification_time { get; set; }
            public string language { get; set; }
        }

        #endregion

        #region "RESPONSE PARAMETERS"
        public class Data
        {
            public int user_id { get; set; }
            public string receive_notification { get; set; }
            public string notification_time { get; set; }
        }



        public class RootObject
        {
            public bool status { get; set; }
            public string message { get; set; }
            /// <summary>
            /// Typed as object, so deserializing RootObject never fills a Data; turning this value
            /// into Data takes a separate conversion.
            /// </summary>
            public object data { get; set; }
        }


		#endregion
    }
}
