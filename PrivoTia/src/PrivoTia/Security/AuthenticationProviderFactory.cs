/*
 * Closes AssemblerBasedObjectFactory over IAuthenticationProvider and
 * AuthenticationProviderConfig, adding no members.
 */
using PrivoTia.ObjectBuilder;
namespace PrivoTia.Security
{
    public class AuthenticationProviderFactory : AssemblerBasedObjectFactory<IAuthenticationProvider, AuthenticationProviderConfig>
    {
    }
}
