/*
 * Admin actions for Arquivo records: Index lists them, and Manager loads one by an optional id and
 * saves it when the posted model validates. Delete removes one, then redirects to Index with a
 * success or failure key.
 */
using Framework.Factories.CMS;
using Plataforma.Controllers;
using System.Web.Mvc;
using Data.Models;
using Framework.Factories.Propriedades;

namespace Plataforma.Areas.CMS.Controllers
{
    public class ArquivoController : BaseController
    {
        /// <summary>
        /// Each controller instance creates its own factories, and MVC builds a new controller for
        /// each request, so nothing here is shared between requests.
        /// </summary>
        ArquivoFactory faArquivo = new ArquivoFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();
        CategoriaFactory faCategoria = new CategoriaFactory();

        public ActionResult Index()
        {
            return View(faArquivo.GetItens());
        }
        
        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faIdioma.GetItens();
            return View(faArquivo.GetObj(id));
        }

        /// <summary>
        /// ValidateInput(false) lets posted fields contain HTML markup, and the anti-forgery check
        /// rejects posts that lack the form's token.
        /// </summary>
        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Arquivo model)
        {
            if (ModelState.IsValid)
            {
                faArquivo.SaveOrUpdate(model);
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
            bool result = faArquivo.DeleteObj(id);
            if (result == true)
                return RedirectToAction("Index", new { folder = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { folder = "delete-fail" });
        }
    }
}
