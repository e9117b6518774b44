/*
 * Manages FormaPagamento records through FormaPagamentoFactory alone. Because the form has no
 * lookup lists, no ViewBag data is set, and an invalid post simply shows the model again. Index
 * lists the records, Manager loads or saves one, and Delete reports its result to Index through
 * msg.
 */
using System.Web.Mvc;

using Framework.Factories.Vendas;



using Data.Models;



using Plataforma.Controllers;

namespace Plataforma.Areas.Propriedades.Controllers
{
    public class FormaPagamentoController : BaseController
    {
        FormaPagamentoFactory faFormaPagamento = new FormaPagamentoFactory();

        public ActionResult Index()
        {
            return View(faFormaPagamento.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            return View(faFormaPagamento.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
        public ActionResult Manager(FormaPagamento model)
        {
            // The save runs only when model binding and validation succeeded. Otherwise the
            // ModelState errors go back to the form.
            if (ModelState.IsValid)
            {
                faFormaPagamento.SaveOrUpdate(model);
                return RedirectToAction("Index", new { msg = "create-sucesso" });
            }
            else
            {
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faFormaPagamento.DeleteObj(id);

            if (result) return RedirectToAction("Index", new { msg = "delete-sucesso" });
            else return RedirectToAction("Index", new { msg = "delete-fail" });
        }
    }
}
