/*
 * Admin actions for Idioma records through IdiomaFactory: Index lists them, Manager edits one, and
 * Delete removes one. The form gets no ViewBag list, so an invalid post simply shows the model
 * again.
 */
using Framework.Factories.CMS;
using Plataforma.Controllers;
using System.Web.Mvc;
using Data.Models;

namespace Plataforma.Areas.CMS.Controllers { 
    public class IdiomaController : BaseController {
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index() {
            return View(faIdioma.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            return View(faIdioma.GetObj(id));
        }

        /// <summary>
        /// Request validation is turned off so posted text may carry markup, while the anti-forgery
        /// token is still required.
        /// </summary>
        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Idioma model) {
            if (ModelState.IsValid) {
                faIdioma.SaveOrUpdate(model);
                return RedirectToAction("Index", new { folder = "create-sucesso" });
            } else {
                return View(model);
            }
        }
        
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // A false result still redirects, carrying delete-fail instead of producing an error
            // page.
            bool result = faIdioma.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { folder = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { folder = "delete-fail" });
        }
    }
}
