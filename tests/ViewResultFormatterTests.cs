/*
 * Checks which formatter GetFormatter picks for a request's accept types. It also checks the JSON
 * and XML each formatter writes for a list model, and that results other than view results pass
 * through untouched.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MvcToolbox.Example;
using Xunit;

namespace MvcToolbox.Tests
{
    public class ViewResultFormatterTests
    {
        public class Item
        {
            public string Name { get; set; }
            public int Stock { get; set; }
        }

        /// <summary>
        /// Expects GetFormatter to find a formatter for the accept type. It runs the created result
        /// against the same context and returns what its response wrote.
        /// </summary>
        private static string Execute(string acceptType)
        {
            var context = Host.CreateControllerContext(acceptType);
            var model = new List<Item> { new Item { Name = "Ink", Stock = 7 }, new Item { Name = "Pen", Stock = 42 } };
            var result = ViewResultFormatters.GetFormatter(context).CreateResult(context, new ViewResult { ViewData = new ViewDataDictionary(model) });
            result.ExecuteResult(context);
            return Host.Output(context);
        }

        [Fact]
        public void GetFormatterPrefersJsonThenXml()
        {
            // JSON wins even though XML is listed first, so preference does not follow the order
            // of the accept types.
            Assert.IsType<JsonViewResultFormatter>(ViewResultFormatters.GetFormatter(Host.CreateControllerContext("application/xml", "application/json")));
            Assert.IsType<XmlViewResultFormatter>(ViewResultFormatters.GetFormatter(Host.CreateControllerContext("application/xml")));
            Assert.IsType<XmlViewResultFormatter>(ViewResultFormatters.GetFormatter(Host.CreateControllerContext("text/xml")));
            Assert.Null(ViewResultFormatters.GetFormatter(Host.CreateControllerContext("text/html")));
            // A null literal binds as the whole params array, so AcceptTypes is null and no
            // formatter matches.
            Assert.Null(ViewResultFormatters.GetFormatter(Host.CreateControllerContext(null)));
        }

        [Fact]
        public void JsonFormatterWritesTheViewModel()
        {
            // Properties appear in declaration order, Name before Stock.
            Assert.Equal("[{\"Name\":\"Ink\",\"Stock\":7},{\"Name\":\"Pen\",\"Stock\":42}]", Execute("application/json"));
        }

        [Fact]
        public void XmlFormatterWritesTheViewModel()
        {
            var xml = Execute("application/xml");

            // No XML declaration comes first because the formatter omits it; the root element is
            // followed by the serializer's namespace attributes.
            Assert.StartsWith("<ArrayOfItem ", xml);
            Assert.Contains("<Item><Name>Ink</Name><Stock>7</Stock></Item><Item><Name>Pen</Name><Stock>42</Stock></Item></ArrayOfItem>", xml);
        }

        [Fact]
        public void ResultsOtherThanViewResultsComeBackUnchanged()
        {
            var context = Host.CreateControllerContext("application/json");
            var content = new ContentResult();

            // Assert.Same requires the very same instance to come back, not a copy.
            Assert.Same(content, new JsonViewResultFormatter().CreateResult(context, content));
            Assert.Same(content, new XmlViewResultFormatter().CreateResult(context, content));
        }
    }
}
