/*
 * Config class for the Windows authentication adapter. Its Assembler attribute points to an
 * assembler that returns a new WindowsAuthenticationAdapter and ignores both the context and the
 * config values.
 */
using System.Security.Principal;
using Mars.PrivoTia.Security;
namespace Mars.PrivoTia.Security
{
    using PrivoTia.ObjectBuilder;
    [Assembler(typeof(WindowsAuthenticationAdapterAssembler))]
    public class WindowsAuthenticationAdapterConfig : AuthenticationAdapterConfig
    {
    }

    public class WindowsAuthenticationAdapterAssembler : IAssembler<IAuthenticationAdapter, AuthenticationAdapterConfig>
    {


        public IAuthenticationAdapter Assemble(IBuilderContext context, AuthenticationAdapterConfig objectConfiguration)
        {
            return new WindowsAuthenticationAdapter();
        }
    }
}
