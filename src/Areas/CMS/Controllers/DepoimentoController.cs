/*
 * Admin actions for Depoimento records, backed by DepoimentoFactory: listing them, and loading one
 * for the edit form with the language list in ViewBag.Lista. Valid posts are saved, and records
 * are deleted by id.
 */
using Framework.Factories.CMS;
using Plataforma.Controllers;
using System.Web.Mvc;
using Data.Models;

namespace Plataforma.Areas.CMS.Controllers
{
    public class DepoimentoController : BaseController
    {
        DepoimentoFactory faDepoimento = new DepoimentoFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faDepoimento.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faIdioma.GetItens();
            return View(faDepoimento.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Depoimento model)
        {
            if (ModelState.IsValid)
            {
                faDepoimento.SaveOrUpdate(model);
                return RedirectToAction("Index", new { folder = "create-sucesso" });
            }
            else
            {
                // The failed post shows the submitted model again, so the language list must be
                // supplied again, as the GET action does.
                ViewBag.Lista = faIdioma.GetItens();
                return View(model);
            }
        }
        
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The factory's boolean outcome picks the folder key passed to Index: delete-sucesso
            // when true, delete-fail otherwise.
            bool result = faDepoimento.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { folder = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { folder = "delete-fail" });
        }
    }
}
