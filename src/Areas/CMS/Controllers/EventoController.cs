/*
 * Manages CMS events: Index lists them newest first, Manager shows and saves the create/edit form,
 * and Delete removes one. ListaDentais builds one row for each client returned by GetItensDentais
 * and marks the row Ativo when an EventoCliente row links that client to the event. SetAtivo then
 * switches that link from the page by flipping its Excluido flag, or creates the link when none
 * exists. Every action reaches the data through the factory instances held in the fields.
 */
using System;
using System.Linq;
using Data.Models;
using System.Web.Mvc;
using System.Collections.Generic;
using Plataforma.Controllers;
using Framework.Tools;
using Data.Repositories;
using System.Linq.Expressions;

namespace Plataforma.Areas.Cms.Controllers
{
    public class EventoController : BaseController
    {
        Framework.Factories.CMS.EventoFactory faEvento = new Framework.Factories.CMS.EventoFactory();
        Framework.Factories.Vendas.ClienteFactory faCliente = new Framework.Factories.Vendas.ClienteFactory();
        Framework.Factories.CMS.EventoClienteFactory faEventoCliente = new Framework.Factories.CMS.EventoClienteFactory();

        //
        // GET: /Cms/Evento/
        public ActionResult Index()
        {

            // Ordering by Data descending puts the latest event first.
            return View(faEvento.GetItens().OrderByDescending(a => a.Data));
        }

        public ActionResult Manager(int? id)
        {
            // One view serves both create and edit, because id is optional in the route.
            return View(faEvento.GetObj(id));
        }

        /// <summary>
        /// ValidateInput(false) lets posted fields contain HTML without request validation
        /// rejecting them, and the anti-forgery token must be present.
        /// </summary>
        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(Evento model)
        {
            if (ModelState.IsValid)
            {
                // On success, the redirect carries a message code in the query string; invalid
                // input redisplays the form with the posted values and errors.
                faEvento.SaveOrUpdate(model);
                return RedirectToAction("Index", new{message = "create-sucesso"});
            }else{
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The bool from DeleteObj chooses the message code sent back to Index.
            bool result = faEvento.DeleteObj(id);
            if (result) return RedirectToAction("Index", new { message = "delete-sucesso" });
            else return RedirectToAction("Index", new { message = "delete-fail" });
        }

        public ActionResult ListaDentais(int id)
        {
            // This query is deferred, so the ToList() inside the loop runs it again for each
            // client; it includes link rows whatever their Excluido value.
            var dentaisAdicionados = faEventoCliente.GetItens().Where(a => a.Evento_ID == id).Select(a => new { a.Cliente_ID });
            ViewBag.Evento = faEvento.GetObj(id).Nome;
            List<VoucherEventoModel> lst = new List<VoucherEventoModel>();
            VoucherEventoModel m;
            foreach (var item in faCliente.GetItensDentais())
            {
                m = new VoucherEventoModel();
                m.Evento_ID = id;
                m.Cliente_ID = item.Cliente_ID;
                m.Nome = item.Nome;
                m.CNPJ = item.CPFCNPJ;
                // Builds the location label, for example Municipio.Nome "Campinas" and Sigla "SP"
                // give "Campinas - SP"; both Municipio and its Estado must be loaded.
                m.CidadeEstado = item.Municipio.Nome + " - " + item.Municipio.Estado.Sigla;

                // Ativo becomes true only when an EventoCliente row already exists for this client
                // and this event.
                if(dentaisAdicionados.ToList().Any(a => a.Cliente_ID == item.Cliente_ID))
                    m.Ativo = true;
                else
                    m.Ativo = false;

                lst.Add(m);
            }
            return View(lst);
        }


        /// <summary>
        /// The ids arrive as strings; Convert.ToInt32 turns null into 0 and throws FormatException
        /// on non-numeric text.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public JsonResult SetAtivo(string cliente_id, string evento_id)
        {
           int cliente =  Convert.ToInt32(cliente_id);
            int evento = Convert.ToInt32(evento_id);

            // Looks up the single link row for this client and event pair directly on the
            // factory's context.
            var model = faEventoCliente.Context.EventoCliente.Where(a => a.Cliente_ID == cliente && a.Evento_ID == evento).FirstOrDefault();
            string status = "false";
            if (model != null)
            {
                // An active link is soft-deleted and reports "del", and a deleted one is restored
                // and reports "ok"; the initial "false" is overwritten on every path.
                if (!model.Excluido)
                {
                    status = "del";
                    model.Excluido = true;
                }
                else
                {
                    status = "ok";
                    model.Excluido = false;
                }
                faEventoCliente.Update(model);
              
            }
            else
            {
                // With no existing link, a new active row is saved, and the result is "ok".
                Data.Models.EventoCliente m = new Data.Models.EventoCliente();
                m.Evento_ID = evento;
                m.Cliente_ID = cliente;
                m.Excluido = false;
                faEventoCliente.Save(m);
                status = "ok";
            }
            // AllowGet permits a JSON response to a GET, even though the HttpPost attribute makes
            // this action answer only POST.
            return Json(new { status = status }, JsonRequestBehavior.AllowGet);
        }
    }

    /// <summary>
    /// One row of the ListaDentais view: a client, the event it is shown for, its display fields,
    /// and whether it is linked.
    /// </summary>
    public class VoucherEventoModel
    {
        public int Cliente_ID { get; set; }
        public int Evento_ID { get; set; }
        public string Nome { get; set; }
        public string CNPJ { get; set; }
        public string CidadeEstado { get; set; }
        public bool Ativo { get; set; }
    }
}
