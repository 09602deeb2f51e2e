// Stand-in for the phone's screen and finger: the visible page as text, and typed commands that act on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Plugin.FirebasePushNotification;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Calendar = XamForms.Controls.Calendar;

namespace CartoonApp.Host
{
    public partial class Phone
    {
        public const string Help = "commands: tap <name|text|handler> [n] | type <name> <text> | set <name> <value> | row [list] <n> | answer <button> | back | menu | push key=value... | open key=value... | screen | quit";

        /// <summary>One typed command, as the user's finger; answers what the phone showed and then its screen.</summary>
        public string Do(string command)
        {
            var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string error = null;
            if (words.Length > 0 && words[0] != "screen")
            {
                try { OnMain(() => Act(words)); }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException) { error = "[?] " + e.Message; }
            }
            var text = new StringBuilder();
            foreach (var line in TakeShown())
                text.AppendLine(line);
            if (error != null)
                text.AppendLine(error);
            text.Append(Screen());
            return text.ToString();
        }

        void Act(string[] words)
        {
            var rest = words.Skip(1).ToArray();
            switch (words[0])
            {
                case "tap":
                    var tapped = Find(rest[0], rest.Length > 1 ? int.Parse(rest[1]) : 0);
                    if (tapped is Button pictured && Tappable(pictured) && Source(pictured.ImageSource) == rest[0])
                        TapImage(pictured);
                    else
                        Tap(tapped);
                    break;
                case "type":
                    var entry = Find(rest[0], 0) as InputView ?? throw new ArgumentException(rest[0] + " is no entry");
                    // The whole text is set in one step, so there is one TextChanged instead of
                    // one per keystroke and the entry never gets focus, unlike typing on a real
                    // keyboard.
                    entry.Text = string.Join(" ", rest.Skip(1));
                    break;
                case "set":
                    Set(Find(rest[0], 0), string.Join(" ", rest.Skip(1)));
                    break;
                case "row":
                    var list = (ListView)(rest.Length > 1 ? Find(rest[0], 0) : Elements().FirstOrDefault(e => e is ListView)) ?? throw new ArgumentException("no list on the screen");
                    var index = int.Parse(rest.Last());
                    list.NotifyRowTapped(index, list.TemplatedItems[index]);
                    break;
                case "answer":
                    var alert = OpenAlert ?? throw new ArgumentException("no alert is open");
                    var answer = string.Join(" ", rest);
                    // Any answer that is not the cancel text counts as accept, even one that
                    // matches no button; a real alert can only be answered with one of its
                    // buttons.
                    alert.SetResult(alert.Cancel == null || !string.Equals(answer, alert.Cancel, StringComparison.OrdinalIgnoreCase));
                    break;
                case "back":
                    Back();
                    break;
                case "menu":
                    var master = App.MainPage as MasterDetailPage ?? throw new ArgumentException("no side menu here");
                    master.IsPresented = !master.IsPresented;
                    break;
                case "push":
                    // The push service hands a received message to the app on a thread of its own.
                    Task.Run(() => CrossFirebasePushNotification.Current.Receive(Payload(rest))).Wait();
                    break;
                case "open":
                    CrossFirebasePushNotification.Current.Open(Payload(rest));
                    break;
                default:
                    throw new ArgumentException(Help);
            }
        }

        /// <summary>key=value pairs; a word without '=' goes on the value before it.</summary>
        static Dictionary<string, object> Payload(string[] words)
        {
            var payload = new Dictionary<string, object>();
            string key = null;
            foreach (var word in words)
            {
                var pair = word.Split('=', 2);
                if (pair.Length == 2)
                    payload[key = pair[0]] = pair[1];
                else if (key != null)
                    payload[key] += " " + word;
            }
            return payload;
        }

