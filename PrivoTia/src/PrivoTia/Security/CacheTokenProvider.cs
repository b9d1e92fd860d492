using System;
using System.Security.Cryptography;
using Mars.PrivoTia.Caching;

namespace PrivoTia.Security
{
    /// <summary>
    /// Issues random tokens and remembers the identity of each in the login cache.
    /// </summary>
    public class CacheTokenProvider : ITokenProvider
    {
        private readonly ICacheManager _LoginCache = new LoginCacheManager();

        public string GenerateToken(PrivoTiaIdentity identity)
        {
            byte[] bytes = new byte[32];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            string token = BitConverter.ToString(bytes).Replace("-", string.Empty);
            _LoginCache.Add(token, identity);
            return token;
        }

        /// <summary>
        /// Null for a token this provider did not issue.
        /// </summary>
        public PrivoTiaIdentity GetIdentitybyToken(string token)
        {
            return _LoginCache.GetData(token) as PrivoTiaIdentity;
        }
    }
}
