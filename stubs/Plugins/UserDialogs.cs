// Stand-in for the Acr.UserDialogs package: loading and toasts go to whatever IUserDialogs the host sets.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public enum ToastPosition { Bottom }

    public class ToastConfig
    {
        public ToastConfig(string message) { Message = message; }
        public string Message { get; set; }
        public Color BackgroundColor { get; set; }
        public Color MessageTextColor { get; set; }
        public ToastPosition Position { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public interface IUserDialogs
    {
        void ShowLoading(string title);
        void HideLoading();
        void Toast(ToastConfig config);
    }

    public static class UserDialogs
    {
        /// <summary>The host's dialogs: it shows them on its screen.</summary>
        public static IUserDialogs Instance { get; set; }
    }
}
