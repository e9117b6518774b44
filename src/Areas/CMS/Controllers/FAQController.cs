/*
 * Backs the CMS screens for FAQ entries. Index lists them, the GET Manager loads one entry with a
 * portfolio list for the form, the POST Manager saves it, and Delete removes one. Both post
 * actions end in a redirect to Index, with a status code in "m". The same portfolio ordering is
 * built in both Manager actions, so the form shows the same choices on the first load and on a
 * failed post.
 */
using Data.Models;
using Framework.Factories.Catalogo;
using Framework.Factories.CMS;

using System.Linq;
using System.Web.Mvc;

namespace Plataforma.Areas.CMS.Controllers
{
    public class FAQController : Plataforma.Controllers.BaseController
    {
        PortfolioFactory faPortfolio = new PortfolioFactory();
        FAQFactory faFAQ = new FAQFactory();

        public ActionResult Index()
        {
            return View(faFAQ.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            // Sorts by Ordem, then by Nome within equal Ordem. Entries with Ordem 1, such as "B"
            // and "A", come out as "A", "B".
            ViewBag.Lista = faPortfolio.GetItens().OrderBy(a => a.Ordem).ThenBy(a => a.Nome);
            return View(faFAQ.GetObj(id));
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(FAQ model)
        {
            if (ModelState.IsValid)
            {
                faFAQ.SaveOrUpdate(model);
                return RedirectToAction("Index", new { m = "create-sucesso" });
            }
            else
            {
                // The list is rebuilt because ViewBag from the GET request is gone. It must use
                // the same ordering as the GET action.
                ViewBag.Lista = faPortfolio.GetItens().OrderBy(a => a.Ordem).ThenBy(a => a.Nome);
                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // On true, Index receives "delete-sucesso". On false, it receives "delete-fail".
            bool result = faFAQ.DeleteObj(id);
            if (result)
                return RedirectToAction("Index", new { m = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { m = "delete-fail" });
        }
    }
}
