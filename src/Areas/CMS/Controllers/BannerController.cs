/*
 * Lists, creates, edits and deletes banner records for the CMS through BannerFactory, with
 * IdiomaFactory supplying the language list for the edit form. The GET Manager and the invalid
 * branch of the POST Manager both fill ViewBag.Lista with languages and ViewBag.Lista3 with the
 * two banner types before rendering. A valid save and every delete redirect to Index with a
 * message code in txtMensagem.
 */
using Framework.Factories.CMS;
using Framework.Tools;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using Data.Models;
using Plataforma.Controllers;
using ImageProcessor;
using ImageProcessor.Plugins.WebP.Imaging.Formats;

namespace Plataforma.Areas.CMS.Controllers
{
    public class BannerController : BaseController
    {
        BannerFactory faBanner = new BannerFactory();
        IdiomaFactory faIdioma = new IdiomaFactory();

        /// <summary>
        /// An ID and display-name pair used as one option of the banner-type list shown on the edit
        /// form.
        /// </summary>
        public class Tipo
        {
            public string ID { get; set; }
            public string Nome { get; set; }

            public Tipo(string ID, string Nome)
            {
                this.ID = ID;
                this.Nome = Nome;
            }
        }

        public ActionResult Index()
        {
            return View(faBanner.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            Banner btn = faBanner.GetObj(id);

            ViewBag.Lista = faIdioma.GetItens();

            // The ID string is the value the form posts, and the name is what the user sees.
            Tipo bpr = new Tipo("bannerprincipal", "Banner Principal");
            Tipo bvt = new Tipo("bannervitrine", "Banner Vitrine");
            var lista = new List<Tipo>();
            lista.Add(bpr);
            lista.Add(bvt);
            ViewBag.Lista3 = lista;

            return View(btn);
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Manager(Banner model)
        {
            if (ModelState.IsValid)
            {
                faBanner.SaveOrUpdate(model);
                return RedirectToAction("Index", new { txtMensagem = "create-sucesso" });
            }
            else
            {
                // ViewBag does not carry over between requests, so the form's lists are rebuilt
                // here or the re-shown form would have no options.
                ViewBag.Lista = faIdioma.GetItens();

                Tipo bpr = new Tipo("bannerprincipal", "Banner Principal");
                Tipo bvt = new Tipo("bannervitrine", "Banner Vitrine");
                var lista = new List<Tipo>();
                lista.Add(bpr);
                lista.Add(bvt);
                ViewBag.Lista3 = lista;

                return View(model);
            }
        }

        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            var result = faBanner.DeleteObj(id);
            // DeleteObj's boolean picks the message code, "delete-sucesso" or "delete-fail";
            // either way the user returns to Index.
            if (result)
                return RedirectToAction("Index", new { txtMensagem = "delete-sucesso" });
            else
                return RedirectToAction("Index", new { txtMensagem = "delete-fail" });
        }
    }
}
