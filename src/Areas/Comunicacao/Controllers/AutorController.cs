/*
 * Lists, edits, saves and deletes Autor records through AutorFactory. It follows the same
 * post-then-redirect flow as the other Comunicacao controllers but puts no dropdown data in
 * ViewBag.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Framework.Factories.Comunicacao;
using Framework.Factories.CMS;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class AutorController : Plataforma.Controllers.BaseController
    {

        #region private factories
        private AutorFactory faAutor = new AutorFactory();
        private IdiomaFactory faIdioma = new IdiomaFactory();
        #endregion

        public ActionResult Index()
        {
            return View(faAutor.GetItens());
        }

        public ActionResult Manager(int? id)
        {

            return View(faAutor.GetObj(id));
        }

        /// <summary>
        /// Request validation is turned off so posted fields may contain HTML markup, and the
        /// anti-forgery check requires the token rendered by the form.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Autor model)
        {
         
            if(ModelState.IsValid)
            { 
                faAutor.SaveOrUpdate(model);
                return RedirectToAction("Index", new { nf = "create-sucesso" });

            }
            else{
              
                // On failure the posted model goes back to the view, so ModelState errors and the
                // values the user typed show again.
                return View(model);

            }
           
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faAutor.DeleteObj(id);

            if (result)
                return RedirectToAction("Index", new { nf = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { nf = "delete-fail" });
        }
        
    }
}
