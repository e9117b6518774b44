/*
 * Serves the Pessoas Usuario index page, rendering its view with no model or data attached.
 */
using System;
using System.Web.Mvc;
using Plataforma.Controllers;

namespace Plataforma.Areas.Pessoas.Controllers
{
    public class UsuarioController : BaseController
    {
        //
        // GET: /Pessoas/Usuario/

        public ActionResult Index()
        {
            return View();
        }

    }
}
