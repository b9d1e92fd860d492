/*
 * Creates ITokenProvider instances from token provider configs through the assembler-based base
 * factory.
 */
namespace Mars.PrivoTia.Security
{
    using Mars.PrivoTia.ObjectBuilder;
    public class TokenProviderFactory : AssemblerBasedObjectFactory<ITokenProvider, TokenProviderConfig>
	{
   
	}

}
