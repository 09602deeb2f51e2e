// Stand-in for the app's web service: the PHP endpoints under ServiceConstants.BaseApiUrl, served in memory from comics.json.
using System.Globalization;
using System.Net;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

var app = ComicsServerApp.Build(args);
if (string.IsNullOrEmpty(app.Configuration["urls"]) && string.IsNullOrEmpty(app.Configuration["http_ports"]))
    app.Urls.Add("http://127.0.0.1:5080");
app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine("ComicsServer listening on " + string.Join(", ", app.Urls)));
app.Run();

/// <summary>Builds and starts the stand-in service; every built app has its own fresh in-memory state.</summary>
public static class ComicsServerApp
{
    static readonly JsonSerializerOptions Out = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    static readonly JsonSerializerOptions In = new() { PropertyNameCaseInsensitive = true };

    /// <summary>Builds the app with all routes mapped (not started). Seed: comics.json beside the assembly.</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
            ApplicationName = typeof(ComicsServerApp).Assembly.GetName().Name,
        });
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        Map(app, new Store(Path.Combine(AppContext.BaseDirectory, "comics.json")));
        return app;
    }

    /// <summary>Starts a fresh server on <paramref name="url"/> (port 0 = any free port); BaseUrl ends with "/".</summary>
    public static async Task<ComicsServerInstance> StartAsync(string url = "http://127.0.0.1:0")
    {
        var app = Build(Array.Empty<string>());
        app.Urls.Clear();
        app.Urls.Add(url);
        await app.StartAsync();
        var addresses = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses;
        return new ComicsServerInstance(app, addresses.First().TrimEnd('/') + "/");
    }

    static IResult Json(object o) => Results.Text(JsonSerializer.Serialize(o, Out), "application/json; charset=utf-8");
    static IResult Fail(string message, object? data = null) => Json(new { status = false, message, data });

    // Query keys take their last value and are decoded as PHP's $_GET does ('+' is a space); form fields override.
    static async Task<Dictionary<string, string>> Params(HttpRequest req)
    {
        var d = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (var part in (req.QueryString.Value ?? "").TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int i = part.IndexOf('=');
            // Keys and values are trimmed here, which PHP's $_GET does not do, and key names keep
            // the dots and spaces that PHP would turn into underscores.
            var key = WebUtility.UrlDecode(i < 0 ? part : part[..i]).Trim();
            if (key.Length > 0) d[key] = i < 0 ? "" : WebUtility.UrlDecode(part[(i + 1)..]).Trim();
        }
        if (req.HasFormContentType)
            foreach (var kv in await req.ReadFormAsync()) d[kv.Key] = (kv.Value.LastOrDefault() ?? "").Trim();
        return d;
    }

    static string P(Dictionary<string, string> p, string key) => p.TryGetValue(key, out var v) ? v : "";
    static bool Yes(string v) => v.Equals("yes", StringComparison.OrdinalIgnoreCase) || v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "1";
    static int Int(string v) => int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? n : 0;

    static string AbsoluteUrl(HttpRequest req, string link) =>
        link.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || link.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
            ? link : $"{req.Scheme}://{req.Host}{req.PathBase}/{link.TrimStart('/')}";

    static object UserData(User u) => new
    {
        user_id = u.Id, id = u.Id, email = u.Email, first_name = u.FirstName, last_name = u.LastName,
        registered = u.Registered, facebookid = "", goolgeid = "", password = "", image = "", mobile_no = u.Phone, two_factor_auth = "0",
    };

    static object SettingsData(User u) => new { user_id = u.Id, receive_notification = u.ReceiveNotification, notification_time = u.NotificationTime };

    static object ComicItem(HttpRequest req, Store s, Comic c, int userId, bool purchasedAsBool) => new
    {
        id = c.id, comic_id = c.comic_id, title = c.title, image = AbsoluteUrl(req, c.image), view_count = c.view_count.ToString(CultureInfo.InvariantCulture),
        isPurchased = purchasedAsBool ? (object)s.Bought(userId, c.comic_id) : (s.Bought(userId, c.comic_id) ? "true" : "false"),
        date = c.Date.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), day = c.day, category = c.category,
    };

    // language filter (when sent) and subscription: subscribers see every comic, others only the free ones.
    static IEnumerable<Comic> Visible(Store s, Dictionary<string, string> p) =>
        s.Seed.comics.Where(c => (P(p, "language") == "" || c.language.Equals(P(p, "language"), StringComparison.OrdinalIgnoreCase))
                              && (!c.subscribed_only || Yes(P(p, "subscribed"))));

    static void Map(WebApplication app, Store s)
    {
        void Route(string path, Func<HttpRequest, Dictionary<string, string>, IResult> handler) =>
            app.MapMethods("/" + path, new[] { "GET", "POST" }, async (HttpRequest req) =>
            {
                var p = await Params(req);
                lock (s) return handler(req, p);
            });

        Route("registration.php", (req, p) =>
        {
            var email = P(p, "email");
            if (!email.Contains('@') || P(p, "password") == "" || P(p, "first_name") == "")
                return Fail("email, password and first_name are required");
            if (s.ByEmail(email) != null) return Fail("This email is already registered");
            var u = new User
            {
                Id = s.NextUserId++, Email = email, Password = P(p, "password"), FirstName = P(p, "first_name"), LastName = P(p, "last_name"),
                Phone = P(p, "phone_number"), Language = P(p, "language"), DeviceId = P(p, "device_id"), DeviceToken = P(p, "device_token"),
                Registered = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
            };
            s.Users.Add(u);
            return Json(new { status = true, message = "Registration successful", data = UserData(u) });
        });

        Route("login.php", (req, p) =>
        {
            var u = s.ByEmail(P(p, "email"));
            if (u == null) return Fail("This email is not registered");
            if (u.Password != P(p, "password")) return Fail("Wrong password");
            u.DeviceId = P(p, "device_id"); u.DeviceToken = P(p, "device_token");
            return Json(new { status = true, message = "Login successful", data = UserData(u) });
        });

        Route("forgot_password.php", (req, p) =>
            s.ByEmail(P(p, "email")) is { } u
                ? Json(new { status = true, message = $"A link to reset the password was sent to {u.Email}", data = (object?)null })
                : Fail("This email is not registered"));

        Route("update_profile.php", (req, p) =>
        {
            if (s.ById(Int(P(p, "user_id"))) is not { } u) return Fail("User not found");
            var error = s.UpdateProfile(u, P(p, "email"), P(p, "first_name"), P(p, "last_name"));
            return error != null ? Fail(error) : Json(new { status = true, message = "Profile updated", data = UserData(u) });
        });

        Route("settings.php", (req, p) =>
        {
            if (s.ById(Int(P(p, "user_id"))) is not { } u) return Fail("User not found");
            var receive = P(p, "receive_notification");
            if (receive != "0" && receive != "1") return Fail("receive_notification must be 0 or 1");
            var time = p.ContainsKey("notification_time") ? P(p, "notification_time") : u.NotificationTime;
            if (receive == "1" && !TimeSpan.TryParse(time, CultureInfo.InvariantCulture, out _)) return Fail("notification_time (HH:mm:ss) is required");
            u.ReceiveNotification = receive;
            u.NotificationTime = receive == "1" ? TimeSpan.Parse(time, CultureInfo.InvariantCulture).ToString() : "";
            return Json(new { status = true, message = "Settings updated", data = SettingsData(u) });
        });

        Route("get_settings.php", (req, p) =>
            s.ById(Int(P(p, "user_id"))) is { } u
                ? Json(new { status = true, message = "Settings", data = SettingsData(u) })
                : Fail("User not found"));

        Route("comicListingNew.php", (req, p) =>
        {
            int day = Int(P(p, "day")), user = Int(P(p, "user_id"));
            var list = Visible(s, p).Where(c => c.day == day).OrderByDescending(c => c.Date).ThenBy(c => c.id)
                .Select(c => ComicItem(req, s, c, user, false)).ToList();
            return list.Count > 0 ? Json(new { status = true, message = $"{list.Count} comics for day {day}", data = list })
                                  : Fail($"No comics for day {day}", list);
        });

        Route("comicListingsort.php", (req, p) =>
        {
            int day = Int(P(p, "day")), user = Int(P(p, "user_id"));
            var list = Visible(s, p).Where(c => day == 0 || c.day == day).OrderByDescending(c => c.view_count).ThenBy(c => c.id)
                .Select(c => ComicItem(req, s, c, user, false)).ToList();
            return list.Count > 0 ? Json(new { status = true, message = "Most viewed comics", data = list }) : Fail("No comics found", list);
        });

        Route("comicListingDay.php", (req, p) =>
        {
            var days = Visible(s, p).Select(c => c.day).Distinct().Order().ToList();
            return days.Count > 0
                ? Json(new { status = true, message = "Days with comics", data = new[] { string.Join(",", days) } })
                : Fail("No comics found", Array.Empty<string>());
        });

        Route("historyComicListing.php", (req, p) =>
        {
            if (!DateTime.TryParseExact(P(p, "date"), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
                return Fail("date must be dd-MM-yyyy", Array.Empty<object>());
            int user = Int(P(p, "user_id"));
            var list = Visible(s, p).Where(c => c.Date == date.Date).OrderBy(c => c.id).Select(c => ComicItem(req, s, c, user, true)).ToList();
            return list.Count > 0 ? Json(new { status = true, message = $"{list.Count} comics on {P(p, "date")}", data = list })
                                  : Fail($"No comics on {P(p, "date")}", list);
        });

        Route("comicDetail.php", (req, p) =>
        {
            var cat = s.Seed.categories.FirstOrDefault(c => c.id == Int(P(p, "cat_id")));
            if (cat == null) return Fail("Category not found", Array.Empty<object>());
            var list = Visible(s, p).Where(c => c.category == cat.id).OrderBy(c => c.id)
                .Select(c => ComicItem(req, s, c, Int(P(p, "user_id")), false)).ToList();
            return list.Count > 0 ? Json(new { status = true, message = cat.name, data = list }) : Fail($"No comics in {cat.name}", list);
        });

        Route("comicDetailbyid.php", (req, p) =>
        {
            if (s.Comic(Int(P(p, "comic_id"))) is not { } c) return Fail("Comic not found");
            c.view_count++;
            return Json(new { status = true, message = "Comic detail", data = new { comic_id = c.comic_id, name = c.title, price = c.price, content = c.content, image = AbsoluteUrl(req, c.image) } });
        });

        Route("promotionalMessage.php", (req, p) =>
            s.Seed.promotions.FirstOrDefault(m => m.language.Equals(P(p, "language"), StringComparison.OrdinalIgnoreCase)) is { } m
                ? Json(new { status = true, message = "Promotional message", data = new { message = m.message, message_id = m.message_id } })
                : Fail($"No promotional message for language '{P(p, "language")}'"));

        Route("imageListingByCategory.php", (req, p) =>
        {
            var urls = s.Seed.wallpapers.Select(w => AbsoluteUrl(req, w)).ToList();
            return urls.Count > 0 ? Json(new { status = true, message = $"{urls.Count} wallpapers", image_url = urls })
                                  : Json(new { status = false, message = "No wallpapers", image_url = urls });
        });

        Route("order.php", (req, p) =>
        {
            if (s.ById(Int(P(p, "user_id"))) is not { } u) return Fail("User not found");
            if (s.Comic(Int(P(p, "product_id"))) is not { } c) return Fail("Comic not found");
            bool again = s.Bought(u.Id, c.comic_id);
            if (!again) s.Orders.Add(new Order(u.Id, c.comic_id, P(p, "transactionid"), P(p, "name"), P(p, "email"), P(p, "city"), P(p, "delivery_address")));
            var data = s.Orders.Where(o => o.UserId == u.Id).Select(o => s.Comic(o.ComicId)!)
                .Select(x => new { comic_id = x.comic_id, title = x.title, image = AbsoluteUrl(req, x.image), id = x.id }).ToList();
            return Json(new { status = true, message = again ? "Already purchased" : "Order placed", data });
        });

        Route("delete_user.php", (req, p) =>
        {
            if (s.ById(Int(P(p, "user_id"))) is not { } u) return Fail("User not found");
            s.Users.Remove(u);
            s.Orders.RemoveAll(o => o.UserId == u.Id);
            return Json(new { status = true, message = "Account deleted", data = (object?)null });
        });

        // ProfilePage posts JSON {userid,email,first_name,last_name}; the answer's status is a string ("200" on success).
        app.MapPost("/update_user_profile", async (HttpRequest req) =>
        {
            ProfileBody? body = null;
            try { body = await JsonSerializer.DeserializeAsync<ProfileBody>(req.Body, In); } catch (JsonException) { }
            object Answer(string status, string message, User? u = null) => new
            {
                status, message,
                result = u == null ? null : new { id = u.Id, email = u.Email, first_name = u.FirstName, last_name = u.LastName, facebookid = "", goolgeid = "", password = "", image = "", mobile_no = u.Phone, two_factor_auth = "0" },
            };
            lock (s)
            {
                if (body == null) return Json(Answer("400", "Expected a JSON body {userid,email,first_name,last_name}"));
                if (s.ById(Int(body.userid ?? "")) is not { } u) return Json(Answer("404", "User not found"));
                var error = s.UpdateProfile(u, body.email ?? "", body.first_name ?? "", body.last_name ?? "");
                return Json(error != null ? Answer(error.StartsWith("This email") ? "409" : "400", error) : Answer("200", "Profile updated", u));
            }
        });

        app.MapGet("/images/{name}", (string name) =>
        {
            var file = Path.Combine(AppContext.BaseDirectory, "wwwroot", "images", Path.GetFileName(name));
            return File.Exists(file) ? Results.File(file, "image/png") : Results.NotFound();
        });
    }
}

/// <summary>A started stand-in server; dispose (or StopAsync) to stop it.</summary>
public sealed class ComicsServerInstance : IAsyncDisposable, IDisposable
{
    internal ComicsServerInstance(WebApplication app, string baseUrl) { App = app; BaseUrl = baseUrl; }
    public WebApplication App { get; }
    /// <summary>e.g. "http://127.0.0.1:41234/" - what CARTOON_API_URL should hold.</summary>
    public string BaseUrl { get; }
    public Task StopAsync() => App.StopAsync();
    public async ValueTask DisposeAsync() { await App.StopAsync(); await App.DisposeAsync(); }
    public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();
}

sealed class ProfileBody { public string? userid { get; set; } public string? email { get; set; } public string? first_name { get; set; } public string? last_name { get; set; } }

sealed class User
{
    public int Id;
    public string Email = "", Password = "", FirstName = "", LastName = "", Phone = "", Language = "", DeviceId = "", DeviceToken = "", Registered = "";
    public string ReceiveNotification = "0", NotificationTime = "";
}

sealed record Order(int UserId, int ComicId, string TransactionId, string Name, string Email, string City, string Address);

sealed class Seed
{
    public List<Category> categories { get; set; } = new();
    public List<Comic> comics { get; set; } = new();
    public List<Promotion> promotions { get; set; } = new();
    public List<string> wallpapers { get; set; } = new();
}

sealed class Category { public int id { get; set; } public string name { get; set; } = ""; }
sealed class Promotion { public string language { get; set; } = ""; public int message_id { get; set; } public string message { get; set; } = ""; }

sealed class Comic
{
    public int id { get; set; }
    public int comic_id { get; set; }
    public string title { get; set; } = "";
    public int day { get; set; }
    public string date { get; set; } = "";
    public string language { get; set; } = "";
    public bool subscribed_only { get; set; }
    public int category { get; set; }
    public string price { get; set; } = "";
    public string content { get; set; } = "";
    public string image { get; set; } = "";
    public int view_count { get; set; }
    public DateTime Date => DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
}

sealed class Store
{
    public Store(string seedFile) =>
        Seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile), new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip })!;
    public Seed Seed { get; }
    public List<User> Users { get; } = new();
    public List<Order> Orders { get; } = new();
    public int NextUserId = 1;

    public User? ByEmail(string email) => Users.FirstOrDefault(u => u.Email.Equals(email.Trim(), StringComparison.OrdinalIgnoreCase));
    public User? ById(int id) => Users.FirstOrDefault(u => u.Id == id);
    public Comic? Comic(int comicId) => Seed.comics.FirstOrDefault(c => c.comic_id == comicId);
    public bool Bought(int userId, int comicId) => Orders.Any(o => o.UserId == userId && o.ComicId == comicId);

    /// <summary>Changes the user's email and names; returns an error message or null.</summary>
    public string? UpdateProfile(User u, string email, string first, string last)
    {
        if (!email.Contains('@') || first == "") return "email and first_name are required";
        if (ByEmail(email) is { } other && other != u) return "This email is already used by another account";
        u.Email = email; u.FirstName = first; u.LastName = last;
        return null;
    }
}
