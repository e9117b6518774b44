/*
 * Admin actions for Page records: the edit form needs two lookups, with TipoPage items in
 * ViewBag.Lista and Idioma items in ViewBag.Lista2. Both Manager actions load these before
 * rendering. Valid posts are saved through PageFactory, and Delete reports success or failure to
 * Index.
 */
using Framework.Factories.CMS;
using Plataforma.Controllers;
using System.Web.Mvc;
using Data.Models;

namespace Plataforma.Areas.CMS.Controllers
{
    public class PageController : BaseController
    {
        /// <summary>
        /// There are three factories per controller instance, which means per request under MVC's
        /// default controller creation.
        /// </summary>
        PageFactory faPage = new PageFactory();
        TipoPageFactory faTipoPage = new TipoPageFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faPage.GetItens());
        }
        
        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faTipoPage.GetItens();
            ViewBag.Lista2 = faIdioma.GetItens();
            return View(faPage.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Page model)
        {
            if (ModelState.IsValid)
            {
                faPage.SaveOrUpdate(model);
                return RedirectToAction("Index", new { folder = "create-sucesso" });
            }
            else
            {
                // Both lists are loaded again under the same keys as in the GET action, since
                // ViewBag starts empty on this post.
                ViewBag.Lista = faTipoPage.GetItens();
                ViewBag.Lista2 = faIdioma.GetItens();
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faPage.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { folder = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { folder = "delete-fail" });
        }
    }
}
