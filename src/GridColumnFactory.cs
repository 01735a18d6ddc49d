using System;
using System.Linq.Expressions;

namespace MvcToolbox
{
    /// <summary>
    /// Handed to the configurator of MvcGrid.Columns; each call adds a column to the grid in order.
    /// </summary>
    public class GridColumnFactory<TModel, TValue>
    {
        private IMvcGrid<TModel, TValue> mvcGrid;

        public GridColumnFactory(IMvcGrid<TModel, TValue> mvcGrid)
        {
            this.mvcGrid = mvcGrid;
        }

        /// <summary>
        /// Adds a column bound to the property the expression picks and returns it for further setup.
        /// </summary>
        public GridBoundColumn<TModel, TValue, T> Bound<T>(Expression<Func<TValue, T>> expression)
        {
            var column = new GridBoundColumn<TModel, TValue, T>(mvcGrid, expression);
            mvcGrid.ColumnsDefinition.Add(column);
            return column;
        }
    }
}
