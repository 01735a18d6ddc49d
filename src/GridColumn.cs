using System.Text;
using System.Web.Mvc;

namespace MvcToolbox
{
    /// <summary>
    /// Base of every grid column: what the grid reads to write the header and one cell per record.
    /// </summary>
    public abstract class GridColumn<TModel, TValue>
    {
        public abstract bool IsHide { get; set; }
        public abstract string Template { get; set; }
        public abstract int Width { get; set; }
        public abstract string Format { get; set; }
        public abstract string Header { get; }
        public abstract string PropertyName { get; }

        /// <summary>
        /// A column with NoOrder gets no order marker in the header of an ordered grid.
        /// </summary>
        public bool NoOrder { get; set; }

        public abstract void Render(StringBuilder control, HtmlHelper<TModel> html, ModelMetadata prop, ModelMetadata recordMetaData);
    }
}
