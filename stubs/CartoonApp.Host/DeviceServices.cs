// Stand-ins for the app's device interfaces, as the platform head registers them in DependencyService.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.Json;
using CartoonApp.Interfaces;
using Xamarin.Forms;

namespace CartoonApp.Host
{
    class DeviceServices : IGetPhoneLanguage, Interfaces.IDeviceInfo, IInternetConnectivity, ISecureStorageService, IToast, IRatingService, ICloseApp
    {
        readonly Phone phone;

        public DeviceServices(Phone phone) { this.phone = phone; }

        string SecureFile => Path.Combine(phone.Settings.DataFolder, "secure-storage.json");

        public string GetLanguage() => CultureInfo.CurrentUICulture.Name;

        public string GetDeviceId() => Environment.MachineName;

        public int GetWidth() => (int)Device.Info.PixelScreenSize.Width;

        public int GetHeight() => (int)Device.Info.PixelScreenSize.Height;

        public bool IsInternetConnected() => !phone.Settings.Offline && NetworkInterface.GetIsNetworkAvailable();

        public void Store(string key, string value)
        {
            var values = ReadSecure();
            values[key] = value;
            File.WriteAllText(SecureFile, JsonSerializer.Serialize(values));
        }

        public string GetValue(string key) => ReadSecure().TryGetValue(key, out var value) ? value : null;

        Dictionary<string, string> ReadSecure() => File.Exists(SecureFile)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(SecureFile))
            : new Dictionary<string, string>();

        public void LongAlert(string message) => phone.Show("[toast] " + message);

        public void ShortAlert(string message) => phone.Show("[toast] " + message);

        public void ShowRatingPrompt() => phone.Show("[rating prompt]");

        public void CloseApp() => phone.Close();
    }

    /// <summary>Downloads for real, into the named folder under the phone's data folder.</summary>
    class Downloader : IDownloader
    {
        readonly Phone phone;

        public Downloader(Phone phone) { this.phone = phone; }

        public event EventHandler<DownloadEventArgs> OnFileDownloaded;

        public async void DownloadFile(string url, string folder)
        {
            bool saved;
            try
            {
                var bytes = await new HttpClient().GetByteArrayAsync(url);
                var directory = Path.Combine(phone.Settings.DataFolder, folder);
                Directory.CreateDirectory(directory);
                var path = Path.Combine(directory, Path.GetFileName(new Uri(url).LocalPath));
                await File.WriteAllBytesAsync(path, bytes);
                phone.Show("[saved] " + path);
                saved = true;
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UriFormatException)
            {
                saved = false;
            }
            OnFileDownloaded?.Invoke(this, new DownloadEventArgs(saved));
        }
    }
}
