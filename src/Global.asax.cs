/*
 * Configures the application at start. It registers areas, adds HandleErrorAttribute as a global
 * filter, maps routes and registers bundles.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Optimization;
using System.Web.Http;

namespace Corn
{
	public class MvcApplication : System.Web.HttpApplication
	{
		public static void RegisterGlobalFilters(GlobalFilterCollection filters)
		{
			filters.Add(new HandleErrorAttribute());
		}

		public static void RegisterRoutes(RouteCollection routes)
		{
			// Keeps .axd handler requests out of routing.
			routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // WebApi
            routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

			// The Web API route is added first, so matching api/ paths are taken before this one.
			// With these defaults the site root maps to Home/Index, where HomeController picks the
			// GET or POST action by HTTP verb.
			routes.MapRoute(
				"Default", // Route name
				"{controller}/{action}/{id}", // URL with parameters
				new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
			);
		}

		protected void Application_Start()
		{
			AreaRegistration.RegisterAllAreas();

			RegisterGlobalFilters(GlobalFilters.Filters);
			RegisterRoutes(RouteTable.Routes);
			BundleTable.Bundles.RegisterTemplateBundles();
		}
	}
}
