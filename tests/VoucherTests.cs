using System.Text.RegularExpressions;

namespace Plataforma.Tests;

public class VoucherTests
{
    static readonly Site admin = Site.Admin();

    static string Voucher(string produto, string date, int valor, int credito, bool pago)
    {
        admin.Post("/cms/voucheremitido", Site.Form($"Produto_ID={produto}&DataEmissao={date}&ValorPromocao={valor}&Credito={credito}&Aberto={!pago}&Pago={pago}"));
        return Regex.Match(List("produto=" + produto), "<tr>\\s*<td>(\\d+)</td>(\\s*<td>[^<]*</td>){5}\\s*<td>" + valor + "</td>").Groups[1].Value;
    }

    static string List(string filter) => admin.Get("/cms/voucheremitidos?" + filter);

    static string[] Valores(string list) => Regex.Matches(list, "<tr>\\s*<td>\\d+</td>(?:\\s*<td>[^<]*</td>){5}\\s*<td>(\\d+)</td>").Select(a => a.Groups[1].Value).ToArray();

    [Fact]
    public void FiltersNarrowTheListAndTotalsMatchIt()
    {
        string produto = admin.Create("Catalogo", "Produto", ScreenTests.Unique("Produto"));
        Voucher(produto, "2026-11-10", 11, 5, true);
        Voucher(produto, "2026-12-10", 22, 7, false);
        Voucher(produto, "2026-12-12", 33, 9, true);

        var list = List("produto=" + produto);
        Assert.Equal(new[] { "33", "22", "11" }, Valores(list));
        Assert.Contains("<b id=\"gerados\">3</b>", list);
        Assert.Matches("<b id=\"ticket\">[^<]*22,00</b>", list);
        Assert.Matches("<b id=\"credito\">[^<]*14,00</b>", list);

        Assert.Equal(new[] { "33", "11" }, Valores(List("produto=" + produto + "&status=4")));
        Assert.Equal(new[] { "22" }, Valores(List("produto=" + produto + "&status=1")));
        Assert.Equal(new[] { "33", "22" }, Valores(List("produto=" + produto + "&mes=12&ano=2026")));
        var none = List("produto=" + produto + "&mes=1&ano=2020");
        Assert.Empty(Valores(none));
        Assert.DoesNotContain("id=\"gerados\"", none);
    }

    [Fact]
    public void VouchersWithoutAValueListWithAnEmptyAverage()
    {
        string produto = admin.Create("Catalogo", "Produto", ScreenTests.Unique("Produto"));
        admin.Post("/cms/voucheremitido", Site.Form($"Produto_ID={produto}&DataEmissao=2026-12-01"));
        var list = List("produto=" + produto);
        Assert.Contains("<b id=\"gerados\">1</b>", list);
        Assert.Contains("<b id=\"ticket\"></b>", list);
    }

    [Fact]
    public void SetPagoTogglesThePaidDate()
    {
        string produto = admin.Create("Catalogo", "Produto", ScreenTests.Unique("Produto"));
        string id = Voucher(produto, "2026-12-01", 44, 1, false);

        var hoje = DateTime.UtcNow.AddHours(-3).ToString("dd/MM/yyyy");
        string list = List("produto=" + produto);
        string setPago = Regex.Match(list, "setPago\\(" + id + ", '([^']+)'").Groups[1].Value;
        Assert.Equal(System.Net.HttpStatusCode.NotFound, admin.Http.GetAsync(setPago).Result.StatusCode);
        Assert.Equal("{\"sucesso\":\"ok\",\"data\":\"" + hoje + "\"}", Site.Text(admin.Send(list, setPago)));
        Assert.Contains("<td id=\"pago-" + id + "\">" + hoje + "</td>", List("produto=" + produto));
        Assert.Equal("{\"sucesso\":\"del\",\"data\":\"\"}", Site.Text(admin.Send(list, setPago)));
        Assert.Contains("<td id=\"pago-" + id + "\"></td>", List("produto=" + produto));
    }

    [Fact]
    public void SetAtivoAddsRemovesAndAddsBackADentistShownOnListaDentais()
    {
        ScreenTests.StateAndCity("Cidade Teste");
        string nome = ScreenTests.Unique("Dental");
        var dentals = Site.Text(admin.Post("/cms/dental", Site.Form("Nome=" + nome + "&CPFCNPJ=123&Estado_ID=ET&Cidade=Cidade Teste&Senha=x")));
        string dental = Site.Id(dentals, nome);
        string evento = admin.Create("CMS", "Evento", ScreenTests.Unique("Evento"), "&Data=2030-01-01 10:00");
        string lista = Site.RowLink(admin.Get(Site.Menu(admin, "CMS", "Evento")), evento, "ListaDentais");
        string Row() => Regex.Match(admin.Get(lista), "<td>" + nome + "</td>.*?</tr>", RegexOptions.Singleline).Value;
        string setAtivo = Regex.Match(Row(), "setAtivo\\(this, '([^']+)'").Groups[1].Value;
        string SetAtivo() => Site.Text(admin.Send(admin.Get(lista), setAtivo));

        Assert.Contains("<td>123</td>", Row());
        Assert.Contains("<td>Cidade Teste - ET</td>", Row());
        Assert.Contains("<span>Não</span>", Row());
        Assert.Equal(System.Net.HttpStatusCode.NotFound, admin.Http.GetAsync(setAtivo).Result.StatusCode);
        Assert.Equal("{\"status\":\"ok\"}", SetAtivo());
        Assert.Contains("<span>Sim</span>", Row());
        Assert.Equal("{\"status\":\"del\"}", SetAtivo());
        Assert.Contains("<span>Não</span>", Row());
        Assert.Equal("{\"status\":\"ok\"}", SetAtivo());
        Assert.Contains("<span>Sim</span>", Row());
    }
}
