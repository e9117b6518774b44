/*
 * Registers the Comunicacao area's routes: first whatever RouteConfig.RegisterAreaComunicacao
 * adds, then a default route under the Comunicacao URL prefix.
 */
using System.Web.Mvc;

namespace Plataforma.Areas.Comunicacao
{
    public class ComunicacaoAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Comunicacao";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            RouteConfig route = new RouteConfig();
            route.RegisterAreaComunicacao(context);

            // MVC tries routes in the order they were added, so routes registered just above take
            // precedence over this default route.
            context.MapRoute(
                "Comunicacao_default",
                "Comunicacao/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
