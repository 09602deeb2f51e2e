/*
 * Persists six string settings through the Plugin.Settings store, each under its own property name
 * as key. Any key that was never written reads back as an empty string. All values are strings, so
 * flags and ids are stored as text.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace CartoonApp.Storage
{
    public static class StorageMethod
    {
        /// <summary>
        /// Fetched from CrossSettings.Current on each access, so no store is held here.
        /// </summary>
        static ISettings AppSettings
        {
            get { return CrossSettings.Current; }
        }

        public static string FreeUser
        {
            // The key comes from nameof. Renaming this property to, say, PaidUser would read a new
            // key and find the old value gone.
            get { return AppSettings.GetValueOrDefault(nameof(FreeUser), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(FreeUser), value); }
        }

        public static string LoginStatus
        {
            get { return AppSettings.GetValueOrDefault(nameof(LoginStatus), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(LoginStatus), value); }
        }

        public static string LoginUserSetting
        {
            get { return AppSettings.GetValueOrDefault(nameof(LoginUserSetting), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(LoginUserSetting), value); }
        }

        public static string MessageID
        {
            get { return AppSettings.GetValueOrDefault(nameof(MessageID), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(MessageID), value); }
        }

        public static string isDontShow
        {
            get { return AppSettings.GetValueOrDefault(nameof(isDontShow), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(isDontShow), value); }
        }

        public static string subscribeValue
        {
            get { return AppSettings.GetValueOrDefault(nameof(subscribeValue), string.Empty); }
            set { AppSettings.AddOrUpdateValue(nameof(subscribeValue), value); }
        }
    }
}
