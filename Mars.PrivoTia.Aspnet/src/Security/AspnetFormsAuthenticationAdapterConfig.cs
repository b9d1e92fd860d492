/*
 * Configuration type whose Assembler attribute routes building to the forms adapter assembler.
 */
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{
    [Assembler(typeof(AspnetFormsAuthenticationAdapterAssembler))]
    public class AspnetFormsAuthenticationAdapterConfig : AuthenticationAdapterConfig
    {
    }
}
