/*
 * Manages clients flagged as Dental in the CMS through ClienteFactory. Before saving, it resolves
 * the posted state abbreviation and city name into stored IDs. Manager fills ViewBag.Lista2 with
 * states sorted by Sigla and ViewBag.Lista3 with the municipalities of the first of those states.
 * On a valid POST it sets the flag, URL and municipality. For new clients only, it also creates a
 * UserId and encrypts the password, then saves.
 */
using Framework.Factories.Vendas;
using Framework.Factories.CMS;
using Framework.Tools;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using Data.Models;
using Plataforma.Controllers;

namespace Plataforma.Areas.CMS.Controllers
{
    public class DentalController : BaseController
    {
        ClienteFactory faCliente = new ClienteFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();
        EspecialidadeFactory faEspecialidade = new EspecialidadeFactory();
        EstadoFactory faEstado = new EstadoFactory();
        MunicipioFactory faMunicipio = new MunicipioFactory();
        Cryptography cripto = new Cryptography();

        public ActionResult Index()
        {
            // Only clients with Dental set appear, which is why the POST forces that flag on.
            return View(faCliente.GetItens().Where(a => a.Dental));
        }

        public ActionResult Manager(int? id)
        {
            var estados = faEstado.GetItens().OrderBy(a => a.Sigla);
            ViewBag.Lista2 = estados;
            // The starting city list belongs to the first state in Sigla order, sorted by name.
            ViewBag.Lista3 = faMunicipio.GetItens().Where(a => a.Estado_ID == estados.FirstOrDefault().Estado_ID).OrderBy(a => a.Nome);
            return View(faCliente.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Cliente model, string Estado_ID)
        {
            if (ModelState.IsValid == false)
            {
                var estados = faEstado.GetItens().OrderBy(a => a.Sigla);
                ViewBag.Lista2 = estados;
                ViewBag.Lista3 = faMunicipio.GetItens().Where(a => a.Estado_ID == estados.FirstOrDefault().Estado_ID).OrderBy(a => a.Nome);
                return View(model);
            }

            // The posted Estado_ID holds a state abbreviation, matched against Sigla to get the
            // numeric Estado_ID.
            int Estado = faEstado.GetItens().
                Where(a => a.Sigla.Equals(Estado_ID)).FirstOrDefault().Estado_ID;

            model.Dental = true;
            // The city must match model.Cidade exactly with Equals and belong to the resolved
            // state.
            model.Municipio_ID = faMunicipio.GetItens()
                                    .Where(a => a.Nome.Equals(model.Cidade) && a.Estado_ID == Estado)
                                    .FirstOrDefault().Municipio_ID;
            
            model.Url = (model.Nome).LimparUrl().RemoverAcentos();

            // Format "n" gives 32 hex characters, and four 4-character slices at 0, 5, 8 and 12
            // form UserId. For example, "0123456789abcdef…" gives "0123-5678-89ab-cdef".
            string uniqueID = Guid.NewGuid().ToString("n");
            if (model.Cliente_ID <= 0) // Se não estiver editando
                model.UserId = string.Format("{0}-{1}-{2}-{3}", uniqueID.Substring(0, 4), uniqueID.Substring(5, 4), uniqueID.Substring(8, 4), uniqueID.Substring(12, 4));

            // A Cliente_ID of zero or less means a new record. On edits, Senha goes to
            // SaveOrUpdate without EncryptPwd.
            if (model.Cliente_ID <= 0) // Se não estiver editando
                model.Senha = cripto.EncryptPwd(model.Senha);

            faCliente.SaveOrUpdate(model);
            return RedirectToAction("Index", new { txtMensagem = "create-sucesso" });
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            var result = faCliente.DeleteObj(id);
            if (result)
                return RedirectToAction("Index", new { txtMensagem = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { txtMensagem = "delete-fail" });
        }
    }
}
