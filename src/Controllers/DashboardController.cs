/*
 * Sends the dashboard request to the catalogo.portfolios route, the portfolio list.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Plataforma.Controllers
{
    public class DashboardController : BaseController
    {
        public ActionResult Index()
        {
            return RedirectToRoute("catalogo.portfolios");
        }
    }
}
