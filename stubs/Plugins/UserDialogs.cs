// Stand-in for the Acr.UserDialogs package: loading and toasts go to whatever IUserDialogs the host sets.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public enum ToastPosition { Top, Bottom }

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
        public static IUserDialogs Instance { get; set; } = new ConsoleDialogs();

        class ConsoleDialogs : IUserDialogs
        {
            public void ShowLoading(string title) => Console.WriteLine("[loading] " + title);
            public void HideLoading() => Console.WriteLine("[loading off]");
            public void Toast(ToastConfig config) => Console.WriteLine("[toast] " + config.Message);
        }
    }
}
