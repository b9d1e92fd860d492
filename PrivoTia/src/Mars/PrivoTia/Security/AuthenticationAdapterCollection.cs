/*
 * Read-only enumerable of authentication adapters, copied from the given list at construction. The
 * original order is kept, and later changes to the source list do not reach it.
 */
using System.Collections;
using System.Collections.Generic;
namespace Mars.PrivoTia.Security
{
    public class AuthenticationAdapterCollection : IEnumerable<IAuthenticationAdapter>
    {
        private List<IAuthenticationAdapter> _List = new List<IAuthenticationAdapter>();
        public AuthenticationAdapterCollection(IList<IAuthenticationAdapter> list)
        {
            foreach (IAuthenticationAdapter item in list)
            {
                _List.Add(item);
            }
        }

        public IEnumerator<IAuthenticationAdapter> GetEnumerator()
        {
            return _List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _List.GetEnumerator();
        }
    }
}
