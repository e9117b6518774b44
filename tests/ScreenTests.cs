namespace Plataforma.Tests;

public class ScreenTests
{
    static readonly Site admin = Site.Admin();

    public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// A state with its city, for the client forms that look both up by Sigla and Nome.
    /// </summary>
    public static string StateAndCity(string city, string state = "Estado Teste", string sigla = "ET")
    {
        lock (admin)
        {
            if (Site.Id(admin.Get(Site.Menu(admin, "CMS", "Estado")), state) == "")
                admin.Post("/CMS/Estado/Manager", Site.Form("Nome=" + state + "&Sigla=" + sigla));
            string estado = Site.Id(admin.Get(Site.Menu(admin, "CMS", "Estado")), state);
            if (Site.Id(admin.Get("/cms/municipios"), city) == "")
                admin.Post("/cms/municipio", Site.Form("Estado_ID=" + estado + "&Nome=" + city));
            return estado;
        }
    }

    [Theory]
    [InlineData("CMS", "Agenda", "Data=2026-01-02 10:00")]
    [InlineData("CMS", "Arquivo", "")]
    [InlineData("CMS", "Banner", "Tipo=bannerprincipal")]
    [InlineData("CMS", "Cliente", "Estado_ID=ET&Cidade=Cidade Teste&Senha=x")]
    [InlineData("CMS", "Contato", "")]
    [InlineData("CMS", "ContatoResposta", "")]
    [InlineData("CMS", "Convenio", "")]
    [InlineData("CMS", "Dental", "Estado_ID=ET&Cidade=Cidade Teste&Senha=x")]
    [InlineData("CMS", "Depoimento", "")]
    [InlineData("CMS", "Estado", "Sigla=EX")]
    [InlineData("CMS", "Evento", "Data=2030-01-02 10:00")]
    [InlineData("CMS", "FAQ", "")]
    [InlineData("CMS", "Idioma", "")]
    [InlineData("CMS", "Municipio", "")]
    [InlineData("CMS", "Page", "")]
    [InlineData("CMS", "Servico", "")]
    [InlineData("CMS", "TipoPage", "")]
    [InlineData("CMS", "Voucher", "")]
    [InlineData("Catalogo", "Portfolio", "Ordem=1")]
    [InlineData("Catalogo", "Produto", "")]
    [InlineData("Comunicacao", "Album", "")]
    [InlineData("Comunicacao", "Artigo", "")]
    [InlineData("Comunicacao", "Autor", "")]
    [InlineData("Comunicacao", "Blog", "")]
    [InlineData("Comunicacao", "Noticia", "")]
    [InlineData("Comunicacao", "Video", "")]
    [InlineData("Pessoas", "Equipe", "")]
    [InlineData("Pessoas", "Representante", "")]
    [InlineData("Pessoas", "User", "Login=x&Password=x")]
    [InlineData("Propriedades", "Categoria", "")]
    [InlineData("Propriedades", "FormaPagamento", "")]
    [InlineData("Propriedades", "Subcategoria", "")]
    [InlineData("Propriedades", "TipoAlbum", "")]
    [InlineData("Propriedades", "TipoCategoria", "")]
    [InlineData("Vendas", "Carrinho", "")]
    [InlineData("Vendas", "CarrinhoItem", "")]
    [InlineData("Vendas", "Cliente", "")]
    [InlineData("Vendas", "Pedido", "")]
    public void EveryScreenCreatesListsEditsAndDeletes(string area, string controller, string fields)
    {
        StateAndCity("Cidade Teste");
        var site = Site.Admin();
        string nome = Unique("Item"), novo = Unique("Editado");

        var form = Site.Form(fields);
        form["Nome"] = nome;
        var list = Site.Text(site.Post(Site.Link(Site.Text(site.Http.GetAsync(Site.Menu(site, area, controller)).Result), "Novo"), form));
        Assert.Contains("create-sucesso", list);
        string id = Site.Id(list, nome);
        Assert.NotEqual("", id);

        form = Site.Form(fields);
        form["Nome"] = novo;
        list = Site.Text(site.Post(Site.RowLink(list, id, "Editar"), form));
        Assert.Equal(id, Site.Id(list, novo));
        Assert.DoesNotContain(nome, list);

        list = Site.Text(site.Send(list, Site.Button(Site.Row(list, id), "Excluir")));
        Assert.Contains("delete-sucesso", list);
        Assert.DoesNotContain(novo, list);
    }

