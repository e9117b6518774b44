using System.Net;
using System.Text.RegularExpressions;

namespace Plataforma.Tests;

/// <summary>
/// A browser for the site that conf/test.sh started: keeps cookies, follows redirects, posts forms with their token.
/// </summary>
public class Site
{
    public static readonly string Url = Environment.GetEnvironmentVariable("PLATAFORMA_URL") ?? "http://127.0.0.1:8090";
    public static readonly string Folder = Environment.GetEnvironmentVariable("PLATAFORMA_SITE") ?? "../run-test/site";

    public readonly HttpClient Http;

    public Site()
    {
        Http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromMinutes(3) };
    }

    public static Site Admin()
    {
        var site = new Site();
        site.Login("admin", "admin");
        return site;
    }

    public HttpResponseMessage Login(string login, string password)
    {
        return Post("/", new() { ["login"] = login, ["password"] = password }, token: false);
    }

    public string Get(string path)
    {
        Assert.False(string.IsNullOrEmpty(path), "no link");
        var response = Http.GetAsync(path).Result;
        Assert.True(response.IsSuccessStatusCode, path + ": " + (int)response.StatusCode);
        return WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
    }

    /// <summary>
    /// Posts the form at path as a browser does: its hidden fields (token, key) with the given fields over them.
    /// </summary>
    public HttpResponseMessage Post(string path, Dictionary<string, string> form, bool token = true)
    {
        return Send(token ? Get(path) : "", path, form);
    }

    /// <summary>
    /// Posts to path as a button or script of the page does: the page's hidden fields (token) with the given fields over them.
    /// </summary>
    public HttpResponseMessage Send(string page, string path, Dictionary<string, string> form = null)
    {
        form ??= new();
        foreach (var field in Hidden(page))
            form.TryAdd(field.Key, field.Value);
        return Http.PostAsync(path, new FormUrlEncodedContent(form)).Result;
    }

    public static Dictionary<string, string> Hidden(string page)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
        {
            string name = Regex.Match(input.Value, "name=\"([^\"]+)").Groups[1].Value;
            fields.TryAdd(name, WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)").Groups[1].Value));
        }
        return fields;
    }

    /// <summary>
    /// Creates an item named nome from the list's "Novo" link, as the menu reaches it; gives its key.
    /// </summary>
    public string Create(string area, string controller, string nome, string fields = "")
    {
        return Id(Text(Post(Link(Get(Menu(this, area, controller)), "Novo"), Form("Nome=" + nome + fields))), nome);
    }

    public static Dictionary<string, string> Form(string fields)
    {
        return fields.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(a => a.Split('=')).ToDictionary(a => a[0], a => a[1]);
    }

    /// <summary>
    /// The list page that the layout's menu links for the controller of the area.
    /// </summary>
    public static string Menu(Site site, string area, string controller)
    {
        string menu = Regex.Match(site.Get("/Home/About"), "<b>" + area + "</b>.*?</p>", RegexOptions.Singleline).Value;
        return Link(menu, controller);
    }

    public static string Link(string html, string text)
    {
        return Regex.Match(html, "href=\"([^\"]+)\">" + Regex.Escape(text) + "</a>").Groups[1].Value;
    }

    /// <summary>
    /// The address that the button named text posts to.
    /// </summary>
    public static string Button(string html, string text)
    {
        return Regex.Match(html, "formaction=\"([^\"]+)\">" + Regex.Escape(text) + "</button>").Groups[1].Value;
    }

    /// <summary>
    /// The list row of the key id.
    /// </summary>
    public static string Row(string list, string id)
    {
        return Regex.Match(list, @"<tr>\s*<td>" + id + "</td>.*?</tr>", RegexOptions.Singleline).Value;
    }

    public static string RowLink(string list, string id, string text) => Link(Row(list, id), text);

    /// <summary>
    /// The key in the first cell of the list row whose second cell holds text.
    /// </summary>
    public static string Id(string list, string text)
    {
        return Regex.Match(list, @"<td>(\d+)</td>\s*<td>" + Regex.Escape(text) + "</td>").Groups[1].Value;
    }

    public static string Path(HttpResponseMessage response) => response.RequestMessage.RequestUri.AbsolutePath;
    public static string Text(HttpResponseMessage response) => WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
}
