/*
 * Lists, creates, edits and deletes agreement records for the CMS through ConvenioFactory. The
 * flow matches the other CMS controllers: the GET Manager loads the record and the language list.
 * The POST saves a valid model and redirects to Index, or re-shows the form. Delete reports its
 * outcome to Index through txtMensagem.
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
    public class ConvenioController : BaseController
    {
        ConvenioFactory faConvenio = new ConvenioFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        public ActionResult Index()
        {
            return View(faConvenio.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // ViewBag.Lista holds the languages the edit view offers.
            ViewBag.Lista = faIdioma.GetItens();
            return View(faConvenio.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Convenio model)
        {
            if (ModelState.IsValid)
            {
                faConvenio.SaveOrUpdate(model);
                return RedirectToAction("Index", new { txtMensagem = "create-sucesso" });
            }
            else
            {
                // The language list is rebuilt because ViewBag is empty on the POST request.
                ViewBag.Lista = faIdioma.GetItens();
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            var result = faConvenio.DeleteObj(id);
            // A false result from DeleteObj becomes "delete-fail" and true becomes
            // "delete-sucesso".
            if (result)
                return RedirectToAction("Index", new { txtMensagem = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { txtMensagem = "delete-fail" });
        }
    }
}
