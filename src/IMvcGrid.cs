/*
 * Exposes a grid's column list and ViewData, which bound columns read when they are created.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace MvcToolbox
{
    public interface IMvcGrid<TModel,TValue>
    {
        List<GridColumn<TModel, TValue>> ColumnsDefinition { get; set; }
        ViewDataDictionary<TValue> ViewData { get; set; }
    }
}
