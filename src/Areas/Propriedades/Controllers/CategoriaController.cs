/*
 * Manages Categoria records through CategoriaFactory with an index, edit and delete flow. Both
 * Manager actions fill ViewBag.Lista from TipoCategoriaFactory and ViewBag.Lista2 from
 * IdiomaFactory. The POST action has to reload both lists when validation fails, so that the form
 * can be rebuilt. Success and failure reach Index as a msg route value. The default route has no
 * msg segment, so msg ends up in the query string.
 */
using System.Web.Mvc;

using Framework.Factories.Propriedades;

using Framework.Factories.CMS;

using Data.Models;



using Plataforma.Controllers;

namespace Plataforma.Areas.Propriedades.Controllers
{
    public class CategoriaController : BaseController
    {
        CategoriaFactory faCategoria = new CategoriaFactory();
        TipoCategoriaFactory faTipoCategoria = new TipoCategoriaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faCategoria.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faTipoCategoria.GetItens();
            ViewBag.Lista2 = faIdioma.GetItens();

            return View(faCategoria.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Categoria model)
        {
            if (ModelState.IsValid)
            {
                faCategoria.SaveOrUpdate(model);
                // Redirecting after a successful save means that refreshing the page does not post
                // the form again.
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }
            else
            {
                ViewBag.Lista = faTipoCategoria.GetItens();
                ViewBag.Lista2 = faIdioma.GetItens();

                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The boolean from DeleteObj picks the message: true gives "delete-sucesso" and false
            // gives "delete-fail". Nothing here catches exceptions, so a throw propagates instead
            // of being reported through msg.
            bool result = faCategoria.DeleteObj(id);

            if (result) return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
