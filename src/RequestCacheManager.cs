/*
 * Lazily creates a single shared RequestCache the first time Instance is read and hands back that
 * same object afterwards.
 */
using System.Threading;
using System.Web;

namespace MvcToolbox
{
    /// <summary>
    /// Provides access to a shared instance of RequestCache
    /// </summary>
    public class RequestCacheManager 
    {
        private static RequestCache instance = null;

        public static RequestCache Instance
        {
            get 
            {
                if (instance == null)
                {
                    // Threads racing past the null check each construct a RequestCache, yet only
                    // the first is kept; later ones are discarded.
                    Interlocked.CompareExchange(ref instance, new RequestCache(), null);
                }
                return instance;
            }
        }
    } 
}
