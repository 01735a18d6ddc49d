using System.Collections.Concurrent;

namespace MvcToolbox
{
    /// <summary>
    /// Holds its entries for the life of the application domain; safe for concurrent requests.
    /// </summary>
    public class MemoryCache
    {
        private readonly ConcurrentDictionary<string, object> entries = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Returns the value stored under the key, or null when the key is absent.
        /// </summary>
        public object Get(string key)
        {
            object value;
            return entries.TryGetValue(key, out value) ? value : null;
        }

        public void Set(string key, object value)
        {
            entries[key] = value;
        }

        public void Remove(string key)
        {
            object value;
            entries.TryRemove(key, out value);
        }
    }
}
