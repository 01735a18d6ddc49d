/*
 * Lazily creates one shared cache on the first read of Instance and returns that same object on
 * every later read, including reads from concurrent threads.
 */
using System.Threading;
using System.Web.Caching;

namespace MvcToolbox
{
    /// <summary>
    /// Provides access to a shared instance of MemoryCache.
    /// </summary>
    public class CacheManager
    {
        private static MemoryCache instance = null;

        public static MemoryCache Instance
        {
            get 
            {
                if (instance == null)
                {
                    // If several threads see null together, each builds a cache, but
                    // CompareExchange stores only the first; the others are dropped, so all
                    // callers get one instance.
                    Interlocked.CompareExchange(ref instance, new MemoryCache(), null);
                }
                return instance;
            }
        }

        public CacheManager()
        {
            
        }
    }
}
