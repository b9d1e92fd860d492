using PrivoTia.ObjectBuilder;
using PrivoTia.Config;

namespace PrivoTia.Security
{
    /// <summary>
    /// Factory of custom authorization provider
    /// </summary>
    public class AuthorizationProviderFactory : AssemblerBasedObjectFactory<IAuthorizationProvider, AuthorizationProviderConfig>
    {
    }
}
