/*
 * Registers the Pessoas MVC area, letting RouteConfig.RegisterAreaPessoas add its routes before
 * the default Pessoas/{controller}/{action}/{id} route, so those routes are matched first; action
 * defaults to Index and id is optional.
 */
using System.Web.Mvc;

namespace Plataforma.Areas.Pessoas
{
    public class PessoasAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "Pessoas";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            RouteConfig routes = new RouteConfig();

            routes.RegisterAreaPessoas(context);

            context.MapRoute(
                "Pessoas_default",
                "Pessoas/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
