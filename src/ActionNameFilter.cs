using System.Web.Mvc;

namespace Plataforma
{
    /// <summary>
    /// As rotas dão controller e action em minúsculas ("cms/banners"); num disco que distingue maiúsculas,
    /// as views só são achadas pelos nomes escritos no código (Banner/Index);
    /// </summary>
    public class ActionNameFilter : IActionFilter
    {
        public void OnActionExecuting(ActionExecutingContext filterContext)
        {
            filterContext.RouteData.Values["controller"] = filterContext.ActionDescriptor.ControllerDescriptor.ControllerName;
            filterContext.RouteData.Values["action"] = ((ReflectedActionDescriptor)filterContext.ActionDescriptor).MethodInfo.Name;
        }

        public void OnActionExecuted(ActionExecutedContext filterContext)
        {
        }
    }
}
