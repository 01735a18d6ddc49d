#region

using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Xml;
using System.Xml.Serialization;

#endregion

namespace MvcToolbox
{
    /// <summary>
    ///   Answers a view's model as XML when the request accepts "application/xml" or "text/xml".
    /// </summary>
    public class XmlViewResultFormatter : IViewResultFormatter
    {
        #region Public Methods

        /// <summary>
        ///   The is satisfied by.
        /// </summary>
        /// <param name="controllerContext"> The controller context. </param>
        /// <returns> True when the request's accept types hold "application/xml" or "text/xml". </returns>
        public bool IsSatisfiedBy(ControllerContext controllerContext)
        {
            var acceptTypes = controllerContext.HttpContext.Request.AcceptTypes;
            return acceptTypes != null && (acceptTypes.Contains("application/xml") || acceptTypes.Contains("text/xml"));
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
        /// A <see cref="ContentResult"/> holding the view's model serialized by XmlSerializer; any
        /// other result unchanged.
        /// </returns>
        public ActionResult CreateResult(ControllerContext controllerContext, ActionResult currentResult)
        {
            var viewResult = currentResult as ViewResultBase;
            if (viewResult == null)
            {
                return currentResult;
            }

            var model = viewResult.ViewData.Model;
            var content = new StringWriter();
            // No XML declaration: the response, not the string writer, decides the encoding.
            using (var writer = XmlWriter.Create(content, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(model.GetType()).Serialize(writer, model);
            }

            return new ContentResult { Content = content.ToString(), ContentType = "application/xml" };
        }

        #endregion
    }
}
