/*
 * Lets the CMS list, edit and delete vouchers through VoucherFactory, while ProdutoFactory,
 * EventoFactory and ClienteFactory fill three option lists for the edit form. The GET and POST
 * Manager actions build those lists the same way, so a form shown again after failed validation
 * has the same choices. Saves and deletes redirect to Index with a msg route value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using Data.Models;
using Framework.Factories.Catalogo;
using Framework.Factories.CMS;
using Framework.Factories.Vendas;
using Plataforma.Controllers;

namespace Plataforma.Areas.CMS.Controllers
{
    public class VoucherController : BaseController
    {
        VoucherFactory faVoucher = new VoucherFactory();
        ProdutoFactory faProduto = new ProdutoFactory();
        EventoFactory faEvento = new EventoFactory();
        ClienteFactory faCliente = new ClienteFactory();

        //
        // GET: /CMS/Voucher/
        public ActionResult Index()
        {
            return View(faVoucher.GetItens());
        }
        //
        // GET: /CMS/Voucher/Novo_Editar
        public ActionResult Manager(int? id)
        {
            // Lista holds products ordered by Nome; Lista2 and Lista3 take whatever
            // GetItensDisponiveis and GetItensDentais return.
            ViewBag.Lista = faProduto.GetItens().OrderBy(a => a.Nome);
            ViewBag.Lista2 = faEvento.GetItensDisponiveis();
            ViewBag.Lista3 = faCliente.GetItensDentais();
            return View(faVoucher.GetObj(id));
        }
        //
        // POST: /CMS/Voucher/Novo_Editar/
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Voucher model)
        {
            if (ModelState.IsValid)
            {
                faVoucher.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            // The three lists are built again because each request starts with an empty ViewBag,
            // so a form shown again would otherwise have no options.
            ViewBag.Lista = faProduto.GetItens().OrderBy(a => a.Nome);
            ViewBag.Lista2 = faEvento.GetItensDisponiveis();
            ViewBag.Lista3 = faCliente.GetItensDentais();
            return View(model);
        }

        //
        // GET: /CMS/Voucher/Delete/id=5
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // A false result still redirects to Index, only with delete-fail.
            bool resp = faVoucher.DeleteObj(id);
            if (resp)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
