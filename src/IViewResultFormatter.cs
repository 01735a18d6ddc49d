#region

using System.Web.Mvc;

#endregion

namespace MvcToolbox
{
    /// <summary>
    ///   The view result formatter interface.
    /// </summary>
    public interface IViewResultFormatter
    {
        #region Public Methods

        /// <summary>
        ///   The is satisfied by.
        /// </summary>
        /// <param name="controllerContext"> The controller context. </param>
        /// <returns> The System.Boolean. </returns>
        bool IsSatisfiedBy(ControllerContext controllerContext);

        /// <summary>
        /// The create result.
        /// </summary>
        /// <param name="controllerContext">
        /// The controller context.
        /// </param>
        /// <param name="currentResult">
        /// The current result.
        /// </param>
        /// <returns>
        /// The replacement <see cref="ActionResult"/>
        /// </returns>
        ActionResult CreateResult(ControllerContext controllerContext, ActionResult currentResult);

        #endregion
    }
}
