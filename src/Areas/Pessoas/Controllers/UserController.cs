/*
 * Manages Users in the Pessoas area: Index lists them, Manager shows and saves the create/edit
 * form, and Delete removes one and redirects with a result code. On a valid post, Manager replaces
 * the submitted password with the result of crypt.EncryptPwd and records the caller's address
 * before SaveOrUpdate. ViewBag.Lista gives the form the full user list.
 */
using System.Web.Mvc;
using Plataforma.Controllers;
using LumenWorks.Framework.IO.Csv;
using Data.Models;
using Framework.Tools;
using System;
using Data.Repositories;
using System.Linq.Expressions;

namespace Plataforma.Areas.Pessoas.Controllers
{
    public class UserController : BaseController
    {
        private Cryptography crypt = new Cryptography();
        private Framework.Factories.Pessoas.UsersFactory faUsers = new Framework.Factories.Pessoas.UsersFactory();
         private Framework.Factories.Propriedades.CategoriaFactory faCategoria = new Framework.Factories.Propriedades.CategoriaFactory();
        public ActionResult Index()
        {

            return View(faUsers.GetItens());
        }

        public ActionResult Manager(int? id)
        {
            ViewBag.Lista = faUsers.GetItens();

            return View(faUsers.GetObj(id));
        }

        [HttpPost, ValidateInput(false), ValidateAntiForgeryToken]
       public ActionResult Manager(Users model)
        {
            if (ModelState.IsValid)
            {
                // The submitted value is transformed on every save, so the form must post the
                // plain password; posting the stored value back would transform it a second time.
                model.Password = crypt.EncryptPwd(model.Password);
                // UserHostAddress is the remote address the server sees, which is the proxy's
                // address when the request comes through one.
                model.IP = Request.UserHostAddress;
                faUsers.SaveOrUpdate(model);
                return RedirectToAction("Index", new { message = "create-sucesso" });
            }else{
                // The list is rebuilt because ViewBag does not carry over from the GET request.
                ViewBag.Lista = faUsers.GetItens();

                return View(model);
            }
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            bool result = faUsers.DeleteObj(id,"");
            if (result) return RedirectToAction("Index", new { message = "delete-sucesso" });
            else return RedirectToAction("Index", new { message = "delete-fail" });
        }
    }

}
