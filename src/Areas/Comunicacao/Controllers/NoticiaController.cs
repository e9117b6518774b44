/*
 * Manages Noticia records through NoticiaFactory, with categories of type "Blog" and the language
 * list supplied to the edit form through ViewBag. A valid post is saved and redirected to Index
 * with an nf flag. An invalid post refills both lists and re-renders the posted model, and Delete
 * reports its outcome the same way.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Framework.Factories.Comunicacao;
using Framework.Factories.Pessoas;
using Framework.Factories.Propriedades;
using Framework.Factories.CMS;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class NoticiaController : Plataforma.Controllers.BaseController
    {

        #region private factories
        private NoticiaFactory faNoticia = new NoticiaFactory();
        private AutorFactory faAutor = new AutorFactory();
        private UsersFactory faUser = new UsersFactory();
        private CategoriaFactory faCategoria = new CategoriaFactory();
        private IdiomaFactory faIdioma = new IdiomaFactory();
        #endregion

        public ActionResult Index()
        {
            // The list is ordered by Extra2 ascending; the sort is deferred and happens when the
            // view iterates it.
            return View(faNoticia.GetItens().OrderBy(a => a.Extra2));
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faCategoria.GetByTipoCategoria("Blog");
            ViewBag.Lista2 = faIdioma.GetItens();
            // A missing id arrives as null and is handed to GetObj unchanged.
            return View(faNoticia.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Noticia model)
        {
            if(ModelState.IsValid)
            { 
                faNoticia.SaveOrUpdate(model);
                return RedirectToAction("Index", new { nf = "create-sucesso" });

            }
            else{
                
               
                // ViewBag is empty on this new request, so the dropdown sources are loaded again
                // to match the GET form.
                ViewBag.Lista = faCategoria.GetByTipoCategoria("Blog");
                  ViewBag.Lista2 = faIdioma.GetItens();
                return View(model);

            }
           
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faNoticia.DeleteObj(id);

            if (result)
                return RedirectToAction("Index", new { nf = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { nf = "delete-fail" });
        }
        
    }
}
