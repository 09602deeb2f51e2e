/*
 * Contract that downloads a url into a folder and raises OnFileDownloaded.
 */
using System;
namespace CartoonApp.Interfaces
{
    public interface IDownloader
    {
        void DownloadFile(string url, string folder);
        event EventHandler<DownloadEventArgs> OnFileDownloaded;
    }
}
