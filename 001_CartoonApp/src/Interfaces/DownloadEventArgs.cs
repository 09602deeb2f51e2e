/*
 * Event arguments carrying a single flag, set by the constructor, saying whether a file was saved.
 */
using System;

namespace CartoonApp.Interfaces
{
    public class DownloadEventArgs : EventArgs
    {
        public bool FileSaved;
        public DownloadEventArgs(bool fileSaved)
        {
            FileSaved = fileSaved;
        }
    }



}
