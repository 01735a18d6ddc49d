/*
 * Builds an HTML table grid with optional sort markers and a numbered pager. Columns, Ordered and
 * Paging only store settings and return the same grid for chaining, so they must be called before
 * ToHtmlString. ToHtmlString writes the container, then RenderHeader, then one RenderLine per row,
 * then DrawPager when paging is on. Without configured columns, header and cells both come from
 * TValue's public properties via reflection. Otherwise each column renders its own cell from the
 * row's metadata.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System;
using System.Collections;

namespace MvcToolbox
{
    /// <summary>
    /// As an IHtmlString, Razor writes its output as raw markup, so encoding happens inside the
    /// rendering methods.
    /// </summary>
    public class MvcGrid<TModel, TValue> : IMvcGrid<TModel, TValue>, IHtmlString
    {
        private HtmlHelper<TModel> htmlHelper;
        private List<TValue> model;
        private string id;
        private IEnumerable expression;
        private bool isOrdered = false;
        private string orderField = null;
        private string orderDirection = null;
        private bool isPaging = false;

        public MvcGrid(HtmlHelper<TModel> htmlHelper, IEnumerable<TValue> model, string id)
        {
            this.htmlHelper = htmlHelper;
            // An existing List is reused rather than copied; a null model stays null.
            this.model = model as List<TValue> ?? (model != null ? model.ToList() : null);
            this.id = id;
            ColumnsDefinition = new List<GridColumn<TModel, TValue>>();
            this.ViewData = new ViewDataDictionary<TValue>();
        }

        #region IMvcGrid<TModel,TValue> Members
        public List<GridColumn<TModel, TValue>> ColumnsDefinition
        {
            get;
            set;
        }
        public GridColumn<TModel, TValue> Column
        {
            get;
            set;
        }
        public ViewDataDictionary<TValue> ViewData
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// The configurator gets a factory tied to this grid, so columns are defined inside the
        /// lambda.
        /// </summary>
        public MvcGrid<TModel, TValue> Columns(Action<GridColumnFactory<TModel, TValue>> configurator)
        {
            GridColumnFactory<TModel, TValue> colsFactory = new GridColumnFactory<TModel, TValue>(this);
            configurator(colsFactory);

            return this;

        }
        /// <summary>
        /// A direction of exactly "DESC" is rendered as 2; any other value, including "desc", is
        /// rendered as 1.
        /// </summary>
        public MvcGrid<TModel, TValue> Ordered(string field, string direction)
        {
            this.isOrdered = true;
            this.orderField = field;
            this.orderDirection = direction;

            return this;
        }

        /// <summary>
        /// These defaults still appear in the table's pageIndex and pageSize attributes when Paging
        /// is never called.
        /// </summary>
        private int currentPage = 1;
        private int numberOfItemCount = 500;
        private int itemPerPage = 25;
        public MvcGrid<TModel, TValue> Paging(int currentPage, int numberOfItemCount, int itemPerPage)
        {
            this.isPaging = true;
            this.currentPage = currentPage;
            this.numberOfItemCount = numberOfItemCount;
            this.itemPerPage = itemPerPage;

            return this;
        }

        public string ToHtmlString()
        {
            var directionValue = 1;
            if (this.orderDirection == "DESC")
                directionValue = 2;

            //Build the entire grid
            StringBuilder grid = new StringBuilder();
            // The table attributes carry the current page, page size, sort field and direction
            // code, presumably for client-side paging and sorting.
            grid.Append(@"<div class='n-grid' id='" + HttpUtility.HtmlEncode(id) + @"'>
                            <div class='grid'>
                                <table pageIndex=" + currentPage + " pageSize=" + itemPerPage + " propertyName='" + HttpUtility.HtmlEncode(orderField) + "' direction='" + directionValue + @"'>
                                  <thead>
                                    <tr>");

            //call RenderHeader to build the header
            RenderHeader(grid);

            grid.Append(@"</thead><tbody>");
            //loop throw the model to generate de body
            for (int i = 0; i < model.Count; ++i)
            {
                // Rows at odd indexes, that is the second, fourth and so on, get the n-alt class.
                var classTr = (i % 2 == 0) ? string.Empty : "class=n-alt";
                
                grid.Append("<tr " + classTr + ">");
                var tmpModel = model[i];
                // Metadata is built for TValue with this row as its model, so RenderLine can match
                // column property names against the row's properties.
                ModelMetadata metaData = ModelMetadataProviders.Current.GetMetadataForType(() => model[i], typeof(TValue));
                var viewData = new ViewDataDictionary(tmpModel);
                RenderLine(grid, tmpModel, metaData, viewData);
                grid.Append("</tr>");
            }



            grid.Append(@"</tbody></table></div>");

            if (this.isPaging)
            {
                DrawPager(grid);
            }

            grid.Append(@"</div>");
            return grid.ToString();
        }


        private void DrawPager(StringBuilder control)
        {
            // Example: page 13, 25 per page, 500 items gives pageGroup 11, resultsStart 301,
            // limitGroup 20 and 20 pages, with links 11 to 20, page 13 shown selected, and a
            // leading "..." linking to page 10.
            int pageGroup = ((currentPage - 1) / 10 * 10) + 1;
            int resultsStart = ((currentPage - 1) * itemPerPage) + 1;
            int limitGroup = pageGroup + 9;

            // A remainder adds one page, so 510 items at 25 per page make 21 pages.
            int numberOfPages = numberOfItemCount / itemPerPage;

            if (numberOfItemCount % itemPerPage > 0)
            {
                numberOfPages++;
            }

            if (limitGroup > numberOfPages)
            {
                limitGroup = numberOfPages;
            }

            int previousPage = currentPage - 1;
            // On page 1 the previous link still points to page 1.
            if (previousPage <= 1)
                previousPage = 1;

            control.Append(@"
            <div class='n-pager-wrap n-grid-pager n-widget' data-role='pager'>
                <a href='#' title='Go to the first page' class='n-link n-state-disabled' data-page='1' tabindex='-1'>
                    <span class='n-icon n-i-seek-w'>Go to the first page</span>
                </a>
                <a href='#' title='Go to the previous page' class='n-link n-state-disabled' data-page='" + previousPage + @"' tabindex='-1'>
                    <span class='n-icon n-i-arrow-w'>Go to the previous page</span>
                </a>
                <ul class='n-pager-numbers n-reset'>");

            // The "..." link before the numbers jumps to the last page of the previous group of
            // ten.
            if (pageGroup > 1)
            {
                control.Append(@"<li><a tabindex='-1' href='#' class='n-link' data-page='" + (pageGroup - 1) + @"'>...</a></li>");
            }

            for (int i = pageGroup; i <= limitGroup; i++)
            {
                if (i != currentPage)
                {
                    control.Append(@"<li><a href='#' class='n-link' data-page='" + i + @"'>" + i + @"</a></li>");
                }
                else
                {
                    control.Append(@"<li><span class='n-link selected'>" + i + @"</span></li>");
                }

            }

            // The trailing "..." appears only when pages exist beyond this group, linking to the
            // first page of the next group.
            if (limitGroup < numberOfPages)
            {
                control.Append(@"<li><a tabindex='-1' href='#' class='n-link' data-page='" + (limitGroup + 1) + @"'>...</a></li>");
            }

            var nextPage = currentPage + 1;
            // On the last page, or the one before it, the next link points to the last page.
            if (nextPage >= numberOfPages)
                nextPage = numberOfPages;

            // The info range is capped at the item count, e.g. page 21 of 510 items shows "501 -
            // 510 of 510 items".
            control.Append(@"</ul>
                <a href='#' title='Go to the next page' class='n-link " + nextPage + @"' data-page='" + nextPage + @"'><span class='n-icon n-i-arrow-e'>Go to the next page</span></a>
                <a href='#' title='Go to the last page' class='n-link' data-page='" + numberOfPages + @"'>
                    <span class='n-icon n-i-seek-e'>Go to the last page</span>
                </a>
                <span class='n-pager-info n-label'>" + resultsStart + " - " + Math.Min(resultsStart + itemPerPage - 1, numberOfItemCount) + " of " + numberOfItemCount + @" items</span>
            </div>");
        }

        private void RenderHeader(StringBuilder control)
        {

            var directionValue = 1;
            if (this.orderDirection == "DESC")
                directionValue = 2;

            // Configured columns take precedence; reflection over TValue is used only when none
            // are defined.
            if (ColumnsDefinition.Count > 0)
            {
                foreach (var col in ColumnsDefinition)
                {
                    var arrowHtml = "";
                    var classTrOrder = string.Empty;
                    // Only the column whose PropertyName equals the sort field gets the direction
                    // class and code; other sortable columns get direction 0.
                    if (isOrdered && !col.NoOrder)
                    {
                        if (col.PropertyName == orderField)
                        {
                            arrowHtml = @"<span class='order " + HttpUtility.HtmlEncode(this.orderDirection) + "' propertyName=" + col.PropertyName + " direction=" + directionValue + @"></span>";
                        }
                        else
                        {
                            arrowHtml = @"<span class='order'propertyName=" + col.PropertyName + @" direction=0></span>";
                        }

                        classTrOrder = " class='order' ";
                    }
                    // A hidden column's class replaces the order class.
                    var hideClass = col.IsHide ? " class='hide' " : classTrOrder;

                    control.Append("<th" + hideClass + ">" + col.Header + arrowHtml + "</th>");
                }
            }
            else
            {
                foreach (var colName in GetColumnsName())
                {
                    control.Append("<th>" + colName + "</th>");
                }
            }

            control.Append("</tr>");

        }
        /// <summary>
        /// Get the columns names on the grid
        /// </summary>
        /// <returns></returns>
        private List<string> GetColumnsName()
        {
            List<string> columnsName = new List<string>();

            //Get PropertyInfo collection with reflexion
            var valueColumns = typeof(TValue).GetProperties();

            //Loop throw the collection for obtain the name of columns
            for (int i = 0; i < valueColumns.Length; i++)
            {
                var tmp = valueColumns[i];

                // Uses the property's DisplayName attribute if present, otherwise the property
                // name itself.
                var displayName = tmp.GetCustomAttributes(true).OfType<DisplayNameAttribute>().SingleOrDefault();

                columnsName.Add(displayName != null ? displayName.DisplayName : tmp.Name);
            }

            return columnsName;
        }

        private void RenderLine(StringBuilder control, TValue tmpModel, ModelMetadata metaData, ViewDataDictionary viewData)
        {

            ModelMetadata columnMetaData = null;
            // Without configured columns, every public property of TValue gets a cell, in the
            // header's order.
            if (ColumnsDefinition.Count == 0)
            {
                foreach (var property in typeof(TValue).GetProperties())
                {
                    control.Append("<td>" + HttpUtility.HtmlEncode(property.GetValue(tmpModel)) + "</td>");
                }
            }
            foreach (var item in ColumnsDefinition)
            {
                // Finds the row property that has the column's PropertyName; a column whose name
                // matches none yields null.
                columnMetaData = metaData.Properties.Where(pm => pm.PropertyName == item.PropertyName).
                                          SingleOrDefault();
                if (columnMetaData != null)
                {
                    item.Render(control, htmlHelper, columnMetaData, metaData);

                }
                else
                {

                    //Si es columna de tipo bound 
                    if (columnMetaData == null && item.GetType().Name.Contains("GridBoundColumn"))
                    {
                        item.Render(control, htmlHelper, columnMetaData, metaData);
                    }
                }



            }
        }


    }
}
