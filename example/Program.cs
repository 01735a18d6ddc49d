/*
 * Runs the library's three jobs once as a caller would, printing each result to the console. A
 * product list is rendered as an ordered, paged grid through an Html helper from Host. The
 * application and request caches are then filled under one shared key while a stand-alone
 * HttpContext is current. Last, the same view result is answered once per accept type through
 * whichever formatter GetFormatter picks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace MvcToolbox.Example
{
    /// <summary>
    /// A record of the example's grid and formatters.
    /// </summary>
    public class Product
    {
        public string Name { get; set; }
        public int Stock { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>
    /// Does a caller's part and shows each job of the library: the grid, the caches and the formatters.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var products = new List<Product>
            {
                new Product { Name = "Pen", Stock = 120, Price = 1.5m },
                new Product { Name = "Ink & paper", Stock = 8, Price = 12m },
                new Product { Name = "Desk", Stock = 2, Price = 240m }
            };

            Console.WriteLine("Grid:");
            var html = Host.CreateHtmlHelper(products);
            // Ordered("Name", "DESC") marks the Name header as ordered descending. Paging(1, 30,
            // 3) reads as page 1 of 30 items at 3 per page, so the pager shows "1 - 3 of 30
            // items".
            Console.WriteLine(html.Grid(products, "products").Columns(c =>
            {
                // The value is HTML-encoded before it fills {0}, so "Ink & paper" renders as
                // <b>Ink &amp; paper</b>.
                c.Bound(p => p.Name).Template = "<b>{0}</b>";
                c.Bound(p => p.Stock);
                // Prices print with two decimals: 1.5 becomes "1.50" and 12 becomes "12.00".
                c.Bound(p => p.Price).Format = "{0:0.00}";
            }).Ordered("Name", "DESC").Paging(1, 30, 3).ToHtmlString());

            // The request cache keeps its values in the current HttpContext, so one must be set
            // first; the finally block restores null, which Host relies on.
            HttpContext.Current = Host.CreateHttpContext();
            try
            {
                CacheManager.Instance.Set("greeting", "hello from the application cache");
                RequestCacheManager.Instance.Set("greeting", "hello from the request cache");
                // Both caches use the key "greeting", but each Get returns only its own value.
                Console.WriteLine("CacheManager: " + CacheManager.Instance.Get("greeting"));
                Console.WriteLine("RequestCacheManager: " + RequestCacheManager.Instance.Get("greeting"));
            }
            finally
            {
                HttpContext.Current = null;
            }

            foreach (var acceptType in new[] { "application/json", "application/xml" })
            {
                var context = Host.CreateControllerContext(acceptType);
                ActionResult result = new ViewResult { ViewData = new ViewDataDictionary(products) };
                var formatter = ViewResultFormatters.GetFormatter(context);
                // When no formatter matches, the plain view result runs unchanged.
                if (formatter != null)
                    result = formatter.CreateResult(context, result);
                result.ExecuteResult(context);
                Console.WriteLine(acceptType + ": " + Host.Output(context));
            }
        }
    }
}
