/*
 * Renders grids of two items and checks the exact HTML for headers, cells, hidden columns,
 * ordering markers and the pager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using MvcToolbox.Example;
using Xunit;

namespace MvcToolbox.Tests
{
    public class GridTests
    {
        public class Item
        {
            /// <summary>
            /// This display name becomes the header of the Name column, as "Item name".
            /// </summary>
            [DisplayName("Item name")]
            public string Name { get; set; }
            public int Stock { get; set; }
            public decimal Price { get; set; }
            public decimal Discount { get; set; }
        }

        private static readonly List<Item> Items = new List<Item>
        {
            new Item { Name = "a&b", Stock = 7, Price = 2m, Discount = 1m },
            new Item { Name = "Pen", Stock = 42, Price = 15m, Discount = 3m }
        };

        private static MvcGrid<List<Item>, Item> Grid()
        {
            return Host.CreateHtmlHelper(Items).Grid(Items, "grid");
        }

        [Fact]
        public void RendersHeadersAndOneCellPerRecordInColumnOrder()
        {
            var html = Grid().Columns(c =>
            {
                // The template receives the HTML-encoded value, so "a&b" renders as
                // <b>a&amp;b</b>.
                c.Bound(p => p.Name).Template = "<b>{0}</b>";
                c.Bound(p => p.Stock);
                var price = c.Bound(p => p.Price);
                // {0} takes the Price and {1} takes the Discount picked by FormatExpression, so 2
                // with a discount of 1 gives "002 less 1".
                price.Format = "{0:000} less {1:0}";
                price.FormatExpression = p => p.Discount;
                var discount = c.Bound(p => p.Discount);
                discount.Format = "{0:0}";
                // A hidden column still renders its header and cells, each with class 'hide'.
                discount.IsHide = true;
                // Binds to a nested value; both "a&b" and "Pen" are 3 characters long, so each row
                // shows 3.
                c.Bound(p => p.Name.Length);
            }).Ordered("Price", "DESC").ToHtmlString();

            Assert.Contains("direction='2'", html);
            Assert.Contains("<th class='order' >Item name<span class='order'propertyName=Name direction=0></span></th>", html);
            Assert.Contains("<th class='order' >Price<span class='order DESC' propertyName=Price direction=2></span></th>", html);
            Assert.Contains("<th class='hide' >Discount<span class='order'propertyName=Discount direction=0></span></th>", html);
            Assert.Contains("<tr ><td ><b>a&amp;b</b></td><td >7</td><td >002 less 1</td><td  class='hide' >1</td><td >3</td></tr>", html);
            // Only the second row carries the n-alt class.
            Assert.Contains("<tr class=n-alt><td ><b>Pen</b></td><td >42</td><td >015 less 3</td><td  class='hide' >3</td><td >3</td></tr>", html);
            // Without a call to Paging, no pager info is written.
            Assert.DoesNotContain("n-pager-info", html);
        }

        [Fact]
        public void PagerShowsTheGroupOfTenAroundThePageAndTheRangeOfItsItems()
        {
            // Page 12 falls in the group 11 to 20, with "..." links to pages 10 and 21. Its items
            // run from (12-1)*10+1 = 111 to 120.
            var html = Grid().Paging(12, 500, 10).ToHtmlString();

            Assert.Contains("<li><a tabindex='-1' href='#' class='n-link' data-page='10'>...</a></li><li><a href='#' class='n-link' data-page='11'>11</a></li><li><span class='n-link selected'>12</span></li>", html);
            Assert.Contains("data-page='20'>20</a></li><li><a tabindex='-1' href='#' class='n-link' data-page='21'>...</a></li></ul>", html);
            Assert.Contains("111 - 120 of 500 items", html);

            // 51 items at 25 per page make 3 pages, so page 3 is last, no "..." appears, and its
            // range is 51 - 51.
            html = Grid().Paging(3, 51, 25).ToHtmlString();

            Assert.DoesNotContain("...", html);
            Assert.Contains("<span class='n-link selected'>3</span></li></ul>", html);
            Assert.Contains("51 - 51 of 51 items", html);
        }

        [Fact]
        public void WithoutColumnsHeadersComeFromTheRecordProperties()
        {
            // With no columns configured, every property becomes a header in declaration order,
            // and values print unformatted, so Price 2m shows as "2".
            var html = Grid().ToHtmlString();

            Assert.Contains("<tr><th>Item name</th><th>Stock</th><th>Price</th><th>Discount</th></tr>", html);
            Assert.Contains("<tr ><td>a&amp;b</td><td>7</td><td>2</td><td>1</td></tr>", html);
        }
    }
}
