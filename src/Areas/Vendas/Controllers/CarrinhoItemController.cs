/*
 * Handles list, edit and delete requests for CarrinhoItem records, each one passed to a
 * CarrinhoItemFactory. The controller inherits the sign-in requirement from BaseController.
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
    public class CarrinhoItemController : Plataforma.Controllers.BaseController
    {
        CarrinhoItemFactory faCarrinhoItem = new CarrinhoItemFactory();

        public ActionResult Index()
        {
            return View(faCarrinhoItem.GetItens());
        }

        /// <summary>
        /// The id is nullable, so a request without one still reaches GetObj and the view gets
        /// whatever the factory returns for null.
        /// </summary>
        public ActionResult Manager(int? id)
        {
            return View(faCarrinhoItem.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(CarrinhoItem model)
        {
            // On a failed binding or validation the posted model is shown again with its errors
            // instead of being saved.
            if (ModelState.IsValid)
            {
                faCarrinhoItem.SaveOrUpdate(model);

                // The redirect avoids a re-post when the browser is refreshed.
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }

            return View(model);
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // Only the factory decides whether deletion succeeded; this action just maps its
            // boolean to a msg value.
            bool ehExcluido = faCarrinhoItem.DeleteObj(id);

            if (ehExcluido)
                return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
