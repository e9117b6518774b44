using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;

namespace Plataforma.Tests;

/// <summary>
/// The CMS client form, which the dental form shows too, in Debian's headless Chromium: the CEP box fills state and city.
/// </summary>
public class ClienteFormTests : IDisposable
{
    readonly ChromeDriver browser;

    public ClienteFormTests()
    {
        ScreenTests.StateAndCity("Curitiba", "Paraná", "PR");
        ScreenTests.StateAndCity("São Paulo", "São Paulo", "SP");
        var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
        options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run",
            "--disable-background-networking", "--disable-component-update", "--disable-sync");
        browser = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
        browser.Navigate().GoToUrl(Site.Url + "/");
        browser.FindElement(By.Name("login")).SendKeys("admin");
        browser.FindElement(By.Name("password")).SendKeys("admin" + Keys.Enter);
        Until(() => browser.FindElements(By.LinkText("Sair")).Count > 0);
        browser.Navigate().GoToUrl(Site.Url + "/cms/dental");
    }

    public void Dispose() => browser.Quit();

    string Value(string name) => browser.FindElement(By.Name(name)).GetDomProperty("value");

    void Until(Func<bool> done) => new WebDriverWait(browser, TimeSpan.FromSeconds(30)).Until(_ => done());

    [Fact]
    public void CepSetsStateAndCityAndTheDentalIsSavedInThatCity()
    {
        string nome = ScreenTests.Unique("Dental");
        browser.FindElement(By.Name("Nome")).SendKeys(nome);
        browser.FindElement(By.Name("Senha")).SendKeys("x");
        browser.FindElement(By.Id("cep")).SendKeys("01310-100" + Keys.Tab);
        Until(() => Value("Cidade") == "São Paulo");
        Assert.Equal("SP", Value("Estado_ID"));

        SavesInSaoPaulo(nome);
    }

    [Fact]
    public void SavedDentalOpensInItsStateAndCityAndKeepsThemWhenSaved()
    {
        string id = Site.Admin().Create("CMS", "Dental", ScreenTests.Unique("Dental"), "&Senha=x&Estado_ID=SP&Cidade=São Paulo");
        string nome = ScreenTests.Unique("Editado");
        browser.Navigate().GoToUrl(Site.Url + "/cms/dentals");
        browser.FindElement(By.XPath("//tr[td[1]='" + id + "']//a[.='Editar']")).Click();
        Assert.Equal("SP", Value("Estado_ID"));
        Assert.Equal("São Paulo", Value("Cidade"));
        string userId = Value("UserId");
        browser.FindElement(By.Name("Nome")).Clear();
        browser.FindElement(By.Name("Nome")).SendKeys(nome);
        SavesInSaoPaulo(nome);
        Assert.Contains("<td>" + userId + "</td>", browser.PageSource);
    }

    void SavesInSaoPaulo(string nome)
    {
        browser.FindElement(By.CssSelector("button[type=submit]")).Click();
        Until(() => browser.Url.Contains("create-sucesso"));
        string municipio = Site.Id(Site.Admin().Get("/cms/municipios"), "São Paulo");
        Assert.Matches("<td>" + nome + "</td>(\\s*<td>[^<]*</td>){8}\\s*<td>" + municipio + "</td>", browser.PageSource);
    }

    [Fact]
    public void UnknownCepSaysSoAndLeavesTheChoice()
    {
        browser.FindElement(By.CssSelector("select[name=Estado_ID] option[value=PR]")).Click();
        browser.FindElement(By.CssSelector("select[name=Cidade] option:nth-child(2)")).Click();
        string cidade = Value("Cidade");
        browser.FindElement(By.Id("cep")).SendKeys("99999-999" + Keys.Tab);
        Until(() => browser.FindElement(By.Id("cep-erro")).Text == "CEP não existente");
        Assert.Equal("PR", Value("Estado_ID"));
        Assert.Equal(cidade, Value("Cidade"));
    }
}
