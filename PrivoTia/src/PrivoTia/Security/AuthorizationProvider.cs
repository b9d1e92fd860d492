using Mars.PrivoTia.Config;
using Mars.PrivoTia.Security.Claims;

namespace PrivoTia.Security
{
    /// <summary>
    /// Base of the providers that grant claims to a user.
    /// </summary>
    public abstract class AuthorizationProvider : IAuthorizationProvider
    {
        public abstract ClaimObject[] AuthorizeIdentityRights(string userId);
    }

    public class AuthorizationProviderConfig : NameTypeConfigElement
    {
    }
}
