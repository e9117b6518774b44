/*
 * Manages Subcategoria records through SubcategoriaFactory. The edit form gets CategoriaFactory
 * items in ViewBag.Lista and IdiomaFactory items in ViewBag.Lista2. Both lists are loaded on GET
 * and loaded again on a failed POST. A successful save sends "create-sucesso" to Index whether the
 * model was new or already existed.
 */
using System.Web.Mvc;

using Framework.Factories.Propriedades;

using Framework.Factories.CMS;

using Data.Models;



using Plataforma.Controllers;

namespace Plataforma.Areas.Propriedades.Controllers
{
    public class SubcategoriaController : BaseController
    {
        SubcategoriaFactory faSubcategoria = new SubcategoriaFactory();
        CategoriaFactory faCategoria = new CategoriaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faSubcategoria.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faCategoria.GetItens();
            ViewBag.Lista2 = faIdioma.GetItens();

            return View(faSubcategoria.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Subcategoria model)
        {
            if (ModelState.IsValid)
            {
                faSubcategoria.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }
            else
            {
                // Both lists must be repopulated here, as on GET, because ViewBag starts empty on
                // each request.
                ViewBag.Lista = faCategoria.GetItens();
                ViewBag.Lista2 = faIdioma.GetItens();

                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Delete accepts only a POST with a valid anti-forgery token, so a plain link or a GET
            // request cannot trigger it.
            bool result = faSubcategoria.DeleteObj(id);

            if (result) return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
