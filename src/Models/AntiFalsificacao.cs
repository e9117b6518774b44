using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace Plataforma.Models
{
    /// <summary>
    /// O token anti-falsificação das views, um por pedido: o Mono não põe em Request.Cookies o cookie que a resposta acaba de criar,
    /// e num pedido sem esse cookie cada Html.AntiForgeryToken() criaria outro cookie, valendo só o último;
    /// </summary>
    public static class AntiFalsificacao
    {
        public static MvcHtmlString Token(this HtmlHelper html)
        {
            var itens = html.ViewContext.HttpContext.Items;
            if (itens["token"] == null)
                itens["token"] = html.AntiForgeryToken();
            return (MvcHtmlString)itens["token"];
        }
    }
}
