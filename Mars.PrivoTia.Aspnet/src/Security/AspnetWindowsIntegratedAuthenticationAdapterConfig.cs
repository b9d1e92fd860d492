/*
 * Configuration type whose Assembler attribute sends building to the Windows integrated adapter
 * assembler.
 */
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{
    [Assembler(typeof(AspnetWindowsIntegratedAuthenticationAdapterAssembler))]
    public class AspnetWindowsIntegratedAuthenticationAdapterConfig : AuthenticationAdapterConfig
    {
    }

}
