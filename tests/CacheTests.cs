using System.IO;
using System.Web;
using Xunit;

namespace MvcToolbox.Tests
{
    public class CacheTests
    {
        private static HttpContext NewRequest()
        {
            return new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        }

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
            var first = NewRequest();
            try
            {
                HttpContext.Current = first;
                RequestCacheManager.Instance.Set("key", "value");
                Assert.Equal("value", RequestCacheManager.Instance.Get("key"));

                HttpContext.Current = NewRequest();
                Assert.Null(RequestCacheManager.Instance.Get("key"));

                HttpContext.Current = first;
                RequestCacheManager.Instance.Remove("key");
                Assert.Null(RequestCacheManager.Instance.Get("key"));
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
