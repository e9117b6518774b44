namespace Plataforma.Tests;

public class LoginTests
{
    [Fact]
    public void SeededAdministratorLogsInAndReachesThePortfolioList()
    {
        var site = new Site();
        var response = site.Login("admin", "admin");
        Assert.Equal("/catalogo/portfolios", Site.Path(response));
        Assert.Contains("<h2>Portfolio</h2>", Site.Text(response));
        Assert.Contains("Sair", Site.Text(response));
    }

    [Theory]
    [InlineData("", false)]
    [InlineData("&remember=on", true)]
    public void OnlyARememberedLoginOutlastsTheBrowser(string remember, bool persistent)
    {
        var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false }) { BaseAddress = new Uri(Site.Url) };
        var response = http.PostAsync("/", new FormUrlEncodedContent(Site.Form("login=admin&password=admin" + remember))).Result;
        string cookie = response.Headers.GetValues("Set-Cookie").Single(a => a.StartsWith(".MONOAUTH="));
        Assert.Equal(persistent, cookie.Contains("expires="));
    }

    [Theory]
    [InlineData("admin", "errada")]
    [InlineData("admin", "")]
    [InlineData("", "admin")]
    [InlineData("ninguem", "admin")]
    public void WrongOrEmptyFieldsStayOnTheLoginPage(string login, string password)
    {
        var site = new Site();
        var response = site.Login(login, password);
        Assert.Equal("/", Site.Path(response));
        Assert.Contains("name=\"password\"", Site.Text(response));
        Assert.DoesNotContain("Sair", Site.Text(response));
    }

    [Fact]
    public void ProtectedPageWithoutLoginSendsToTheLoginPage()
    {
        var response = new Site().Http.GetAsync("/cms/banners").Result;
        Assert.Equal("/", Site.Path(response));
        Assert.Contains("name=\"password\"", Site.Text(response));
    }

    [Fact]
    public void LogOffEndsTheSession()
    {
        var site = Site.Admin();
        Assert.Equal("/cms/banners", Site.Path(site.Http.GetAsync("/cms/banners").Result));
        site.Get("/Login/LogOff");
        Assert.Equal("/", Site.Path(site.Http.GetAsync("/cms/banners").Result));
    }
}
