/*
 * Serves the Pessoas Individuo index page, rendering its view with no model or data.
 */
using System;
using System.Web.Mvc;
using Plataforma.Controllers;

namespace Plataforma.Areas.Pessoas.Controllers
{
    public class IndividuoController : BaseController
    {
        //
        // GET: /Pessoas/Individuo/

        public ActionResult Index()
        {
            return View();
        }

    }
}
