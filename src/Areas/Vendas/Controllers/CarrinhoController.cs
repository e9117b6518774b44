/*
 * Lists, edits and deletes Carrinho records for signed-in users, passing each request to a
 * CarrinhoFactory and turning its result into a view or a redirect to Index with a msg query
 * value.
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
    public class CarrinhoController : Plataforma.Controllers.BaseController
    {
        /// <summary>
        /// MVC's default controller factory builds a new controller, and so a new factory, for each
        /// request.
        /// </summary>
        CarrinhoFactory faCarrinho = new CarrinhoFactory();

        public ActionResult Index()
        {
            return View(faCarrinho.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            return View(faCarrinho.GetObj(id));
        }

        /// <summary>
        /// Request validation is turned off so markup in posted fields is accepted, and the post is
        /// refused unless its anti-forgery token matches the one issued with the form.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Carrinho model)
        {
            if (ModelState.IsValid)
            {
                // New and existing records both go through this call, so an edit also redirects
                // with create-sucesso.
                faCarrinho.SaveOrUpdate(model);

                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            return View(model);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The factory's boolean alone picks delete-sucesso or delete-fail.
            bool ehExcluido = faCarrinho.DeleteObj(id);

            if (ehExcluido)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
