/*
 * Manages TipoAlbum records, which are the items AlbumController puts in ViewBag.Lista. The form
 * needs no lookup lists, so the actions only pass models between TipoAlbumFactory and the views.
 * After a save or delete, the actions redirect to Index with a msg value.
 */
using System.Web.Mvc;

using Framework.Factories.Propriedades;

using Framework.Factories.CMS;

using Data.Models;



using Plataforma.Controllers;

namespace Plataforma.Areas.Propriedades.Controllers
{
    public class TipoAlbumController : BaseController
    {
        TipoAlbumFactory faTipoAlbum = new TipoAlbumFactory();

        public ActionResult Index()
        {
            return View(faTipoAlbum.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            return View(faTipoAlbum.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(TipoAlbum model)
        {
            if (ModelState.IsValid)
            {
                faTipoAlbum.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }
            else
            {
                // Returns the posted model rather than reloading it, so the user's input and the
                // validation messages stay on the form.
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faTipoAlbum.DeleteObj(id);

            if (result) return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
