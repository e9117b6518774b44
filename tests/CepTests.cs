using System.Text.Json;

namespace Plataforma.Tests;

public class CepTests
{
    static JsonElement GetCep(string cep)
    {
        return JsonDocument.Parse(new Site().Get("/Helpers/GetCEP?CEP=" + cep)).RootElement;
    }

    [Theory]
    [InlineData("01310-100")]
    [InlineData("01310100")]
    public void KnownCepGivesItsAddress(string cep)
    {
        var endereco = JsonDocument.Parse(GetCep(cep).GetProperty("json").GetString()).RootElement;
        Assert.Equal("Avenida Paulista", endereco.GetProperty("logradouro").GetString());
        Assert.Equal("Bela Vista", endereco.GetProperty("bairro").GetString());
        Assert.Equal("São Paulo", endereco.GetProperty("cidade").GetString());
        Assert.Equal("SP", endereco.GetProperty("uf").GetString());
    }

    [Theory]
    [InlineData("99999-999")]
    [InlineData("")]
    public void UnknownOrEmptyCepGivesTheError(string cep)
    {
        Assert.Equal("CEP não existente", GetCep(cep).GetProperty("error").GetString());
    }
}
