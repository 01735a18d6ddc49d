#region

using System.Linq;
using System.Web.Mvc;

#endregion

namespace MvcToolbox
{
    /// <summary>
    ///   Answers a view's model as JSON when the request accepts "application/json".
    /// </summary>
    public class JsonViewResultFormatter : IViewResultFormatter
    {
        #region Public Methods

        /// <summary>
        ///   The is satisfied by.
        /// </summary>
        /// <param name="controllerContext"> The controller context. </param>
        /// <returns> True when the request's accept types hold "application/json". </returns>
        public bool IsSatisfiedBy(ControllerContext controllerContext)
        {
            var acceptTypes = controllerContext.HttpContext.Request.AcceptTypes;
            return acceptTypes != null && acceptTypes.Contains("application/json");
        }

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
        /// A <see cref="JsonResult"/> of the view's model, allowed on GET; any other result unchanged.
        /// </returns>
        public ActionResult CreateResult(ControllerContext controllerContext, ActionResult currentResult)
        {
            var viewResult = currentResult as ViewResultBase;
            if (viewResult == null)
            {
                return currentResult;
            }

            return new JsonResult { Data = viewResult.ViewData.Model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        #endregion
    }
}
