using System.Web.Mvc;

using Framework.Factories.Comunicacao;

using Data.Models;

using Framework.Util.General;
using Framework.Util.General.Interfaces;
using Framework.Util.General.Structs;

using Newtonsoft.Json;

using Plataforma.Controllers;

namespace Plataforma.Areas.Comunicacao.Controllers
{
    public class MusicaController : BaseController
    {
    }
}
