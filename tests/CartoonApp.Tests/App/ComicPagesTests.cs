/*
 * Drives the app's secondary comic screens (most viewed, day history, sub-category, wallpapers)
 * and pages that no menu opens, each on a phone started against the shared server. Each test
 * builds its phone with the ComicsPhoneTest helpers (Register, LoggedIn, Home), sends text
 * commands through Do and checks the returned screen text with regular expressions. Pages without
 * a menu entry are pushed, or set as MainPage, inside OnMain. Shows reads a named element's
 * visibility on the main thread. Switching AppConstants.Language to fr before reopening a screen
 * makes it come back empty, which is how the empty-state branches are reached.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CartoonApp.Resources;
using CartoonApp.Utilities;
using CartoonApp.Views.Detail;
using CartoonApp.Views.HistorySubCategory;
using CartoonApp.Views.Menu;
using Xamarin.Forms;
using Xunit;

namespace CartoonApp.Tests.App
{
    public class ComicPagesTests : ComicsPhoneTest
    {
        public ComicPagesTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void Most_viewed_lists_the_comics_by_views_with_their_sequence_and_none_shows_the_message()
        {
            var phone = Home(LoggedIn(Register().Json));
            phone.Do("menu");
            var page = phone.Do("tap lblMostViewed");
            // Each row renders as a views label followed by a sequence label; the regex pairs
            // them, with group 1 the count and group 2 the number after #, so "label: 120 visitas
            // label: #0" yields (120, 0).
            var rows = Regex.Matches(page, @"label: (\d+) visitas\s+label: #(\d+)");
            Assert.Equal(5, rows.Count);
            // The sequence numbers must read 0 to 4 in screen order, so the list shows exactly
            // five rows numbered from zero.
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i.ToString()), rows.Select(m => m.Groups[2].Value));
            var views = rows.Select(m => int.Parse(m.Groups[1].Value)).ToList();
            // Comparing the counts with their descending sort checks the order: [90, 50, 50, 10,
            // 3] passes, [50, 90, ...] fails, and ties may sit in any order.
            Assert.Equal(views.OrderByDescending(v => v), views);

            // Start does not reset this static, so the change holds for this phone, and the next
            // load of the same screen comes back empty.
            AppConstants.Language = "fr";
            // The menu has to be reopened before lblMostViewed can be tapped again.
            phone.Do("menu");
            Assert.Contains("[toast] No comics found", phone.Do("tap lblMostViewed"));
            Assert.True(Shows(phone, "grdNoRecordFound"));
        }

        [Fact]
        public void History_of_a_day_lists_its_comics_and_a_tap_opens_the_image()
        {
            var phone = Home(LoggedIn(Register().Json));
            phone.Do("menu");
            phone.Do("tap lblHistory");
            // The calendar takes a day/month/year string; 04/03/2024 is the day whose two comics
            // are expected below.
            phone.Do("set calendarObj 04/03/2024");
            var history = phone.Do("tap actionShowHistory");
            Assert.Contains("== HistoryPage", history);
            // Titles are read from the label that follows each CartoonImage_Tapped marker, so both
            // the set and the order of the day's comics are checked.
            Assert.Equal(new[] { "El gato madrugador", "Lluvia en la oficina" }, Regex.Matches(history, @"\[CartoonImage_Tapped\]\s+label: ([^\n]+)").Select(m => m.Groups[1].Value));
            // The tap opens a WebViewImage for comic=1, which HomeTests shows to be El gato
            // madrugador, the first title here.
            Assert.Matches("== WebViewImage\n.*src=\"http\\S+comic=1\"", phone.Do("tap CartoonImage_Tapped"));
        }

        /// <summary>
        /// Both 31/12/2018 and 02/01/2019 are expected to be refused with the DateCondition toast,
        /// while 05/05/2024 passes the date check but has no comics.
        /// </summary>
        [Theory]
        [InlineData("31/12/2018", null)]
        [InlineData("02/01/2019", null)]
        [InlineData("05/05/2024", "No comics on 05-05-2024")]
        public void Show_history_refuses_days_before_2019_and_a_day_without_comics_shows_the_message(string day, string message)
        {
            var phone = Home(LoggedIn(Register().Json));
            phone.Do("menu");
            phone.Do("tap lblHistory");
            phone.Do("set calendarObj " + day);
            var shown = phone.Do("tap actionShowHistory");
            // A null message marks a refused day: the toast must be followed directly by the
            // NewCalendarPage header, so the app stays on the calendar.
            if (message == null)
                Assert.Contains("[toast] " + AppResources.DateCondition + "\n== NewCalendarPage", shown);
            else
            {
                // The toast writes the day with dashes (No comics on 05-05-2024), and HistoryPage
                // still opens, with its empty-state grid shown.
                Assert.Contains("[toast] " + message + "\n== HistoryPage", shown);
                Assert.True(Shows(phone, "grdNoRecordFound"));
            }
        }

        [Fact]
        public void Sub_category_page_lists_the_categorys_comics_and_a_tap_opens_the_image()
        {
            // A guest with fresh storage; the sub-category page loads its list from the id given
            // to its constructor.
            var phone = Home();
            // The page is pushed on the visible page's navigation stack on the main thread, with
            // category id "2".
            phone.OnMain(() => Current(phone).Navigation.PushAsync(new HistorySubCategoryPage("2")));
            var page = phone.Do("screen");
            // Each title follows a label reading Título:, so the regex captures category 2's two
            // titles in order.
            Assert.Equal(new[] { "Domingo de mercado", "La bicicleta nueva" }, Regex.Matches(page, @"label: Título:\s+label: ([^\n]+)").Select(m => m.Groups[1].Value));
            // The tap opens a WebViewImage whose src ends in comic=4.
            Assert.Matches("== WebViewImage\n.*src=\"http\\S+comic=4\"", phone.Do("tap CartoonImage_Tapped"));

            // Back pops the image page before the next push.
            phone.Do("back");
            phone.OnMain(() => Current(phone).Navigation.PushAsync(new HistorySubCategoryPage("9")));
            // Id 9 yields no comics, so the page shows grdNoRecordFound.
            Assert.True(Shows(phone, "grdNoRecordFound"));
        }

        [Fact]
        public void Wallpapers_open_and_download_into_the_cartoon_corner_folder_and_a_missing_link_fails()
        {
            // The folder is kept because the download is expected inside it, under a Cartoon
            // Corner subfolder.
            var folder = LoggedIn(Register().Json);
            var phone = Home(folder);
            phone.Do("menu");
            var page = phone.Do("tap lblWallpaper");
            // Four wallpapers in order, matched on the path after /images/; the fourth,
            // missing.png, is the one whose download fails below.
            Assert.Equal(new[] { "tile.png", "tile.png?wallpaper=2", "tile.png?wallpaper=3", "missing.png" }, Regex.Matches(page, @"image: http\S+/images/(\S+)").Select(m => m.Groups[1].Value));
            // Row indexes start at zero, so row 1 opens the second wallpaper (wallpaper=2).
            Assert.Matches("== WebViewImage\n.*src=\"http\\S+wallpaper=2\"", phone.Do("row 1"));

            phone.Do("back");
            // With no index, actionDownload saves the first wallpaper, tile.png.
            var saved = phone.Do("tap actionDownload");
            var file = Path.Combine(folder, "Cartoon Corner", "tile.png");
            // A good save logs [saved] with the full path and raises a success alert.
            Assert.Contains("[saved] " + file, saved);
            Assert.Contains("alert: Cartoon Corner: File Saved Successfully", saved);
            Assert.True(File.Exists(file));
            // The success alert has to be closed before the next command.
            phone.Do("answer Close");
            // Index 3 targets missing.png, whose download ends in the error alert.
            Assert.Contains("alert: Cartoon Corner: Error while saving the file", phone.Do("tap actionDownload 3"));
        }

        [Fact]
        public void Unopened_screens_from_code_show_day_tabs_a_title_from_id_title_and_a_help_whose_back_goes_home()
        {
            var phone = Home();
            // SidemenuDetail_withdays has no menu entry, so it is set as MainPage directly; it
            // renders five day tabs, the first marked with *.
            phone.OnMain(() => phone.App.MainPage = new SidemenuDetail_withdays());
            var tabs = phone.Do("screen");
            Assert.Contains("tabs: *1 | 2 | 3 | 4 | 5", tabs);
            Assert.Contains("label: El gato madrugador", tabs);
            // Selecting the TabbedPage's second child shows the second day's comic.
            phone.OnMain(() => ((TabbedPage)phone.App.MainPage).CurrentPage = ((TabbedPage)phone.App.MainPage).Children[1]);
            Assert.Contains("label: El perro filósofo", phone.Do("screen"));

            // The constructor takes an id and a title joined by ~, and the header shows only the
            // part after it, Mi tira.
            phone.OnMain(() => phone.App.MainPage = new CartoonDetail_demo2("7~Mi tira"));
            Assert.Contains("== CartoonDetail_demo2 \"Mi tira\"", phone.Do("screen"));

            // A HelpPage created outside the side menu has an actionBack that leads to
            // SidemenuDetail.
            phone.OnMain(() => phone.App.MainPage = new HelpPage());
            Assert.Contains("== SidemenuDetail", phone.Do("tap actionBack"));
        }
    }
}
