/*
 * Manages Cliente records through a ClienteFactory, and also loads the Idioma list from an
 * IdiomaFactory, because the edit view needs it every time it is rendered. Saves and deletes end
 * in a redirect to Index with a msg value.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Drawing.Imaging;
using Framework.Factories.Vendas;
using Framework.Tools;
using Data.Models;
using Plataforma.Models;

namespace Plataforma.Areas.Vendas.Controllers
{
    public class ClienteController : Plataforma.Controllers.BaseController
    {
        ClienteFactory faCliente = new ClienteFactory();
        /// <summary>
        /// Supplies the list placed in ViewBag.Lista for the edit view.
        /// </summary>
        Framework.Factories.CMS.IdiomaFactory faIdioma = new Framework.Factories.CMS.IdiomaFactory();

        public ActionResult Index()
        {
            return View(faCliente.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // ViewBag lasts only for one request, so the list is loaded here and again when a
            // failed post redisplays the form.
            ViewBag.Lista = faIdioma.GetItens();
            return View(faCliente.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Cliente model)
        {
            if (ModelState.IsValid)
            {
                // One call covers both insert and update, so the redirect message is the same for
                // either.
                faCliente.SaveOrUpdate(model);

                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            // Without this reload the redisplayed form would have no list to show after a
            // validation error.
            ViewBag.Lista = faIdioma.GetItens();
            return View(model);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool ehExcluido = faCliente.DeleteObj(id);

            if (ehExcluido)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
