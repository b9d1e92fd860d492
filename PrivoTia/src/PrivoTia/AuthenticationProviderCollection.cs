/*
 * Wraps a private list of authentication providers, filled by the constructor and by internal Add
 * calls, and enumerates them in insertion order through both the generic and non-generic
 * interfaces.
 */
using System;
using System.Collections.Generic;

using PrivoTia.ObjectBuilder;
using PrivoTia.Security;

namespace PrivoTia
{
    /// <summary>
    /// Only internal code can add providers after construction.
    /// </summary>
    public class AuthenticationProviderCollection : IEnumerable<IAuthenticationProvider>
    {
        private List<IAuthenticationProvider> _InnerList = new List<IAuthenticationProvider>();

        /// <summary>
        /// The providers are copied in the order given. A null argument makes the foreach throw
        /// NullReferenceException.
        /// </summary>
        public AuthenticationProviderCollection(IList<IAuthenticationProvider> providers)
        {
            foreach (IAuthenticationProvider p in providers)
            {
                this.Add(p);
            }
        }

        [Obsolete]
        public IAuthenticationProvider GetAuthenticationProvider(string credentialType, string tag)
        {
            // Always returns null.
            return null;
        }
        private bool CheckTag(string tagOfProvider, string tagToAuthenticate)
        {
            // An empty or null requested tag matches any provider.
            if (string.IsNullOrEmpty(tagToAuthenticate))
                return true;

            // Case-insensitive comparison: "Web" matches "web".
            return (String.Compare(tagOfProvider, tagToAuthenticate, true) == 0);
        }

        internal void Add(IAuthenticationProvider provider)
        {
            // Nothing here checks for null or duplicates, so the same provider can be listed
            // twice.
            _InnerList.Add(provider);
        }

        #region IEnumerable<IAuthenticationProvider> 成員

        public IEnumerator<IAuthenticationProvider> GetEnumerator()
        {
            // The list's enumerator throws InvalidOperationException if Add runs during
            // enumeration.
            return _InnerList.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成員

        /// <summary>
        /// This uses the same list, so both enumerators see identical contents.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _InnerList.GetEnumerator();
        }

        #endregion
    }
}
