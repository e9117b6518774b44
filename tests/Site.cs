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
        var response = Http.GetAsync(path).Result;
        Assert.True(response.IsSuccessStatusCode, path + ": " + (int)response.StatusCode);
        return response.Content.ReadAsStringAsync().Result;
    }

    public HttpResponseMessage Post(string path, Dictionary<string, string> form, bool token = true)
    {
        if (token)
            form["__RequestVerificationToken"] = Regex.Match(Get(path), "__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)").Groups[1].Value;
        return Http.PostAsync(path, new FormUrlEncodedContent(form)).Result;
    }

    public static string Path(HttpResponseMessage response) => response.RequestMessage.RequestUri.AbsolutePath;
    public static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;
}
