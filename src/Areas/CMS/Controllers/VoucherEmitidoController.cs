/*
 * MVC admin controller for issued vouchers. Index narrows the full voucher sequence by optional
 * query filters, fills dropdown data and summary totals into ViewBag, and passes the result to the
 * view. The Manager pair loads a voucher for the edit form and saves the posted model. Delete and
 * a successful save redirect back to Index with an actionname route value that names the outcome.
 * SetPago is called with a posted id and flips a voucher's paid flag and paid date, answering with
 * JSON.
 */
using Data.Models;
using Data.Repositories;
using Framework.Factories.CMS;
using Framework.Factories.Catalogo;
using Framework.Factories.Vendas;
using Plataforma.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Plataforma.Areas.CMS.Controllers
{
    public class VoucherEmitidoController : BaseController
    {
        /// <summary>
        /// Each controller instance creates its own factories, and every action reads data through
        /// them.
        /// </summary>
        Framework.Factories.Comunicacao.VoucherEmitidoFactory faVoucherEmitido = new Framework.Factories.Comunicacao.VoucherEmitidoFactory();
        Framework.Factories.Catalogo.ProdutoFactory faProduto = new Framework.Factories.Catalogo.ProdutoFactory();
        Framework.Factories.CMS.EventoFactory faEvento = new Framework.Factories.CMS.EventoFactory();
        Framework.Factories.Vendas.ClienteFactory faCliente = new Framework.Factories.Vendas.ClienteFactory();

        #region gerenciamento de vouchers emitidos;

        /// <summary>
        /// Exibe os vouchers emitidos;
        /// </summary>
        public ActionResult Index(int? mes, int? ano, int? status, int? eventoacao, int? produto, int? cliente, int? dental)
        {
            IEnumerable<VoucherEmitido> itens = faVoucherEmitido.GetItens().OrderByDescending(a => a.DataEmissao);

            ViewBag.Produtos = faProduto.GetItens().OrderBy(a => a.Nome);
            ViewBag.Eventos = faEvento.GetItens().OrderBy(a => a.Nome);

            ViewBag.Clientes = faCliente.GetItensClientes();
            ViewBag.Dentais = faCliente.GetItensDentais();


            // A null or non-positive month or year skips the date filter, because lifted
            // comparisons with null are false. For mes=12 the range runs from the first of
            // December up to, but not including, the first of January of the next year. A month
            // above 12 makes the DateTime constructor throw.
            if (mes > 0 && ano > 0)
            {
                DateTime datainicio = new DateTime(ano.Value, mes.Value, 1);
                DateTime datafim = datainicio.AddMonths(1);
                itens = itens.Where(a => a.DataEmissao >= datainicio && a.DataEmissao < datafim);
            }

            // Status codes are 1 open, 2 confirmed, 3 blocked and 4 paid. Any other positive value
            // leaves the list unfiltered.
            if (status > 0)
            {
                if (status == 1)
                {
                    itens = itens.Where(a => a.Aberto == true);
                }
                else if (status == 2)
                {
                    itens = itens.Where(a => a.Confirmado);
                }
                else if (status == 3)
                {
                    itens = itens.Where(a => a.Bloquear);
                }
                else if (status == 4)
                {
                    itens = itens.Where(a => a.Pago == true);
                }
            }
            // The filters add up, so only vouchers that match every supplied id are kept.
            if (dental > 0) itens = itens.Where(a => a.ClienteDental_ID == dental);
            if (cliente > 0) itens = itens.Where(a => a.ClienteUsuario_ID == cliente);
            if (eventoacao > 0) itens = itens.Where(a => a.Evento_ID == eventoacao);
            if (produto > 0) itens = itens.Where(a => a.Produto_ID == produto);

            // The list is built once so the count, average and sum below all use the same set of
            // vouchers.
            var lt = itens.ToList();

            // With no matches these ViewBag entries stay unset, so the view must handle them being
            // missing.
            if (lt.Count > 0)
            {
                ViewBag.VoucherGerados = lt.Count;

                // The average skips null promotion values and gives null when all are null, so the
                // null-conditional call leaves the ticket text null. The "c" format uses the
                // current culture's currency.
                ViewBag.TicketMedio = lt.Average(a => a.ValorPromocao)?.ToString("c");
                // A Sum over nullable values returns zero rather than null when there are no paid
                // vouchers, so .Value does not throw here.
                ViewBag.Credito = lt.Where(a => a.Pago == true).Sum(a => a.Credito).Value.ToString("c");
            }




            return View(itens);
        }
        /// <summary>
        /// Cria/edita um voucher emitido;
        /// </summary>
        /// <param name="id">ID do item;</param>
        public ActionResult Manager(int? id)
        {
            return View(faVoucherEmitido.GetObj(id));
        }
        /// <summary>
        /// Grava um novo item ou atualizando um existente;
        /// </summary>
        /// <param name="model">Objeto do item;</param>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(VoucherEmitido model)
        {
            if (ModelState.IsValid)
            {
                faVoucherEmitido.SaveOrUpdate(model);

                return RedirectToAction("Index", new { actionname = "create-sucesso" });
            }
            // When validation fails, the product and event lists are loaded again so the form's
            // dropdowns can be shown.
            ViewBag.Produtos = faProduto.GetItens().OrderBy(a => a.Nome);
            ViewBag.Eventos = faEvento.GetItens().OrderBy(a => a.Nome);

            return View(model);
        }
        /// <summary>
        /// Ação para deletar um voucher emitido;
        /// </summary>
        /// <param name="id">ID do voucher emitido;</param>
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // DeleteObj reports success as a bool, which picks the outcome sent to Index.
            var deleteReturn = faVoucherEmitido.DeleteObj(id);

            if (deleteReturn)
                return RedirectToAction("Index", new { actionname = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { actionname = "delete-fail" });
        }

        #endregion gerenciamento de vouchers emitidos;

        [HttpPost, ValidateAntiForgeryToken]
        public JsonResult SetPago(string voucheremitido_id)
        {
            // A null id string converts to 0, and a non-numeric one makes Convert throw.
            int areaid = Convert.ToInt32(voucheremitido_id);
            var item = faVoucherEmitido.GetObj(areaid);

            string confirmado = "false";

            if (item != null)
            {
                // The first branch runs only when negating Pago gives true, which means Pago is
                // false. If Pago is nullable, a null value falls through to the else branch and is
                // cleared.
                if (!item.Pago == true)
                {
                    confirmado = "ok";

                    item.Pago = true;
                    item.Data_Pago = Framework.Tools.Helpers.HorarioBrasilia();
                }
                else
                {
                    confirmado = "del";

                    item.Pago = false;
                    item.Data_Pago = null;
                }


                faVoucherEmitido.Update(item);
            }
            // sucesso is "ok" when the voucher was marked paid, "del" when it was unmarked, and
            // "false" when the id was not found. data holds the paid date as dd/MM/yyyy, or an
            // empty string.
            return Json(new { sucesso = confirmado, data = item == null || item.Data_Pago == null ? "" : item.Data_Pago.Value.ToString("dd/MM/yyyy") }, JsonRequestBehavior.AllowGet);
        }
    }
}
