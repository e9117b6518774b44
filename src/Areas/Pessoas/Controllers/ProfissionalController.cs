/*
 * Serves the Pessoas Profissional index page, rendering its view without passing any model or
 * data.
 */
using System;
using System.Web.Mvc;
using Plataforma.Controllers;

namespace Plataforma.Areas.Pessoas.Controllers
{
    public class ProfissionalController : BaseController
    {
        //
        // GET: /Pessoas/Profissional/

        public ActionResult Index()
        {
            return View();
        }

    }
}
