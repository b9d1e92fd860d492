/*
 * Closes AssemblerBasedObjectFactory over IAuthenticationAdapter and AuthenticationAdapterConfig,
 * adding no members.
 */
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    public class AuthenticationAdapterFactory : AssemblerBasedObjectFactory<IAuthenticationAdapter, AuthenticationAdapterConfig>
    {
    }
}
