using System;
using System.IO;
using System.Net;
using System.Net.Http;
using CartoonApp.Host;
using Plugin.InAppBilling;
using PayPal.Forms;
using PayPal.Forms.Abstractions;
using Xunit;

namespace CartoonApp.Tests.App
{
    /// <summary>The web-service stand-in, started in-process once for all the app's tests.</summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            Server = ComicsServerApp.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("CARTOON_API_URL", Server.BaseUrl);
        }

        public ComicsServerInstance Server { get; }

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition("phone", DisableParallelization = true)]
    public class PhoneCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>Each test starts the real App afresh through the host's start code, with its own empty data folder.</summary>
    [Collection("phone")]
    public abstract class PhoneTest
    {
        static readonly IInAppBilling Store = CrossInAppBilling.Current;
        static readonly IPayPalManager PayPal = CrossPayPalManager.Current;

        protected PhoneTest(ServerFixture server)
        {
            Server = server;
        }

        protected ServerFixture Server { get; }

        protected static string NewDataFolder() => Path.Combine(Path.GetTempPath(), "cartoon-tests", Guid.NewGuid().ToString("N"));

        /// <summary>Runs the action with no way to the service: every request goes through a proxy that is not there.</summary>
        protected static void WithoutService(Action action)
        {
            var (proxy, clientProxy) = (WebRequest.DefaultWebProxy, HttpClient.DefaultProxy);
            WebRequest.DefaultWebProxy = HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
            try
            {
                action();
            }
            finally
            {
                (WebRequest.DefaultWebProxy, HttpClient.DefaultProxy) = (proxy, clientProxy);
            }
        }

        /// <summary>A phone process starts with the app's statics as the app sets them, and the unpaid store.</summary>
        protected static Phone Start(string dataFolder = null, string platform = "Android", bool offline = false)
        {
            CartoonApp.App.isFirstTimeAppLaunch = true;
            CartoonApp.App.isFromNotification = false;
            CartoonApp.App.isHelpFromSideMenu = false;
            CartoonApp.App.objLoggedInUser = null;
            CartoonApp.Utilities.AppConstants.IsAppResume = false;
            CrossInAppBilling.Current = Store;
            CrossPayPalManager.Current = PayPal;
            return Phone.Start(new PhoneSettings { DataFolder = dataFolder ?? NewDataFolder(), Platform = platform, Offline = offline });
        }
    }
}
