/*
 * Manages TipoCategoria records through TipoCategoriaFactory. The edit form gets IdiomaFactory
 * items in ViewBag.Lista, both on GET and on a failed POST. These records are the ones
 * CategoriaController offers in its own ViewBag.Lista. A save or delete ends with a redirect to
 * Index that carries a msg value.
 */
using System.Web.Mvc;

using Framework.Factories.Propriedades;

using Framework.Factories.CMS;

using Data.Models;



using Plataforma.Controllers;

namespace Plataforma.Areas.Propriedades.Controllers
{
    public class TipoCategoriaController : BaseController
    {
        TipoCategoriaFactory faTipoCategoria = new TipoCategoriaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faTipoCategoria.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faIdioma.GetItens();

            return View(faTipoCategoria.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(TipoCategoria model)
        {
            if (ModelState.IsValid)
            {
                faTipoCategoria.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }
            else
            {
                // Without this reload the form would be shown again with no list, because ViewBag
                // is empty on every new request.
                ViewBag.Lista = faIdioma.GetItens();

                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // A true result redirects with "delete-sucesso" and false with "delete-fail". Either
            // way the user lands on Index.
            bool result = faTipoCategoria.DeleteObj(id);

            if (result) return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
