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
