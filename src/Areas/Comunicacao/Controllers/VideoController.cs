/*
 * Manages Video records through VideoFactory. The edit form receives the servico list ordered by
 * Extra1 in Lista and the language list in Lista2. A valid post is saved and redirected to Index
 * with an nf flag, while an invalid one reloads both lists and redisplays the posted model.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Framework.Factories.Comunicacao;
using Framework.Factories.CMS;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class VideoController : Plataforma.Controllers.BaseController
    {

        #region private factories
        private VideoFactory faVideo = new VideoFactory();
        private IdiomaFactory faIdioma = new IdiomaFactory();
        private ServicoFactory faServico = new ServicoFactory();
        #endregion

        public ActionResult Index()
        {
            return View(faVideo.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // Sorting by Extra1 is deferred until the view reads Lista.
            ViewBag.Lista = faServico.GetItens().OrderBy(a => a.Extra1);
            ViewBag.Lista2 = faIdioma.GetItens();
            return View(faVideo.GetObj(id));
        }

        /// <summary>
        /// Request validation is off so HTML can be posted, but the anti-forgery token from the
        /// form is still required.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Video model)
        {
           
            if(ModelState.IsValid)
            { 
                faVideo.SaveOrUpdate(model);
                return RedirectToAction("Index", new { nf = "create-sucesso" });

            }
            else{
               
                ViewBag.Lista = faServico.GetItens().OrderBy(a => a.Extra1);
                ViewBag.Lista2 = faIdioma.GetItens();
                return View(model);

            }
           
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // True leads to nf=delete-sucesso and false to nf=delete-fail; both return to Index.
            bool result = faVideo.DeleteObj(id);

            if (result)
                return RedirectToAction("Index", new { nf = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { nf = "delete-fail" });
        }
        
    }
}
