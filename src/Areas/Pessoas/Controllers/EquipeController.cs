/*
 * Maintains Equipe records in the Pessoas area: Index lists them, Manager shows and saves the
 * create/edit form, and Delete removes one and redirects to Index with a result code. The form
 * needs ViewBag.Lista to hold the states ordered by name, so both Manager actions fill it before
 * rendering.
 */
using Framework.Tools;
using LumenWorks.Framework.IO.Csv;
using System;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using Plataforma.Controllers;
namespace Plataforma.Areas.Pessoas.Controllers
{
    public class EquipeController : BaseController
    {
        private Framework.Factories.Pessoas.EquipeFactory faEquipe = new Framework.Factories.Pessoas.EquipeFactory();
        private Framework.Factories.CMS.IdiomaFactory faIdioma = new Framework.Factories.CMS.IdiomaFactory();
        private Framework.Factories.CMS.EstadoFactory faEstado = new Framework.Factories.CMS.EstadoFactory();

        //
        // GET: /Pessoas/Equipe/

        public ActionResult Index()
        {
            return View(faEquipe.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faEstado.GetItens().OrderBy(a => a.Nome);

            return View(faEquipe.GetObj(id));
        }

        /// <summary>
        /// ValidateInput(false) accepts HTML in posted fields, and the anti-forgery token is still
        /// required.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Data.Models.Equipe model)
        {
            if (ModelState.IsValid)
            {
                faEquipe.SaveOrUpdate(model);
                return RedirectToAction("Index", new { message = "create-sucesso" });
            }else{
                // ViewBag does not survive between requests, so the state list is rebuilt here;
                // without it, the redisplayed invalid form would have no states to choose from.
                ViewBag.Lista = faEstado.GetItens().OrderBy(a => a.Nome);

                return View(model);
            }
        }


        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faEquipe.DeleteObj(id);
            if (result) return RedirectToAction("Index", new { message = "delete-sucesso" });
            else return RedirectToAction("Index", new { message = "delete-fail" });
        }
    }
}
