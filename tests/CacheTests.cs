/*
 * Checks both caches through their shared instances. The application cache is expected to hold a
 * value until it is removed. The request cache is expected to keep a separate set of values for
 * each HttpContext that is current.
 */
using System.Web;
using MvcToolbox.Example;
using Xunit;

namespace MvcToolbox.Tests
{
    public class CacheTests
    {
        [Fact]
        public void CacheManagerKeepsValuesUntilRemoved()
        {
            CacheManager.Instance.Set("key", "value");

            Assert.Equal("value", CacheManager.Instance.Get("key"));
            CacheManager.Instance.Remove("key");
            Assert.Null(CacheManager.Instance.Get("key"));
        }

        [Fact]
        public void RequestCacheManagerKeepsValuesPerRequest()
        {
            var first = Host.CreateHttpContext();
            try
            {
                HttpContext.Current = first;
                RequestCacheManager.Instance.Set("key", "value");
                Assert.Equal("value", RequestCacheManager.Instance.Get("key"));

                // A fresh context has no entries, so the value set under the first context is not
                // visible here.
                HttpContext.Current = Host.CreateHttpContext();
                Assert.Null(RequestCacheManager.Instance.Get("key"));

                // Switching back to the first context makes its entry visible again, which is why
                // Remove can act on it.
                HttpContext.Current = first;
                RequestCacheManager.Instance.Remove("key");
                Assert.Null(RequestCacheManager.Instance.Get("key"));
            }
            finally
            {
                // Resets the context so later tests start with none current.
                HttpContext.Current = null;
            }
        }
    }
}
