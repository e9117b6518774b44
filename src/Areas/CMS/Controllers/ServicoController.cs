/*
 * Gives the CMS list, create/edit and delete actions for services backed by ServicoFactory, with
 * IdiomaFactory supplying the language list for the edit form. Both Manager actions set
 * ViewBag.Lista before returning the view, so a form shown again after failed validation still has
 * its options. Successful saves and deletes redirect to Index with a msg route value.
 */
using System;
using System.Web;
using System.Web.Mvc;

using Data.Models;
using Framework.Factories.Comunicacao;
using Framework.Factories.CMS;
using Framework.Tools;
using Plataforma.Controllers;

namespace Plataforma.Areas.CMS.Controllers
{
    public class ServicoController : BaseController
    {
        ServicoFactory faServico = new ServicoFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        //
        // GET: /CMS/Servico/
        public ActionResult Index()
        {
            return View(faServico.GetItens());
        }

        //
        // GET: /CMS/Servico/Novo_Editar
        public ActionResult Manager(int? id)
        {
            // Lista holds every item from IdiomaFactory for the form to choose from.
            ViewBag.Lista = faIdioma.GetItens();
            return View(faServico.GetObj(id));
        }
        //
        // POST: /CMS/Servico/Novo_Editar/
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Servico model)
        {
            if (ModelState.IsValid)
            {
                faServico.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            // It is set again here because ViewBag does not carry over from the GET request to
            // this POST.
            ViewBag.Lista = faIdioma.GetItens();
            return View(model);
        }

        //
        // GET: /CMS/Servico/Delete/id=5
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool resp = faServico.DeleteObj(id);
            if (resp)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
