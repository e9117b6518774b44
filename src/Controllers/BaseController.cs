/*
 * Base class whose Authorize attribute is inherited, requiring a signed-in user.
 */
using System.Web.Mvc;

namespace Plataforma.Controllers
{
    [Authorize]
    public class BaseController : Controller
    {
    }
}
