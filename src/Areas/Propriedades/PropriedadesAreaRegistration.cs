/*
 * Registers the Propriedades area by first adding the named routes built by
 * RouteConfig.RegisterAreaPropriedades and then a general area route, so URLs matching the named
 * patterns are handled before the general one.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Plataforma.Areas.Propriedades
{
    public class PropriedadesAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Propriedades";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {

            RouteConfig routeConfig = new RouteConfig();

            routeConfig.RegisterAreaPropriedades(context);

            // This route has no default controller, so a URL such as Propriedades/categoria still
            // needs the controller segment, while action falls back to Index.
            context.MapRoute(
                "Propriedades_default",
                "Propriedades/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
