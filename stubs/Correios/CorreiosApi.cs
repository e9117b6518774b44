// Stand-in for the Correios postal-code client (its web service can't be reached here):
// looks the postal code up in ceps.txt, one "CEP;street;district;city;state" per line.
using System;
using System.IO;
using System.Linq;
using System.Web;
using Correios.CorreiosServiceReference;

namespace Correios
{
    public class CorreiosApi
    {
        public enderecoERP consultaCEP(string cep)
        {
            string digitos = new string((cep ?? "").Where(char.IsDigit).ToArray());
            var linha = File.ReadLines(Path.Combine(HttpRuntime.BinDirectory, "ceps.txt"))
                .Select(a => a.Split(';'))
                .FirstOrDefault(a => a[0].Replace("-", "") == digitos);
            if (digitos.Length != 8 || linha == null)
                throw new ArgumentException("CEP não encontrado: " + cep);

            return new enderecoERP { cep = linha[0], logradouro = linha[1], bairro = linha[2], cidade = linha[3], uf = linha[4] };
        }
    }
}

namespace Correios.CorreiosServiceReference
{
    public class enderecoERP
    {
        public string cep { get; set; }
        public string logradouro { get; set; }
        public string bairro { get; set; }
        public string cidade { get; set; }
        public string uf { get; set; }
    }
}
