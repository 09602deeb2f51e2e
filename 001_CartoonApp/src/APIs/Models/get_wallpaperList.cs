/*
 * Wallpaper reply holding a plain list of image URLs, plus a two-string WallPaperImage holding one
 * URL and its download count.
 */
using System.Collections.Generic;

namespace CartoonApp.APIs.Models
{
    public class get_wallpaperList
    {
        public bool status { get; set; }
        public string message { get; set; }
        public List<string> image_url { get; set; }
    }


    public class WallPaperImage
    {
        public string WallPaperURL { get; set;}
        public string TotalDownloads { get; set;}
    }
}
