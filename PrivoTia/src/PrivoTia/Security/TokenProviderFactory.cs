/*
 * Closes AssemblerBasedObjectFactory over ITokenProvider and TokenProviderConfig, adding no
 * members.
 */
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    public class TokenProviderFactory : AssemblerBasedObjectFactory<ITokenProvider, TokenProviderConfig>
    {
    }
}
