#region

using System.Collections.Generic;
using System.Web.Mvc;

#endregion

namespace MvcToolbox
{
    /// <summary>
    /// The view result formatters.
    /// </summary>
    public static class ViewResultFormatters
    {
        #region Static Fields

        /// <summary>
        /// The _formatters.
        /// </summary>
        private static IList<IViewResultFormatter> _formatters;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes static members of the <see cref="ViewResultFormatters"/> class.
        /// </summary>
        static ViewResultFormatters()
        {
            // Order matters: the JSON formatter is asked before the XML one.
            Formatters = new List<IViewResultFormatter> { new JsonViewResultFormatter(), new XmlViewResultFormatter() };
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The formatters.
        /// </summary>
        public static IList<IViewResultFormatter> Formatters
        {
            get
            {
                return _formatters;
            }

            set
            {
                _formatters = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The get formatter.
        /// </summary>
        /// <param name="controllerContext">
        /// The controller context.
        /// </param>
        /// <returns>
        /// The <see cref="IViewResultFormatter"/>.
        /// </returns>
        public static IViewResultFormatter GetFormatter(ControllerContext controllerContext)
        {
            // Returns the first formatter that accepts the request, or null when none does.
            foreach (var formatter in Formatters)
            {
                if (formatter.IsSatisfiedBy(controllerContext))
                {
                    return formatter;
                }
            }

            return null;
        }

        #endregion
    }
}
