/*
 * Read-only enumerable over authorization providers, filled once at construction and iterated by
 * AuthorizationCenter.
 */
using System.Collections.Generic;

namespace PrivoTia.Security
{
    public class AuthorizationProviderCollection : IEnumerable<IAuthorizationProvider>
    {
        public AuthorizationProviderCollection(IList<IAuthorizationProvider> list) 
        {
            // Items are copied into the private list, so later changes to the caller's list do not
            // affect this collection; _List is already set because field initializers run before
            // the constructor body.
            foreach (var item in list)
            {
                _List.Add(item);
            }
        }

        #region IEnumerable<IAuthorizationProvider> 成員

        private List<IAuthorizationProvider> _List = new List<IAuthorizationProvider>();
        public IEnumerator<IAuthorizationProvider> GetEnumerator()
        {
            return _List.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成員

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _List.GetEnumerator();
        }

        #endregion
    }
}