        void Back()
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
                PopupNavigation.Instance.PopAsync();
            else if (App.MainPage is MasterDetailPage master && master.IsPresented)
                master.IsPresented = false;
            else if (!(App.MainPage is MasterDetailPage md ? md.Detail : App.MainPage).SendBackButtonPressed())
                App.ShowAlertToClose();
        }

        static void Set(Element element, string value)
        {
            switch (element)
            {
                case Switch toggle:
                    toggle.IsToggled = value == "on" || value == "true";
                    break;
                case TimePicker time:
                    ((IElementController)time).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                    time.Time = TimeSpan.Parse(value, CultureInfo.InvariantCulture);
                    ((IElementController)time).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                    break;
                case Calendar calendar:
                    calendar.ClickDate(DateTime.ParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                    break;
                default:
                    throw new ArgumentException("nothing to set on " + element.GetType().Name);
            }
        }

        static void Tap(Element element)
        {
            switch (element)
            {
                case Button button:
                    // A tap here raises only Clicked, not the Pressed and Released events that a
                    // real finger on a Button also raises.
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    imageButton.SendClicked();
                    return;
                case ToolbarItem item:
                    ((IMenuItemController)item).Activate();
                    return;
            }
            // InputTransparent is not checked, so a view that a real touch would pass through
            // still takes the tap here.
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any())
                {
                    // Every tap recognizer fires once, whatever its NumberOfTapsRequired, so a
                    // double-tap recognizer answers a single tap here, unlike on a real screen.
                    foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                        tap.SendTapped(view);
                    return;
                }
            }
            throw new ArgumentException("nothing happens on a tap there");
        }

        /// <summary>The image of a button that has tap recognizers of its own: they take the tap, not the button's click.</summary>
        static void TapImage(Button button)
        {
            foreach (var tap in button.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                tap.SendTapped(button);
        }

        /// <summary>The n-th visible element whose x:Name, text, image or handler is the target.</summary>
        Element Find(string target, int n)
            => Elements().Where(e => Matches(e, target)).Skip(n).FirstOrDefault() ?? throw new ArgumentException("no " + target + " on the screen");

        static bool Matches(Element e, string target)
            => NameOf(e) == target || TextOf(e) == target || Handlers(e).Contains(target)
               || (e is ToolbarItem item && item.IconImageSource is FileImageSource icon && icon.File == target)
               || (e is Button button && Tappable(button) && button.ImageSource is FileImageSource image && image.File == target);

        /// <summary>The pages the user sees now: an open popup, else the current page, with the side menu when it is open.</summary>
        IEnumerable<Page> VisiblePages()
        {
            var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
            // An open popup replaces everything beneath it here, while on a real screen the page
            // under a popup can still show around it.
            return popup != null ? new Page[] { popup } : Shown(App.MainPage);
        }

        static IEnumerable<Page> Shown(Page page)
        {
            switch (page)
            {
                case null:
                    return Enumerable.Empty<Page>();
                case MasterDetailPage master:
                    return (master.IsPresented ? Shown(master.Master) : Enumerable.Empty<Page>()).Concat(Shown(master.Detail));
                case NavigationPage navigation:
                    return Shown(navigation.CurrentPage);
                case TabbedPage tabs:
                    return new Page[] { tabs }.Concat(Shown(tabs.CurrentPage));
                default:
                    return new[] { page };
            }
        }

        IEnumerable<Element> Elements()
        {
            var lines = new List<(Element, string)>();
            foreach (var page in VisiblePages())
                Walk(page, lines, 0);
            return lines.Select(l => l.Item1);
        }

        public string Screen()
        {
            return OnMainNow(() =>
            {
                var lines = new List<(Element, string)>();
                foreach (var page in VisiblePages())
                    Walk(page, lines, 0);
                var text = new StringBuilder();
                foreach (var line in lines.Where(l => l.Item2 != null))
                    text.AppendLine(line.Item2);
                var alert = OpenAlert;
                if (alert != null)
                    text.AppendLine($"alert: {alert.Title}: {alert.Message} [{alert.Accept}]" + (alert.Cancel != null ? $" [{alert.Cancel}]" : ""));
                return text.ToString();
            });
        }

        T OnMainNow<T>(Func<T> func)
        {
            T result = default;
            Dispatcher.Send(_ => result = func(), null);
            return result;
        }

        static void Walk(Element e, List<(Element, string)> lines, int depth)
        {
            // Only IsVisible hides an element: ones scrolled off, clipped or covered still appear,
            // because layout sizes and positions play no part here.
            if (e is VisualElement visual && !visual.IsVisible)
                return;
            var indent = new string(' ', depth * 2);
            var describe = Describe(e);
            lines.Add((e, describe == null ? null : indent + describe));
            if (e is Page page)
            {
                foreach (var item in page.ToolbarItems)
                    lines.Add((item, indent + "  toolbar" + Tail(item) + ": " + (item.Text ?? "") + " " + Source(item.IconImageSource)));
            }
            switch (e)
            {
                case TabbedPage tabs:
                    lines.Add((tabs, indent + "  tabs: " + string.Join(" | ", tabs.Children.Select(c => (c == tabs.CurrentPage ? "*" : "") + c.Title))));
                    return;
                case ListView list:
                    // Every row of ItemsSource is listed and its cell created, where a real
                    // ListView makes cells only for the rows scrolled into view.
                    var count = list.ItemsSource?.Cast<object>().Count() ?? 0;
                    for (var i = 0; i < count; i++)
                    {
                        var cell = list.TemplatedItems[i];
                        lines.Add((cell, indent + "  row " + i + ":"));
                        if (cell is ViewCell viewCell)
                            Walk(viewCell.View, lines, depth + 2);
                    }
                    return;
            }
            if (e is Page && !(e is ContentPage))
                return;
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Walk(child, lines, depth + (describe == null ? 0 : 1));
        }

        static string Describe(Element e)
        {
            switch (e)
            {
                case Page page:
                    return "== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"");
                case Label label:
                    return "label" + Tail(e) + ": " + TextOf(e);
                case Entry entry:
                    return "entry" + Tail(e) + ": \"" + entry.Text + "\"" + (string.IsNullOrEmpty(entry.Placeholder) ? "" : " (" + entry.Placeholder + ")");
                case Editor editor:
                    return "editor" + Tail(e) + ": \"" + editor.Text + "\"";
                case Button button:
                    return "button" + Tail(e) + ": " + button.Text + (Tappable(e) && button.ImageSource != null ? " (image " + Source(button.ImageSource) + ")" : "");
                case ImageButton imageButton:
                    return "imagebutton" + Tail(e) + ": " + Source(imageButton.Source);
                case Image image when NameOf(e) != null || Tappable(e) || image.Source is UriImageSource:
                    return "image" + Tail(e) + ": " + Source(image.Source);
                case Switch toggle:
                    return "switch" + Tail(e) + ": " + (toggle.IsToggled ? "on" : "off");
                case TimePicker time:
                    return "time" + Tail(e) + ": " + time.Time.ToString(@"hh\:mm");
                case WebView web:
                    return "web" + Tail(e) + ": " + (web.Source is UrlWebViewSource url ? url.Url : web.Source is HtmlWebViewSource html ? html.Html : "");
                case Calendar calendar:
                    return "calendar" + Tail(e) + ": " + calendar.SelectedDate?.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                case ListView list:
                    return "list" + Tail(e) + ":";
                case View view when Tappable(view):
                    return "tap" + Tail(e);
                default:
                    return null;
            }
        }

        static bool Tappable(Element e) => e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

        static string Tail(Element e)
        {
            var name = NameOf(e);
            var handlers = Handlers(e).ToList();
            return (name == null ? "" : " " + name) + (handlers.Count == 0 ? "" : " [" + string.Join(",", handlers) + "]");
        }

        static string TextOf(Element e)
            => e is Label label ? label.Text ?? label.FormattedText?.ToString() : e is Button button ? button.Text : null;

        static string Source(ImageSource source)
            => source is FileImageSource file ? file.File : source is UriImageSource uri ? uri.Uri?.ToString() : source?.GetType().Name ?? "";

        /// <summary>The x:Name of the element, from the name scope of its page or template.</summary>
        static string NameOf(Element e)
        {
            for (Element scope = e; scope != null; scope = scope.Parent)
            {
                if (NameScope.GetNameScope(scope) is NameScope names
                    && ValuesField.GetValue(names) is Dictionary<object, string> values
                    && values.TryGetValue(e, out var name))
                    return name;
            }
            return null;
        }

        static readonly FieldInfo ValuesField = typeof(NameScope).GetField("_values", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>The names of the app's methods that a click or tap on the element runs.</summary>
        static IEnumerable<string> Handlers(Element e)
        {
            var sources = new List<(object, string)> { (e, "Clicked"), (e, "Toggled") };
            if (e is View view)
                sources.AddRange(view.GestureRecognizers.OfType<TapGestureRecognizer>().Select(t => ((object)t, "Tapped")));
            foreach (var (target, field) in sources)
            {
                var info = target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)
                           ?? target.GetType().BaseType?.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                if (info?.GetValue(target) is Delegate handler)
                    foreach (var method in handler.GetInvocationList().Select(h => h.Method).Where(m => !m.Name.Contains('<')))
                        yield return method.Name;
            }
        }
    }
}
