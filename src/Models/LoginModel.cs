/*
 * Receives the posted login form fields.
 */
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;

namespace Plataforma.Models
{
    public class LoginModel
    {
        public string login { get; set; }
        public string password { get; set; }

        /// <summary>
        /// Holds the raw checkbox value; the login action treats only on as remembered.
        /// </summary>
        public string remember { get; set; }

        public string ReturnUrl { get; internal set; }
    }
}
