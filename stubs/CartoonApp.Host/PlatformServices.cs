// Stand-in for a phone's platform head: the main thread, timers, device facts and the services Forms asks of a platform.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CartoonApp.Host
{
    /// <summary>The phone's main thread: one thread that runs what is posted to it, with its own SynchronizationContext.</summary>
    public sealed class Dispatcher : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread thread;
        readonly Action<Exception> crashed;
        int queued;
        int operations;

        public Dispatcher(Action<Exception> crashed)
        {
            this.crashed = crashed;
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsOnThread => Thread.CurrentThread == thread;

        /// <summary>A phone's views and alerts may be touched from its main thread alone.</summary>
        public void CheckThread(string what)
        {
            if (!IsOnThread)
                throw new InvalidOperationException(what + " was touched off the main thread");
        }

        /// <summary>Set while an animation runs.</summary>
        public volatile bool Animating;

        /// <summary>Nothing queued, no animation, and no async void handler still running (one that waits on an open alert may be left).</summary>
        public bool IsIdle(bool alertOpen) => Volatile.Read(ref queued) == 0 && !Animating && (Volatile.Read(ref operations) == 0 || alertOpen);

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
            {
                try { callback(state); }
                catch (Exception e) { crashed(e); }
                finally { Interlocked.Decrement(ref queued); }
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref queued);
            try { queue.Add((d, state)); }
            catch (InvalidOperationException) { Interlocked.Decrement(ref queued); } // a phone that was stopped runs nothing more
        }

        /// <summary>
        /// The base SynchronizationContext runs Send on the calling thread; here a caller off the
        /// main thread blocks until the main thread has run the callback, and any exception it
        /// threw is thrown to that caller.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsOnThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, null);
                done.Wait();
                if (error != null)
                    throw error;
            }
        }

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        /// <summary>
        /// The base class returns a new SynchronizationContext here; this one returns itself, so
        /// every copy shares one queue and its counters.
        /// </summary>
        public override SynchronizationContext CreateCopy() => this;

        public void Stop() => queue.CompleteAdding();
    }

    /// <summary>Forms keeps one ticker for the process: it ticks on the main thread of the phone started last.</summary>
    class HostTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer()
        {
            Phone.Current.Dispatcher.Animating = true;
            timer = new Timer(_ => Phone.Current.Dispatcher.Post(__ => SendSignals(), null), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
            Phone.Current.Dispatcher.Animating = false;
        }
    }

    class HostDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed sizes on every run, where a real device reports its own screen and scale.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    class HostPlatformServices : IPlatformServices
    {
        readonly Phone phone;

        public HostPlatformServices(Phone phone) { this.phone = phone; }

        public bool IsInvokeRequired => !phone.Dispatcher.IsOnThread;

        /// <summary>
        /// Always Light, where a real platform follows the user's system theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => phone.Settings.Platform;

        public void BeginInvokeOnMainThread(Action action) => phone.Dispatcher.Post(_ => action(), null);

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
            => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        /// <summary>
        /// The sizes ignore the element type and useOldSizes, where a real platform may size by
        /// element type.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Caption: return 12;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 20;
                case NamedSize.Header: return 96;
                default: return 16;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new HostStorage(Path.Combine(phone.Settings.DataFolder, "store"));

        /// <summary>
        /// Only hands the link to Show as text, where a real platform opens it in another app.
        /// </summary>
        public void OpenUriAction(Uri uri) => phone.Show("[open] " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => phone.Dispatcher.Post(__ =>
            {
                if (!callback())
                    timer.Dispose();
            }, null), null, interval, interval);
        }

        public void QuitApplication() => phone.Close();

        /// <summary>
        /// Every view measures zero here, where a real platform measures its native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
    }

    /// <summary>The app's own store (Forms keeps its image cache there), a folder under the phone's data folder.</summary>
    class HostStorage : IIsolatedStorageFile
    {
        readonly string root;

        public HostStorage(string root) { this.root = root; }

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var styles = new ResourceDictionary();
            foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey, Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                styles[key] = new Style(typeof(Label));
            return styles;
        }
    }
}
