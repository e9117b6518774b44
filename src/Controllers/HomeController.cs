/*
 * Requires sign-in and redirects the root to the banner list. The About and Contact pages only set
 * a message and render their views.
 */
using System.Web.Mvc;

namespace Plataforma.Controllers
{
    [Authorize]
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            // The route name cms.banners is built by RouteConfig.createRoute from cms and banner.
            return RedirectToRoute("cms.banners");
        }

        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }
    }
}
