/*
 * Defines URL routes: the static method builds the application-wide routes at startup, while the
 * instance methods are called from area registrations to add three named routes for each listed
 * controller. Route names are unique in the shared collection, so each area and controller pair
 * may be registered only once.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Plataforma
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Keeps requests for .axd handler resources out of MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // The empty URL, the site root, goes to the login page and is the route named login
            // used by LogOff.
            routes.MapRoute("login", "", new { controller = "Login", action = "Index", id = UrlParameter.Optional });

            // Registered after login, so it handles every other top-level URL, defaulting to
            // Home's Index.
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }

        /// <summary>
        /// Builds three routes from an area and controller name; with vendas and pedido it adds
        /// vendas.pedidos for vendas/pedidos to index, vendas.pedido for vendas/pedido/{id} to
        /// manager, and vendas.pedido.excluir for vendas/pedido/delete/{id} to delete.
        /// </summary>
        public void createRoute(AreaRegistrationContext context, String SArea, String SController)
        {
            // The plural URL is made by appending s, so the list URL and route name always end in
            // s.
            context.MapRoute(SArea + "." + SController + "s", SArea + "/" + SController + "s", new { Controller = SController, Action = "index" });
            // One segment after the controller is taken as the id, so vendas/pedido/delete/5,
            // which has two, falls through to the next route.
            context.MapRoute(SArea + "." + SController, SArea + "/" + SController + "/{id}", new { Controller = SController, Action = "manager", id = UrlParameter.Optional });
            // The delete URL has the fixed segment delete before the id and maps to the delete
            // action.
            context.MapRoute(SArea + "." + SController + ".excluir", SArea + "/" + SController + "/delete/{id}", new { Controller = SController, Action = "delete", id = UrlParameter.Optional });
        }

        /// <summary>
        /// Called from the Catalogo area registration; catalogo.portfolios is the route Dashboard
        /// redirects to.
        /// </summary>
        public void RegisterAreaCatalogo(AreaRegistrationContext context)
        {
            createRoute(context, "catalogo", "portfolio");
            createRoute(context, "catalogo", "produto");
        }

        /// <summary>
        /// The banner entry yields cms.banners, the route Home redirects to.
        /// </summary>
        public void RegisterAreaCMS(AreaRegistrationContext context)
        {
            createRoute(context, "cms", "agenda");
            createRoute(context, "cms", "arquivo");
            createRoute(context, "cms", "banner");
            createRoute(context, "cms", "cliente");
            createRoute(context, "cms", "convenio");
            createRoute(context, "cms", "contato");
            createRoute(context, "cms", "contatoResposta");
            createRoute(context, "cms", "dental");
            createRoute(context, "cms", "depoimento");
            createRoute(context, "cms", "evento");
            createRoute(context, "cms", "faq");
            createRoute(context, "cms", "municipio");
            createRoute(context, "cms", "logo");
            createRoute(context, "cms", "tipopage");
            createRoute(context, "cms", "page");
            createRoute(context, "cms", "idioma");
            createRoute(context, "cms", "servico");
            createRoute(context, "cms", "voucher");
            createRoute(context, "cms", "voucheremitido");
        }

        public void RegisterAreaComunicacao(AreaRegistrationContext context)
        {

            createRoute(context, "comunicacao", "album");
            createRoute(context, "comunicacao", "autor");
            createRoute(context, "comunicacao", "artigo");
            createRoute(context, "comunicacao", "blog");
            createRoute(context, "comunicacao", "musica");
            createRoute(context, "comunicacao", "noticia");
            createRoute(context, "comunicacao", "video");
        }

        public void RegisterAreaPessoas(AreaRegistrationContext context)
        {
            createRoute(context, "pessoas", "user");
            createRoute(context, "pessoas", "equipe");
            createRoute(context, "pessoas", "representante");
        }

        public void RegisterAreaPropriedades(AreaRegistrationContext context)
        {
            createRoute(context, "propriedades", "categoria");
            createRoute(context, "propriedades", "formapagamento");
            createRoute(context, "propriedades", "tipoalbum");
            createRoute(context, "propriedades", "tipocategoria");
            createRoute(context, "propriedades", "subcategoria");
        }

        /// <summary>
        /// Called from VendasAreaRegistration before its general route, giving carrinho,
        /// carrinhoitem, cliente and pedido their list, edit and delete URLs.
        /// </summary>
        public void RegisterAreaVendas(AreaRegistrationContext context)
        {
            createRoute(context, "vendas", "carrinho");
            createRoute(context, "vendas", "carrinhoitem");
            createRoute(context, "vendas", "cliente");
            createRoute(context, "vendas", "pedido");
        }
    }
}
