/*
 * Gives the CMS list, create/edit and delete actions for municipalities, each delegating to one
 * MunicipioFactory with no extra lookups. The POST Manager saves the bound model when validation
 * passes and redirects to Index with a success msg. Otherwise it shows the same form again with
 * the posted values.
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
    public class MunicipioController : BaseController
    {
        MunicipioFactory faMunicipio = new MunicipioFactory();

        //
        // GET: /CMS/Municipio/
        public ActionResult Index()
        {
            return View(faMunicipio.GetItens());
        }
        //
        // GET: /CMS/Municipio/Novo_Editar
        public ActionResult Manager(int? id)
        {
            // The nullable id is passed to GetObj unchanged, with no check made here.
            return View(faMunicipio.GetObj(id));
        }
        //
        // POST: /CMS/Municipio/Novo_Editar/
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Municipio model)
        {
            if (ModelState.IsValid)
            {
                faMunicipio.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            return View(model);
        }

        //
        // GET: /CMS/Municipio/Delete/id=5
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // DeleteObj's result decides between the delete-sucesso and delete-fail msg.
            bool resp = faMunicipio.DeleteObj(id);
            if (resp)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
