using System.Web;

namespace MvcToolbox
{
    /// <summary>
    /// Keeps its entries in the current request's HttpContext.Items, so one instance serves every
    /// request and each request sees only its own entries.
    /// </summary>
    public class RequestCache
    {
        /// <summary>
        /// Returns the value stored under the key for the current request, or null when it is absent.
        /// </summary>
        public object Get(string key)
        {
            return HttpContext.Current.Items[key];
        }

        public void Set(string key, object value)
        {
            HttpContext.Current.Items[key] = value;
        }

        public void Remove(string key)
        {
            HttpContext.Current.Items.Remove(key);
        }
    }
}
