using System.Text;
using System.Text.RegularExpressions;

namespace Plataforma.Tests;

public class RepresentanteTests
{
    static readonly Site admin = Site.Admin();

    static string Import(string fileName, string content, bool token = true, int codePage = 65001)
    {
        string list = admin.Get(Site.Menu(admin, "Pessoas", "Representante"));
        string action = Regex.Match(list, "<form method=\"post\" enctype=\"multipart/form-data\" action=\"([^\"]+)\"").Groups[1].Value;
        var form = new MultipartFormDataContent();
        foreach (var field in token ? Site.Hidden(list) : new())
            form.Add(new StringContent(field.Value), field.Key);
        if (fileName != null)
        {
            var encoding = Encoding.GetEncoding(codePage);
            form.Add(new ByteArrayContent(encoding.GetPreamble().Concat(encoding.GetBytes(content)).ToArray()), "files[]", fileName);
        }
        return Site.Text(admin.Http.PostAsync(action, form).Result);
    }

    [Theory]
    [InlineData(65001)]
    [InlineData(28591)]
    public void CsvImportAddsEachRowAndMarksTheUnenabledDeleted(int codePage)
    {
        string estado = ScreenTests.StateAndCity("Cidade Teste");
        string antigo = ScreenTests.Unique("Antigo");
        admin.Create("Pessoas", "Representante", antigo);
        string sufixo = ScreenTests.Unique("");

        Import("representantes.csv", "NOME_CLIENTE;RUA;NUMERO;BAIRRO;CIDADE;UF;TELEFONE\n", token: false);
        Assert.Contains(antigo, admin.Get(Site.Menu(admin, "Pessoas", "Representante")));

        var list = Import("representantes.csv", "NOME_CLIENTE;RUA;NUMERO;BAIRRO;CIDADE;UF;TELEFONE\n" +
            $"Empresa Ação+{sufixo};Rua Um;10;Centro;Cidade A;ET;1111\n" +
            $"Empresa B{sufixo};Rua Dois;20;Vila Nova;Cidade B;ET;2222\n", codePage: codePage);

        Assert.Contains("upload-sucesso", list);
        Assert.DoesNotContain(antigo, list);
        Assert.Matches($"<td>Cidade A</td>\\s*<td>Empresa Ação\\+{sufixo}</td>\\s*<td>Rua Um, 10 - Centro</td>\\s*<td>1111</td>\\s*<td>{estado}</td>", list);
        Assert.Matches($"<td>Cidade B</td>\\s*<td>Empresa B{sufixo}</td>\\s*<td>Rua Dois, 20 - Vila Nova</td>\\s*<td>2222</td>\\s*<td>{estado}</td>", list);
    }

    [Theory]
    [InlineData("representantes.txt", "Formato do arquivo não é suportado")]
    [InlineData(null, "Faça o Upload do arquivo")]
    public void FileNotEndingInCsvOrNoFileImportsNothingAndSaysWhy(string fileName, string error)
    {
        string antigo = ScreenTests.Unique("Antigo");
        admin.Create("Pessoas", "Representante", antigo);
        string sufixo = ScreenTests.Unique("");

        var list = Import(fileName, "NOME_CLIENTE;RUA;NUMERO;BAIRRO;CIDADE;UF;TELEFONE\n" +
            $"Empresa{sufixo};Rua Um;10;Centro;Cidade A;ET;1111\n");

        Assert.Contains(error, list);
        Assert.DoesNotContain("upload-sucesso", list);
        Assert.Contains(antigo, list);
        Assert.DoesNotContain("Empresa" + sufixo, list);
    }
}
