/*
 * Creates IAuthenticationProvider instances from provider configs through the assembler-based base
 * factory.
 */
namespace Mars.PrivoTia.Security
{
    using Mars.PrivoTia.ObjectBuilder;
    public class AuthenticationProviderFactory : AssemblerBasedObjectFactory<IAuthenticationProvider, AuthenticationProviderConfig>
    {

    }
}
