/*
 * Keeps authentication providers in the order they were added and picks one for a credential. A
 * provider must match the credential type, compared without regard to case. Among those, the first
 * whose tag also matches wins; otherwise the first type match is used, or null when none matches.
 */
using System.Collections.Generic;
using Mars.PrivoTia.Security;
namespace Mars.PrivoTia
{
    public class AuthenticationProviderCollection
    {
        List<IAuthenticationProvider> _InnerList = new List<IAuthenticationProvider>();

        public AuthenticationProviderCollection(IList<IAuthenticationProvider> providers)
        {
            foreach (IAuthenticationProvider p in providers)
            {
                this.Add(p);
            }
        }

        /// <summary>
        /// Example: with providers (Forms, tag A) and (forms, tag B), asking for ("FORMS", "b")
        /// skips the first and returns the second. Asking for ("FORMS", "c") returns the first.
        /// </summary>
        public IAuthenticationProvider GetAuthenticationProvider(string credentialType,string tag)
        {
            List<IAuthenticationProvider> candidates = new List<IAuthenticationProvider>();
            foreach (IAuthenticationProvider provider in _InnerList)
            {
                if (string.Compare(credentialType,provider.CredentialType,true)==0)
                {
                    bool isTagEqual = this.CheckTag(provider.Tag, tag);
                    if (isTagEqual)
                    {
                        return provider;
                    }
                    // Type matches whose tag differs are kept in list order, so candidates[0] is
                    // the earliest one.
                    candidates.Add(provider);
                }
            }
            if (candidates.Count > 0)
            {
                return candidates[0];
            }
            return null;
        }

        private bool CheckTag(string tagOfProvider,string tagToAuthenticate)
        {
            return string.Compare(tagOfProvider, tagToAuthenticate, true) == 0;
        }

        internal void Add(IAuthenticationProvider provider)
        {
            _InnerList.Add(provider);
        }
    }
}
