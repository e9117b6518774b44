/*
 * Backs the CMS screens for contact records. Index lists them, the GET Manager loads one record
 * into the edit form, the POST Manager saves it, and Delete removes one. Both post actions end in
 * a redirect to Index, with a status code in the query value "m". Each controller instance creates
 * its own factories.
 */
using Data.Models;
using Framework.Factories.CMS;

using System.Web.Mvc;

namespace Plataforma.Areas.CMS.Controllers
{
    public class ContatoController : Plataforma.Controllers.BaseController
    {
        ContatoFactory faContato = new ContatoFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faContato.GetItens());
        }

        /// <summary>
        /// A null id goes unchanged to GetObj, and the language list is placed in ViewBag for the
        /// form.
        /// </summary>
        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faIdioma.GetItens();
            return View(faContato.GetObj(id));
        }

        /// <summary>
        /// ValidateInput(false) lets posted HTML markup through request validation.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Contato model)
        {
            if (ModelState.IsValid)
            {
                faContato.SaveOrUpdate(model);
                return RedirectToAction("Index", new { m = "create-sucesso" });
            }
            else
            {
                // ViewBag does not carry over between requests, so the language list is rebuilt
                // before the rejected model is shown again.
                ViewBag.Lista = faIdioma.GetItens();
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The boolean from DeleteObj decides which status code goes back to Index.
            bool result = faContato.DeleteObj(id);
            if (result)
                return RedirectToAction("Index", new { m = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { m = "delete-fail" });
        }
    }
}
