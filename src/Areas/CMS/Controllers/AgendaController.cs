/*
 * Admin actions for Agenda records: Index lists them by Data, the GET and POST Manager pair loads
 * and saves one record through AgendaFactory, and Delete removes one. Each successful write
 * redirects to Index with an outcome key.
 */
using Framework.Factories.CMS;
using Plataforma.Controllers;
using System.Web.Mvc;
using Data.Models;
using System.Linq;
using Data;

namespace Plataforma.Areas.CMS.Controllers
{
    public class AgendaController : BaseController
    {
        AgendaFactory faAgenda = new AgendaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            // OrderByDescending puts the largest Data value first in the list given to the view.
            return View(faAgenda.GetItens().OrderByDescending(a=> a.Data ));
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faIdioma.GetItens();
            return View(faAgenda.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Agenda model)
        {
            if (ModelState.IsValid)
            {
                faAgenda.SaveOrUpdate(model);
                // Redirecting after the save means a browser refresh does not post the form again.
                return RedirectToAction("Index", new { folder = "create-sucesso" });
            }
            else
            {
                // ViewBag is not kept between requests, so the language list is loaded again
                // before the invalid form is shown.
                ViewBag.Lista = faIdioma.GetItens();
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faAgenda.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { folder = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { folder = "delete-fail" });
        }
    }
}
