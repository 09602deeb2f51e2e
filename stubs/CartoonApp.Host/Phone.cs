// Stand-in for the phone that runs the app: its platform head starts App, and its finger and screen are text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Acr.UserDialogs;
using CartoonApp.Interfaces;
using Plugin.FirebasePushNotification;
using Plugin.Settings;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CartoonApp.Host
{
    public class PhoneSettings
    {
        public string DataFolder { get; set; } = Path.GetFullPath("cartoon-data");
        public string Platform { get; set; } = Device.Android;
        public string PushToken { get; set; } = "host-push-token";
        public bool Offline { get; set; }

        /// <summary>The settings of the host, from its environment variables.</summary>
        public static PhoneSettings FromEnvironment()
        {
            var settings = new PhoneSettings();
            settings.DataFolder = Environment.GetEnvironmentVariable("CARTOON_DATA_DIR") is string data ? Path.GetFullPath(data) : settings.DataFolder;
            settings.Platform = Environment.GetEnvironmentVariable("CARTOON_PLATFORM") ?? settings.Platform;
            settings.PushToken = Environment.GetEnvironmentVariable("CARTOON_PUSH_TOKEN") ?? settings.PushToken;
            settings.Offline = Environment.GetEnvironmentVariable("CARTOON_OFFLINE") == "1";
            return settings;
        }
    }

    public partial class Phone : IUserDialogs
    {
        readonly List<string> shown = new List<string>();
        readonly List<AlertArguments> alerts = new List<AlertArguments>();
        readonly ConditionalWeakTable<Page, object> watched = new ConditionalWeakTable<Page, object>();
        readonly ConditionalWeakTable<Element, object> rendered = new ConditionalWeakTable<Element, object>();
        readonly object subscriber = new object();

        /// <summary>The phone started last: Forms' global state belongs to it.</summary>
        public static Phone Current { get; private set; }

        public PhoneSettings Settings { get; }
        public Dispatcher Dispatcher { get; }
        public App App { get; private set; }
        public bool Closed { get; private set; }

        Phone(PhoneSettings settings)
        {
            Settings = settings;
            Dispatcher = new Dispatcher(e => Show("[crash] " + e.GetBaseException().Message));
        }

        /// <summary>What a platform head does: Forms' services, the app's device services, then App itself, started and shown.</summary>
        public static Phone Start(PhoneSettings settings)
        {
            Current?.Dispatcher.Stop();
            var phone = Current = new Phone(settings);
            Directory.CreateDirectory(settings.DataFolder);
            CrossSettings.FilePath = Path.Combine(settings.DataFolder, "settings.json");
            UserDialogs.Instance = phone;
            CrossFirebasePushNotification.Current = new FirebasePushNotificationManager();
            CrossFirebasePushNotification.Current.RefreshToken(settings.PushToken);
            phone.OnMain(() =>
            {
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync(false);
                Device.PlatformServices = new HostPlatformServices(phone);
                Device.Info = new HostDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
                var services = new DeviceServices(phone);
                DependencyService.RegisterSingleton<IGetPhoneLanguage>(services);
                DependencyService.RegisterSingleton<Interfaces.IDeviceInfo>(services);
                DependencyService.RegisterSingleton<IInternetConnectivity>(services);
                DependencyService.RegisterSingleton<ISecureStorageService>(services);
                DependencyService.RegisterSingleton<IToast>(services);
                DependencyService.RegisterSingleton<IRatingService>(services);
                DependencyService.RegisterSingleton<ICloseApp>(services);
                DependencyService.RegisterSingleton<IDownloader>(new Downloader(phone));
                // A real Xamarin.Forms platform answers this signal by showing a dialog and
                // setting the alert's result. This stub only queues the arguments, and OpenAlert
                // picks the first one whose result is still unset.
                MessagingCenter.Subscribe<Page, AlertArguments>(phone.subscriber, Page.AlertSignalName, (page, alert) =>
                {
                    Current.Dispatcher.CheckThread("An alert");
                    phone.alerts.Add(alert);
                });
                MessagingCenter.Subscribe<string>(phone.subscriber, "ImplementCode", _ => DependencyService.Get<ICloseApp>().CloseApp());
                MessagingCenter.Subscribe<string>(phone.subscriber, "Share", link => phone.Show("[share] " + link));
                MessagingCenter.Subscribe<string>(phone.subscriber, "NotificationCall", _ => phone.Show("[notification] " + App.ImageString));

                phone.App = new App();
                phone.App.DescendantAdded += (s, e) => phone.EnablePlatform(e.Element);
                phone.App.PropertyChanging += (s, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                    {
                        Current.Dispatcher.CheckThread("The main page");
                        ((IPageController)phone.App.MainPage)?.SendDisappearing();
                    }
                };
                phone.App.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                        phone.Appear(phone.App.MainPage);
                };
                phone.EnablePlatform(phone.App);
                phone.App.SendStart();
                phone.Appear(phone.App.MainPage);
            });
            phone.WaitIdle();
            return phone;
        }

        /// <summary>Runs the action on the main thread and waits for it, and for all it started, to settle.</summary>
        public void OnMain(Action action)
        {
            Exception error = null;
            Dispatcher.Post(_ => { try { action(); } catch (Exception e) { error = e; } }, null);
            WaitIdle();
            if (error != null)
                throw error;
        }

        public T OnMain<T>(Func<T> func)
        {
            T result = default;
            OnMain(() => { result = func(); });
            return result;
        }

        public void WaitIdle(int timeoutMs = 30000)
        {
            var quiet = 0;
            for (var waited = 0; quiet < 5 && waited < timeoutMs; waited += 20)
            {
                Thread.Sleep(20);
                quiet = Dispatcher.IsIdle(OpenAlert != null) && (!loading || waited >= LoadingPatience) ? quiet + 1 : 0;
            }
        }

        public void Show(string line)
        {
            lock (shown)
                shown.Add(line);
        }

        /// <summary>What the phone showed besides its screen (toasts, loading, opened links...) since the last call.</summary>
        public List<string> TakeShown()
        {
            lock (shown)
            {
                var copy = shown.ToList();
                shown.Clear();
                return copy;
            }
        }

        public void Close()
        {
            Closed = true;
            Show("[app closed]");
        }

        public AlertArguments OpenAlert => alerts.FirstOrDefault(a => !a.Result.Task.IsCompleted);

        /// <summary>Whether the loading indicator shows: the user waits for it, a few seconds at most.</summary>
        bool loading;

        const int LoadingPatience = 3000;

        /// <summary>
        /// Acr.UserDialogs shows a progress dialog here and HideLoading dismisses it. This stub
        /// only records the title and sets the flag that WaitIdle honors for up to LoadingPatience
        /// ms.
        /// </summary>
        void IUserDialogs.ShowLoading(string title)
        {
            loading = true;
            Show("[loading] " + title);
        }

        void IUserDialogs.HideLoading()
        {
            loading = false;
            Show("[loading off]");
        }

        /// <summary>
        /// Only the message is used. The library shows a toast using the rest of ToastConfig as
        /// well, such as its duration and action, while this stub ignores them.
        /// </summary>
        void IUserDialogs.Toast(ToastConfig config) => Show("[toast] " + config.Message);

        void EnablePlatform(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            if (!rendered.TryGetValue(element, out _))
            {
                rendered.Add(element, null);
                element.PropertyChanging += (view, change) => Current.Dispatcher.CheckThread(view.GetType().Name + "." + change.PropertyName);
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                EnablePlatform(child);
        }

        /// <summary>Delivers appearing as a phone's renderer does, and watches the page for the pages it shows next.</summary>
        void Appear(Page page)
        {
            if (page == null)
                return;
            EnablePlatform(page);
            var first = !watched.TryGetValue(page, out _);
            if (first)
                watched.Add(page, null);
            ((IPageController)page).SendAppearing();
            switch (page)
            {
                case MasterDetailPage master:
                    if (first)
                    {
                        master.PropertyChanging += (s, e) =>
                        {
                            if (e.PropertyName == nameof(MasterDetailPage.Detail))
                                ((IPageController)master.Detail)?.SendDisappearing();
                        };
                        master.PropertyChanged += (s, e) =>
                        {
                            if (e.PropertyName == nameof(MasterDetailPage.Detail))
                                Appear(master.Detail);
                        };
                    }
                    Appear(master.Master);
                    Appear(master.Detail);
                    break;
                case NavigationPage navigation:
                    if (first)
                    {
                        navigation.Pushed += (s, e) =>
                        {
                            var stack = navigation.Navigation.NavigationStack;
                            if (stack.Count > 1)
                                ((IPageController)stack[stack.Count - 2]).SendDisappearing();
                            Appear(e.Page);
                        };
                        navigation.Popped += (s, e) =>
                        {
                            ((IPageController)e.Page).SendDisappearing();
                            Appear(navigation.CurrentPage);
                        };
                    }
                    Appear(navigation.CurrentPage);
                    break;
                case TabbedPage tabs:
                    if (first)
                        tabs.CurrentPageChanged += (s, e) => Appear(tabs.CurrentPage);
                    Appear(tabs.CurrentPage);
                    break;
            }
        }
    }
}
