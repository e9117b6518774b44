/*
 * Renders the publications page by convention, passing no model and no ViewBag data to the view.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Mvc;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class PublicacoesController : Plataforma.Controllers.BaseController
    {
        public ActionResult Index()
        {

            return View();
        }
    }
}
