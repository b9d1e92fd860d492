/*
 * Builder step for the Windows integrated adapter: it ignores the context and configuration and
 * returns a new AspnetWindowsIntegratedAuthenticationAdapter each time.
 */
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{
    public class AspnetWindowsIntegratedAuthenticationAdapterAssembler : IAssembler<IAuthenticationAdapter, AuthenticationAdapterConfig>
    {
        public IAuthenticationAdapter Assemble(IBuilderContext context, AuthenticationAdapterConfig objectConfiguration)
        {
            return new AspnetWindowsIntegratedAuthenticationAdapter();
        }

    }
}
