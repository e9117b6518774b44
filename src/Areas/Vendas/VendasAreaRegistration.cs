/*
 * Registers the Vendas area: the named routes from RouteConfig.RegisterAreaVendas are added before
 * the general Vendas route, so a URL such as vendas/pedidos reaches pedido's index through its
 * named route.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Plataforma.Areas.Vendas
{
    public class VendasAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Vendas";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            RouteConfig routeConfig = new RouteConfig();

            routeConfig.RegisterAreaVendas(context);

            // The catch-all pattern has no controller default, so a controller segment is needed.
            context.MapRoute(
                "Vendas_default",
                "Vendas/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
