/*
 * Signs users in and out with a forms-authentication cookie. Showing the login page and logging
 * off both clear any current sign-in and session by sending expired, empty copies of the forms and
 * session cookies. A posted login is checked against an active, non-deleted user whose stored
 * password equals the encrypted form password; on success an encrypted ticket is written to a
 * cookie and the user is sent to the Dashboard.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Data.Repositories;
using Data.Models;
using Framework.Tools;
using System.Linq;
using Plataforma.Models;

namespace Plataforma.Controllers
{
    public class LoginController : Controller
    {
        /// <summary>
        /// Gives the user lookup used when a login is posted.
        /// </summary>
        private GenericRepository<Data.Models.Users> grUsers = new GenericRepository<Data.Models.Users>();
        /// <summary>
        /// Its EncryptPwd output is compared with the stored password, so both must be produced the
        /// same way.
        /// </summary>
        Cryptography crypt = new Cryptography();

        public ActionResult Index()
        {
            FormsAuthentication.SignOut();
            // Dropping ModelState keeps earlier posted values from refilling the form.
            ModelState.Clear();
            FormsAuthentication.SignOut();

            Session.Abandon();

            // An empty cookie that expired a day earlier makes the browser discard the forms
            // cookie.
            var FormCookie = new System.Web.HttpCookie(System.Web.Security.FormsAuthentication.FormsCookieName, "");
            FormCookie.Expires = System.DateTime.Now.AddDays(-1d);
            Response.Cookies.Add(FormCookie);

            // The session cookie name comes from the sessionState config section, so the expired
            // copy targets whichever name is configured.
            var section = (System.Web.Configuration.SessionStateSection)System.Web.Configuration.WebConfigurationManager.GetSection("system.web/sessionState");
            var cookie2 = new System.Web.HttpCookie(section.CookieName, "");
            cookie2.Expires = System.DateTime.Now.AddDays(-1d);
            Response.Cookies.Add(cookie2);


            return View();
        }

        [HttpPost]
        public ActionResult Index(LoginModel model)
        {
            // Both fields must be non-empty by Helpers.IsNullOrEmpty before any lookup happens.
            if (Helpers.IsNullOrEmpty(model.login) == false && Helpers.IsNullOrEmpty(model.password) == false)
            {
                bool Lembrar = false;

                // A user must match the login, have Ativo true and Excluido not true;
                // FirstOrDefault yields null when none does.
                var usr = grUsers.FindBy(a => a.Login == model.login && a.Ativo == true && a.Excluido != true).FirstOrDefault();

                if (usr != null)
                {
                    // The typed password is encrypted and compared as a string with the stored
                    // value, so no plain password is compared.
                    string SenhaCrypt = crypt.EncryptPwd(model.password);

                    if (usr.Password == SenhaCrypt)
                    {

                        // An HTML checkbox posts on only when ticked, so anything else leaves the
                        // login non-persistent.
                        if (model.remember == "on")
                            Lembrar = true;

                        // cria o ticket de autenticação
                        FormsAuthenticationTicket authTicket = new FormsAuthenticationTicket(1, // versão
                        model.login, // nome
                        Helpers.HorarioBrasilia(), //Data/hora do login
                        DateTime.Now.AddHours(3), //expira em 3 horas
                        Lembrar, // cookie persistente se pedido
                        "admin", // role(s) (caso seja atribuido mais de um separar por virgula
                        FormsAuthentication.FormsCookiePath); // Path

                        // Encripta o ticket e transforma em texto
                        string cookieData = FormsAuthentication.Encrypt(authTicket);
                        // The cookie is marked secure only when the request itself came over
                        // HTTPS.
                        bool secure = Request.IsSecureConnection;

                        // Cria um cookie HTTP
                        HttpCookie Cookie = new HttpCookie(FormsAuthentication.FormsCookieName, cookieData)
                        {
                            HttpOnly = true,           // torna o cookie invisível para scripts do cliente
                            Secure = secure
                        };

                        // Without Expires the cookie lives only as long as the browser session; a
                        // remembered login keeps it three months from today, though the ticket
                        // inside still carries its own three-hour expiry.
                        if (Lembrar)
                            Cookie.Expires = System.DateTime.Today.AddMonths(3);

                        // Set replaces any forms cookie already added to this response.
                        Response.Cookies.Set(Cookie);

                        return RedirectToAction("Index", "Dashboard");
                    }

                }
            }

            // A failed login renders the form again with the posted model and adds no error
            // message.
            return View(model);
        }

        /// <summary>
        /// Ends the sign-in and session the same way the login page does, then returns to the login
        /// route, the empty URL.
        /// </summary>
        public ActionResult LogOff()
        {
            FormsAuthentication.SignOut();

            Session.Abandon();

            var FormCookie = new System.Web.HttpCookie(System.Web.Security.FormsAuthentication.FormsCookieName, "");
            FormCookie.Expires = System.DateTime.Now.AddDays(-1d);
            Response.Cookies.Add(FormCookie);

            var section = (System.Web.Configuration.SessionStateSection)System.Web.Configuration.WebConfigurationManager.GetSection("system.web/sessionState");
            var cookie2 = new System.Web.HttpCookie(section.CookieName, "");
            cookie2.Expires = System.DateTime.Now.AddDays(-1d);
            Response.Cookies.Add(cookie2);

            return RedirectToRoute("login");
        }
    }
}