    [Theory]
    [InlineData("/Home/About", "Your application description page.")]
    [InlineData("/Home/Contact", "Your contact page.")]
    [InlineData("/Pessoas/Individuo", "<h2>Individuo</h2>")]
    [InlineData("/Pessoas/Profissional", "<h2>Profissional</h2>")]
    [InlineData("/Pessoas/Usuario", "<h2>Usuario</h2>")]
    [InlineData("/Comunicacao/Publicacoes", "<h2>Publicacoes</h2>")]
    public void PlainPagesShow(string path, string text)
    {
        Assert.Contains(text, admin.Get(path));
    }

    [Fact]
    public void DropDownsOfferTheirListsAndKeepTheChoice()
    {
        var site = Site.Admin();
        string idioma = Unique("Idioma");
        site.Post("/cms/idioma", Site.Form("Nome=" + idioma));
        string idiomaId = Site.Id(site.Get("/cms/idiomas"), idioma);

        var form = site.Get("/cms/banner");
        Assert.Matches("<select name=\"Idioma_ID\"[^>]*>[^/]*<option value=\"\"></option>(\\s*<option[^>]*>[^<]*</option>)*\\s*<option value=\"" + idiomaId + "\" >" + idioma, form);
        Assert.Contains("<option value=\"bannervitrine\" >Banner Vitrine</option>", form);

        string nome = Unique("Banner");
        string id = Site.Id(Site.Text(site.Post("/cms/banner", Site.Form("Nome=" + nome + "&Idioma_ID=" + idiomaId + "&Tipo=bannervitrine"))), nome);
        form = site.Get("/cms/banner/" + id);
        Assert.Contains("<option value=\"" + idiomaId + "\" selected>", form);
        Assert.Contains("<option value=\"bannervitrine\" selected>", form);
    }

    [Fact]
    public void UserCreatedOnTheUserScreenLogsIn()
    {
        string login = Unique("usuario");
        Site.Admin().Post("/pessoas/user", Site.Form("Nome=" + login + "&Login=" + login + "&Password=segredo&Ativo=true"));
        Assert.Equal("/catalogo/portfolios", Site.Path(new Site().Login(login, "segredo")));
        Assert.Equal("/", Site.Path(new Site().Login(login, "outra")));
    }

    [Fact]
    public void DentalClientGetsItsCityAndAUrlWithoutAccents()
    {
        StateAndCity("São Tomé");
        var site = Site.Admin();
        string municipio = Site.Id(site.Get("/cms/municipios"), "São Tomé");
        string sufixo = Unique("");
        var list = Site.Text(site.Post("/cms/dental", Site.Form("Nome=João Ávila " + sufixo + "&Estado_ID=ET&Cidade=São Tomé&Senha=x")));
        Assert.Matches("<td>João Ávila " + sufixo + "</td>(\\s*<td>[^<]*</td>){3}\\s*<td>joao-avila-" + sufixo + "</td>", list);
        Assert.Matches("<td>João Ávila " + sufixo + "</td>(\\s*<td>[^<]*</td>){8}\\s*<td>" + municipio + "</td>", list);
    }

    [Fact]
    public void DeletingAMissingItemFails()
    {
        Assert.Contains("delete-fail", Site.Text(admin.Send(admin.Get("/cms/banners"), "/cms/banner/delete/987654")));
    }

    [Fact]
    public void DeleteTakesAPostWithThePageToken()
    {
        string nome = Unique("Banner");
        string id = Site.Id(Site.Text(admin.Post("/cms/banner", Site.Form("Nome=" + nome))), nome);
        Assert.Equal(System.Net.HttpStatusCode.NotFound, admin.Http.GetAsync("/cms/banner/delete/" + id).Result.StatusCode);
        Assert.False(admin.Http.PostAsync("/cms/banner/delete/" + id, null).Result.IsSuccessStatusCode);
        Assert.Contains(nome, admin.Get("/cms/banners"));
    }

    [Fact]
    public void InvalidSalesClientFormComesBackWithItsLanguageList()
    {
        Assert.Contains("<select name=\"Idioma_ID\"", Site.Text(admin.Post("/vendas/cliente", Site.Form("Nome=x&Idioma_ID=abc"))));
    }

    [Fact]
    public void ItemWithExcluidoIsMarkedDeletedNotRemoved()
    {
        string nome = Unique("Produto");
        string id = Site.Id(Site.Text(admin.Post("/catalogo/produto", Site.Form("Nome=" + nome))), nome);
        string list = admin.Get("/catalogo/produtos");
        Assert.DoesNotContain(nome, Site.Text(admin.Send(list, "/catalogo/produto/delete/" + id)));
        // still there to be marked again; a removed item would give delete-fail
        Assert.Contains("delete-sucesso", Site.Text(admin.Send(list, "/catalogo/produto/delete/" + id)));
    }
}
