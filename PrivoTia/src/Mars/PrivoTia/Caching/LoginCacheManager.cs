using System.Collections.Generic;

namespace Mars.PrivoTia.Caching
{
    public interface ICacheManager
    {
        void Add(string key, object value);

        /// <summary>
        /// Null for an unknown key.
        /// </summary>
        object GetData(string key);
    }

    /// <summary>
    /// Keeps the signed-in users by their token, in memory.
    /// </summary>
    public class LoginCacheManager : ICacheManager
    {
        private readonly Dictionary<string, object> _Items = new Dictionary<string, object>();

        public void Add(string key, object value)
        {
            lock (_Items)
            {
                _Items[key] = value;
            }
        }

        public object GetData(string key)
        {
            object value;
            lock (_Items)
            {
                _Items.TryGetValue(key, out value);
            }
            return value;
        }
    }
}
