/*
 * Provides index, edit and delete actions for Pedido records, with a PedidoFactory doing the data
 * work and the controller choosing the view or redirect. Only authenticated users get in, through
 * BaseController.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Drawing.Imaging;
using Framework.Factories.Vendas;
using Framework.Tools;
using Data.Models;
using Plataforma.Models;

namespace Plataforma.Areas.Vendas.Controllers
{
    public class PedidoController : Plataforma.Controllers.BaseController
    {
        PedidoFactory faPedido = new PedidoFactory();

        public ActionResult Index()
        {
            return View(faPedido.GetItens());
        }

        /// <summary>
        /// A missing id is passed on as null to GetObj.
        /// </summary>
        public ActionResult Manager(int? id)
        {
            return View(faPedido.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Pedido model)
        {
            // Saving happens only when model binding and validation succeeded; otherwise the same
            // model goes back to the view.
            if (ModelState.IsValid)
            {
                faPedido.SaveOrUpdate(model);

                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            return View(model);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The delete outcome reaches the user only as the msg value on the Index redirect.
            bool ehExcluido = faPedido.DeleteObj(id);

            if (ehExcluido)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
