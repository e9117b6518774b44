/*
 * Serves the admin screens for Artigo records. Index lists them, and the GET Manager loads one
 * record along with category and language lists for the form. The POST Manager saves a valid model
 * and redirects, and Delete removes a record by id. The dropdown data travels in ViewBag, so both
 * the GET and the failed POST must refill Lista and Lista2 before rendering.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Framework.Factories.Comunicacao;
using Framework.Factories.Propriedades;
using Framework.Factories.CMS;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class ArtigoController : Plataforma.Controllers.BaseController
    {

        #region private factories
        /// <summary>
        /// Each controller instance creates its own factories, and MVC builds a new controller for
        /// each request, so these factories are not shared between requests.
        /// </summary>
        private ArtigoFactory faArtigo = new ArtigoFactory();
        private CategoriaFactory faCategoria = new CategoriaFactory();
        private IdiomaFactory faIdioma = new IdiomaFactory();
        #endregion

        public ActionResult Index()
        {
            return View(faArtigo.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faCategoria.GetByTipoCategoria("Artigo");
            ViewBag.Lista2 = faIdioma.GetItens();
            return View(faArtigo.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Artigo model)
        {
            if(ModelState.IsValid)
            { 
                faArtigo.SaveOrUpdate(model);
                return RedirectToAction("Index", new { nf = "create-sucesso" });

            }
            else{

                ViewBag.Lista = faCategoria.GetByTipoCategoria("Artigo");
                ViewBag.Lista2 = faIdioma.GetItens();
                return View(model);

            }
           
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faArtigo.DeleteObj(id);

            if (result)
                return RedirectToAction("Index", new { nf = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { nf = "delete-fail" });
        }
        
    }
}
