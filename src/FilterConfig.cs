/*
 * Adds filters that run around every action in the application.
 */
using System.Web;
using System.Web.Mvc;

namespace Plataforma
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            // Turns unhandled action exceptions into the Error view when custom errors are
            // enabled.
            filters.Add(new HandleErrorAttribute());
            filters.Add(new ActionNameFilter());
        }
    }
}
