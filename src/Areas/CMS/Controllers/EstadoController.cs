/*
 * Gives the CMS list, create/edit and delete actions for states, each passing straight through to
 * one EstadoFactory. The POST Manager saves only when model binding validates and otherwise
 * returns the posted model to the same view. Saves and deletes end in a redirect to Index with a
 * msg route value.
 */
using System;
using System.Web;
using System.Web.Mvc;

using Data.Models;
using Framework.Factories.CMS;
using Framework.Tools;
using Plataforma.Controllers;

namespace Plataforma.Areas.CMS.Controllers
{
    public class EstadoController : BaseController
    {
        EstadoFactory faEstado = new EstadoFactory();

        //
        // GET: /CMS/Estado/
        public ActionResult Index()
        {
            return View(faEstado.GetItens());
        }
        //
        // GET: /CMS/Estado/Novo_Editar
        public ActionResult Manager(int? id)
        {
            return View(faEstado.GetObj(id));
        }
        //
        // POST: /CMS/Estado/Novo_Editar/
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Estado model)
        {
            // Invalid input skips SaveOrUpdate entirely and falls through to show the form again.
            if (ModelState.IsValid)
            {
                faEstado.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            return View(model);
        }

        //
        // GET: /CMS/Estado/Delete/id=5
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // A false result still redirects, only with the delete-fail msg.
            bool resp = faEstado.DeleteObj(id);
            if (resp)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
