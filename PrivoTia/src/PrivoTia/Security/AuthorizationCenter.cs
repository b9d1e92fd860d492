/*
 * Collects authorization claims for a user from every configured authorization provider and
 * returns them as one ClaimSet; both public overloads first reduce the identity to a user id
 * string.
 */
using System.Collections.Generic;

namespace PrivoTia.Security
{
    public class AuthorizationCenter
    {

        private AuthorizationProviderCollection _Providers;
        public AuthorizationCenter(Mars.PrivoTia.Security.AuthorizationConfig config, IdentityMapperCollection mappers)
        {
			// One provider is created per configuration entry, in configuration order, which is
			// also the order in which their claims appear.
			List<IAuthorizationProvider> providers = new List<IAuthorizationProvider>();
			AuthorizationProviderFactory factory = new AuthorizationProviderFactory();
			foreach (AuthorizationProviderConfig pConfig in config.Providers)
			{
				providers.Add(factory.Create(null,pConfig));
			}
            _Providers = new AuthorizationProviderCollection(providers);
        }


        public ClaimSet GetUserClaimSet(UserIdentity userIdentity)
        {
            return this.GetUserClaimSet(userIdentity.Id);
        }

        public ClaimSet GetUserClaimSet(PrivoTiaIdentity identity)
        {
            return this.GetUserClaimSet(identity.UserId);
        }

        private ClaimSet GetUserClaimSet(string userId)
        {
            // Claims are appended provider by provider with no merging, so duplicates are kept;
            // for example, two claims from the first provider and one from the second give a set
            // of three, the first provider's first. With no providers the set is empty.
            List<ClaimObject> claims = new List<ClaimObject>();
            foreach (var provider in _Providers)
            {
                claims.AddRange(provider.AuthorizeIdentityRights(userId));
            }
            return new ClaimSet(claims);
        }
    }
}
