/*
 * Lets the CMS list, edit and delete clients that are not flagged dental. The GET Manager gives
 * the view a client plus specialty, state and municipality lists. The POST Manager turns the
 * posted state abbreviation and city name into a municipality id, encrypts the password and saves.
 * On invalid input it rebuilds the same lists and shows the form again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using Data.Models;
using Framework.Factories.Vendas;
using Framework.Factories.CMS;
using Framework.Tools;
using Plataforma.Controllers;

namespace Plataforma.Areas.CMS.Controllers
{
    public class ClienteController : BaseController
    {
        ClienteFactory faCliente = new ClienteFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();
        EspecialidadeFactory faEspecialidade = new EspecialidadeFactory();
        EstadoFactory faEstado = new EstadoFactory();
        MunicipioFactory faMunicipio = new MunicipioFactory();
        Cryptography cripto = new Cryptography();

		//
        // GET: /CMS/Cliente/
        public ActionResult Index()
        {
            // Only clients with Dental == false appear here, and the POST Manager forces that flag
            // so records saved here stay in this list.
            return View(faCliente.GetItens().Where(a => a.Dental == false));
        }
        //
        // GET: /CMS/Cliente/Novo_Editar
        public ActionResult Manager(int? id)
        {
            var estados = faEstado.GetItens().OrderBy(a => a.Sigla);
            ViewBag.Lista = faEspecialidade.GetItens();
            ViewBag.Lista2 = estados;
            // The list starts with the municipalities of the first state by Sigla, sorted by name.
            // For example, with AC, AL and AM it holds only AC's municipalities.
            ViewBag.Lista3 = faMunicipio.GetItens().Where(a => a.Estado_ID == estados.FirstOrDefault().Estado_ID).OrderBy(a => a.Nome);
            return View(faCliente.GetObj(id));
        }
        //
        // POST: /CMS/Cliente/Novo_Editar/
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Cliente model, string Estado_ID)
        {
            if (ModelState.IsValid)
            {
                // The Estado_ID parameter holds a state's Sigla, not its number; the Sigla is
                // matched to get the numeric id used below.
                int estado = faEstado.GetItens().Where(a => a.Sigla.Equals(Estado_ID)).FirstOrDefault().Estado_ID;
                model.Dental = false;
                // The city is looked up by name within that state only.
                model.Municipio_ID = faMunicipio.GetItens().Where(a => a.Nome.Equals(model.Cidade) && a.Estado_ID == estado).FirstOrDefault().Municipio_ID;
                model.Senha = cripto.EncryptPwd(model.Senha);
                faCliente.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            var estados = faEstado.GetItens().OrderBy(a => a.Sigla);
            ViewBag.Lista = faEspecialidade.GetItens();
            ViewBag.Lista2 = estados;
            ViewBag.Lista3 = faMunicipio.GetItens().Where(a => a.Estado_ID == estados.FirstOrDefault().Estado_ID).OrderBy(a => a.Nome);
            return View(model);
        }
		
        //
        // GET: /CMS/Cliente/Delete/id=5
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The boolean from DeleteObj picks the msg value sent to Index.
            bool resp = faCliente.DeleteObj(id);
            if (resp)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
