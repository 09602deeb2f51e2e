// Stand-in for the Plugin.FirebasePushNotification package: a device token, topics, and payloads the host delivers.
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token) { Token = token; }
        public string Token { get; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data) { Data = data; }
        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
        public FirebasePushNotificationResponseEventArgs(IDictionary<string, object> data, string identifier = "")
        {
            Data = data;
            Identifier = identifier;
        }

        public IDictionary<string, object> Data { get; }
        public string Identifier { get; }
    }

    public class FirebasePushNotificationManager
    {
        public string Token { get; private set; }
        public List<string> SubscribedTopics { get; } = new List<string>();

        public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;
        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;
        public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;

        /// <summary>
        /// Firebase is not contacted: the topic is only added once to SubscribedTopics.
        /// </summary>
        public void Subscribe(string topic)
        {
            if (!SubscribedTopics.Contains(topic))
                SubscribedTopics.Add(topic);
        }

        public void RefreshToken(string token)
        {
            Token = token;
            OnTokenRefresh?.Invoke(this, new FirebasePushNotificationTokenEventArgs(token));
        }

        public void Receive(IDictionary<string, object> data)
            => OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));

        public void Open(IDictionary<string, object> data)
            => OnNotificationOpened?.Invoke(this, new FirebasePushNotificationResponseEventArgs(data));
    }

    public static class CrossFirebasePushNotification
    {
        public static FirebasePushNotificationManager Current { get; set; } = new FirebasePushNotificationManager();
    }
}

namespace Plugin.LocalNotification
{
    public class NotificationTappedEventArgs : EventArgs { }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        /// <summary>
        /// App Center's TrackError sends the error to the service. This stub only writes it to the
        /// console.
        /// </summary>
        public static void TrackError(Exception exception) => Console.WriteLine("[crash] " + exception);
    }
}
