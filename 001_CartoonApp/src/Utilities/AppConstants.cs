/*
 * Holds app-wide mutable statics. The subscription flag starts as the text no and the language as
 * es.
 */
namespace CartoonApp.Utilities
{
    public class AppConstants
    {
        public static string Issubscribedstring = "no";
        public static string Language = "es";
        public static bool IsAppResume;
        public static bool IsComeFromDetail;
    }
}
