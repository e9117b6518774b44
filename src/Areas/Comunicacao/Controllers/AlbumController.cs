/*
 * Lists, edits and deletes Album records through AlbumFactory, and uses TipoAlbumFactory to fill
 * ViewBag.Lista for the edit form. The GET Manager loads a record for the form. The POST Manager
 * either saves it or shows the form again with its errors. Delete redirects to Index with a msg
 * value that reports the outcome.
 */
using System.Web.Mvc;

using Framework.Factories.Comunicacao;
using Framework.Factories.Propriedades;

using Data.Models;


using Newtonsoft.Json;

using Plataforma.Controllers;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class AlbumController : BaseController
    {
        AlbumFactory faAlbum = new AlbumFactory();
        TipoAlbumFactory faTipoAlbum = new TipoAlbumFactory();

        public ActionResult Index()
        {
            return View(faAlbum.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faTipoAlbum.GetItens();

            return View(faAlbum.GetObj(id));
        }

        /// <summary>
        /// ValidateInput(false) turns off request validation, so posted fields may contain markup.
        /// </summary>
        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Album model)
        {
            if (ModelState.IsValid)
            {
                faAlbum.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }
            else
            {
                // ViewBag does not carry over between requests, so the list is loaded again before
                // the form is shown a second time.
                ViewBag.Lista = faTipoAlbum.GetItens();

                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faAlbum.DeleteObj(id);

            if (result) return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
