/*
 * Admin actions for TipoPage records through TipoPageFactory: Index lists them, and Manager shows
 * one with the Idioma list and saves valid posts. Delete removes one by id.
 */
using Framework.Factories.CMS;
using Plataforma.Controllers;
using System.Web.Mvc;
using Data.Models;

namespace Plataforma.Areas.CMS.Controllers
{
    public class TipoPageController : BaseController
    {
        TipoPageFactory faTipoPage = new TipoPageFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faTipoPage.GetItens());
        }
        
        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faIdioma.GetItens();
            // GetObj receives the id exactly as given, including null when the request carries no
            // id.
            return View(faTipoPage.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(TipoPage model)
        {
            if (ModelState.IsValid)
            {
                faTipoPage.SaveOrUpdate(model);
                // The folder value is passed as a route value on the Index redirect. Index takes
                // no parameter for it.
                return RedirectToAction("Index", new { folder = "create-sucesso" });
            }
            else
            {
                ViewBag.Lista = faIdioma.GetItens();
                return View(model);
            }
        }
        
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Delete only answers a POST with a valid anti-forgery token, so a plain link cannot
            // trigger it.
            bool result = faTipoPage.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { folder = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { folder = "delete-fail" });
        }
    }
}
