/*
 * Manages Blog records through BlogFactory: listing, the edit form, saving and deleting. The form
 * dropdowns come from categories of type "Noticia", sorted by Nome, and from the language list.
 * These ride in ViewBag, which lasts one request, so the failed-save path rebuilds them before
 * showing the form again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Framework.Factories.Comunicacao;
using Framework.Factories.Propriedades;
using Framework.Factories.CMS;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class BlogController : Plataforma.Controllers.BaseController
    {

        #region private factories
        private BlogFactory faBlog = new BlogFactory();
        private ServicoFactory faServico = new ServicoFactory();
        private CategoriaFactory faCategoria = new CategoriaFactory();
        private IdiomaFactory faIdioma = new IdiomaFactory();
        #endregion

        public ActionResult Index()
        {
            return View(faBlog.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // OrderBy is deferred, so the category query runs and sorts when the view enumerates
            // Lista2.
            ViewBag.Lista2 = faCategoria.GetByTipoCategoria("Noticia").OrderBy(a => a.Nome);
            return View(faBlog.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Blog model)
                
        {
           
            // Only a valid model reaches SaveOrUpdate. The redirect carries nf=create-sucesso
            // whether the record was new or already existed.
            if(ModelState.IsValid)
            { 
                faBlog.SaveOrUpdate(model);
                return RedirectToAction("Index", new { nf = "create-sucesso" });

            }
            else{
                ViewBag.Lista = faIdioma.GetItens();
                ViewBag.Lista2 = faCategoria.GetByTipoCategoria("Noticia").OrderBy(a => a.Nome);
                return View(model);

            }           
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The boolean from DeleteObj picks which nf flag Index receives.
            bool result = faBlog.DeleteObj(id);

            if (result)
                return RedirectToAction("Index", new { nf = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { nf = "delete-fail" });
        }
        
    }
}
