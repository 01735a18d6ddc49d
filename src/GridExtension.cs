/*
 * Adds Html.Grid(model, id), which starts a fluent MvcGrid for a row collection; id becomes the
 * outer element's HTML id.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Collections;

namespace MvcToolbox
{
    public static class GridExtension
    {
        public static MvcGrid<TModel, TValue> Grid<TModel, TValue>(this HtmlHelper<TModel> htmlHelper,
                                                                IEnumerable<TValue> model, string id)
        {
            return new MvcGrid<TModel, TValue>(htmlHelper, model, id); 
        }
    }
}
