using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcToolbox.Example
{
    /// <summary>
    /// Builds, outside a web server, what the MVC host hands an action and a view. HttpContext.Current
    /// stays null: under Mono System.Web then reads no web configuration.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// A request for http://localhost/ that accepts the given types; its response writes to a string.
        /// </summary>
        public static ControllerContext CreateControllerContext(params string[] acceptTypes)
        {
            return new ControllerContext(new AcceptingContext(CreateHttpContext(), acceptTypes), new RouteData(), new EmptyController());
        }

        /// <summary>
        /// A new request for http://localhost/ whose response writes to a string.
        /// </summary>
        public static HttpContext CreateHttpContext()
        {
            return new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        }

        /// <summary>
        /// What the response of the context has written so far.
        /// </summary>
        public static string Output(ControllerContext context)
        {
            return context.HttpContext.Response.Output.ToString();
        }

        /// <summary>
        /// The Html helper of a view whose model is given; with no view engines, DisplayFor uses
        /// MVC's built-in display templates.
        /// </summary>
        public static HtmlHelper<TModel> CreateHtmlHelper<TModel>(TModel model)
        {
            ViewEngines.Engines.Clear();
            var view = new View { ViewData = new ViewDataDictionary<TModel>(model) };
            var viewContext = new ViewContext(CreateControllerContext(), view, view.ViewData, new TempDataDictionary(), new StringWriter());
            return new HtmlHelper<TModel>(viewContext, view);
        }

        private class EmptyController : Controller
        {
        }

        private class View : IView, IViewDataContainer
        {
            public ViewDataDictionary ViewData { get; set; }

            public void Render(ViewContext viewContext, TextWriter writer)
            {
            }
        }

        private class AcceptingContext : HttpContextWrapper
        {
            private readonly HttpRequestBase request;

            public AcceptingContext(HttpContext httpContext, string[] acceptTypes) : base(httpContext)
            {
                request = new AcceptingRequest(httpContext.Request, acceptTypes);
            }

            public override HttpRequestBase Request
            {
                get { return request; }
            }
        }

        private class AcceptingRequest : HttpRequestWrapper
        {
            private readonly string[] acceptTypes;

            public AcceptingRequest(HttpRequest request, string[] acceptTypes) : base(request)
            {
                this.acceptTypes = acceptTypes;
            }

            public override string[] AcceptTypes
            {
                get { return acceptTypes; }
            }
        }
    }
}
