/*
 * Lists, creates, edits and deletes contact-reply records for the CMS through
 * ContatoRespostaFactory. Manager shows the edit form with the language list in ViewBag.Lista. Its
 * POST saves when the model is valid, or re-shows the form otherwise. Save and delete both return
 * to Index with a message code.
 */
using Framework.Factories.CMS;
using Framework.Tools;
using System;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using Data.Models;
using Plataforma.Controllers;

namespace Plataforma.Areas.CMS.Controllers
{
    public class ContatoRespostaController : BaseController
    {
        ContatoRespostaFactory faContatoResposta = new ContatoRespostaFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faContatoResposta.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // The form needs the language list. The record comes from GetObj with the id as given,
            // null included.
            ViewBag.Lista = faIdioma.GetItens();
            return View(faContatoResposta.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(ContatoResposta model)
        {
            if (ModelState.IsValid)
            {
                faContatoResposta.SaveOrUpdate(model);
                return RedirectToAction("Index", new { txtMensagem = "create-sucesso" });
            }
            else
            {
                // Invalid input re-shows the posted values, and the language list must be filled
                // again for this new request.
                ViewBag.Lista = faIdioma.GetItens();
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            var result = faContatoResposta.DeleteObj(id);
            // The delete result only selects which message code Index receives.
            if (result)
                return RedirectToAction("Index", new { txtMensagem = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { txtMensagem = "delete-fail" });
        }
    }
}
