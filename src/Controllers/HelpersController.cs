/*
 * Looks up a Brazilian postal code through the Correios client and returns the address, or an
 * error message, as JSON. It does not derive from BaseController and carries no Authorize
 * attribute of its own.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Correios;
using Correios.CorreiosServiceReference;
using Newtonsoft.Json;

namespace Plataforma.Controllers
{
    public class HelpersController : Controller
    {
        [HttpGet]
        public ActionResult GetCEP(string CEP)
        {
            CorreiosApi correiosApi = new CorreiosApi();

            try
            {
                enderecoERP endereco = correiosApi.consultaCEP(CEP);

                // The address is serialized to a string first, so the response holds JSON text
                // inside the json property, sent as text/html; AllowGet is needed for JSON on GET.
                return Json(new { json = JsonConvert.SerializeObject(endereco) }, "text/html", JsonRequestBehavior.AllowGet);
            }
            catch (Exception)
            {
                // Any exception from the lookup is reported as the same not-found message.
                return Json(new { error = "CEP não existente" }, "text/html", JsonRequestBehavior.AllowGet);
            }
        }
    }
}
