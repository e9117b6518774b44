/*
 * An empty controller; whatever it serves comes only from BaseController.
 */
using System.Web.Mvc;

using Framework.Factories.Comunicacao;

using Data.Models;


using Newtonsoft.Json;

using Plataforma.Controllers;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class MusicaController : BaseController
    {
    }
}
