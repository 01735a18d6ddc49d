/*
 * Renders one table cell per row for a grid column bound to a lambda over the row type TValue. The
 * constructor reads model metadata once against the grid's ViewData, and that metadata supplies
 * Header and PropertyName. MvcGrid calls Render for every row, passing metadata for the row
 * property of the same name, or null when the row has none. Render then fills the cell from a
 * template hint, a plain display, a Template string or a Format string, in that order of
 * precedence.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;

namespace MvcToolbox
{
    public class GridBoundColumn<TModel, TValue, T> : GridColumn<TModel, TValue>
    {
        private IMvcGrid<TModel, TValue> mvcGrid;

        public GridBoundColumn(IMvcGrid<TModel, TValue> mvcGrid, Expression<Func<TValue, T>> expression)
        {
            this.mvcGrid = mvcGrid;
            this.Expression = expression;
            // This metadata is read against the grid's ViewData rather than a row, so it is used
            // only for names; per-row values come from the metadata passed to Render.
            MetaData = ModelMetadata.FromLambdaExpression(Expression, this.mvcGrid.ViewData);
        }

        public Expression<Func<TValue, T>> Expression { get; set; }
        public override bool IsHide { get; set; }
        public override string Template { get; set; }
        public override int Width { get; set; }
        public override string Format { get; set; }
        public Expression<Func<TValue, T>> FormatExpression { get; set; }

        public override string Header
        {
            // Falls back from the display name to the property name, then to the expression's
            // text, so a header is produced even without metadata names.
            get { return MetaData.DisplayName ?? MetaData.PropertyName ?? ExpressionHelper.GetExpressionText(Expression); }
        }

        public override string PropertyName
        {
            get { return MetaData.PropertyName; }
        }

        private ModelMetadata MetaData { get; set; }

        public override void Render(StringBuilder control, HtmlHelper<TModel> html, ModelMetadata prop, ModelMetadata recordMetaData)
        {
            var hideClass = IsHide ? " class='hide' " : string.Empty;
            // A Width of zero or less leaves the cell without a style attribute.
            var width = Width > 0 ? " style='width:" + Width + "px' " : string.Empty;

            control.Append("<td " + hideClass + width + ">");

            // A column whose property isn't one of the record's own reads its value through its
            // expression.
            if (prop == null)
                prop = ModelMetadata.FromLambdaExpression(Expression, new ViewDataDictionary<TValue>((TValue)recordMetaData.Model));

            // A template hint on the property wins over Format and Template; Format wins over
            // Template; with none of them the value goes through DisplayFor.
            var hint = prop.TemplateHint;
            if (string.IsNullOrEmpty(hint))
            {
                if (string.IsNullOrEmpty(Format))
                {
                    if (string.IsNullOrEmpty(Template))
                    {
                        try
                        {
                            // If the cast to T or DisplayFor throws, the value is written
                            // HTML-encoded instead.
                            T value = (T)prop.Model;
                            control.Append(html.DisplayFor(p => value));
                        }
                        catch (Exception exc)
                        {
                            control.Append(HttpUtility.HtmlEncode(prop.Model));
                        }
                    }
                    else
                    {
                        // Template gets the value as an already encoded string as its only
                        // argument, e.g. "<b>{0}</b>" with "a&b" gives "<b>a&amp;b</b>".
                        control.Append(string.Format(Template, HttpUtility.HtmlEncode(prop.Model == null ? string.Empty : prop.Model.ToString())));
                    }
                }
                else
                {
                    if (FormatExpression != null)
                    {
                        // FormatExpression must be a member access; read against the record, it
                        // supplies argument {1}.
                        var formatObjectMetaData = ModelMetadata.FromLambdaExpression(FormatExpression, new ViewDataDictionary<TValue>((TValue)recordMetaData.Model));
                        // Example: Format "{0} ({1})" with values "a<b" and "x" gives "a&lt;b
                        // (x)".
                        control.Append(string.Format(Format, EncodeArgument(prop.Model), EncodeArgument(formatObjectMetaData.Model)));
                    }
                    else
                    {
                        control.Append(string.Format(Format, EncodeArgument(prop.Model)));
                    }
                }
            }
            else
            {
                try
                {
                    control.Append(html.DisplayFor(p => prop.Model, hint));
                }
                catch (Exception exc)
                {
                    control.Append(HttpUtility.HtmlEncode(prop.Model));
                }
            }

            control.Append("</td>");
        }

        private static object EncodeArgument(object value)
        {
            if (value == null)
                return string.Empty;
            // IFormattable values stay unencoded so format specifiers apply, e.g. "{0:N2}" with
            // 1234.5 gives "1,234.50" under an en-US culture; other values are encoded text, and
            // null becomes an empty string.
            return value is IFormattable ? value : HttpUtility.HtmlEncode(value.ToString());
        }
    }
}
