/*
 * Registers the CMS MVC area, letting RouteConfig.RegisterAreaCMS add its routes before the
 * default CMS/{controller}/{action}/{id} route, so those routes are matched first; action defaults
 * to Index and id is optional.
 */
using System.Web.Mvc;

namespace Plataforma.Areas.CMS
{
    public class CMSAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get
            {
                return "CMS";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            RouteConfig routes = new RouteConfig();

            routes.RegisterAreaCMS(context);

            context.MapRoute(
                "CMS_default",
                "CMS/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
