/*
 * Builder step for the forms adapter: it ignores the context and configuration and returns a new
 * AspnetFormsAuthenticationAdapter on each call.
 */
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{
    public class AspnetFormsAuthenticationAdapterAssembler : IAssembler<IAuthenticationAdapter, AuthenticationAdapterConfig>
    {
        public IAuthenticationAdapter Assemble(IBuilderContext context, AuthenticationAdapterConfig objectConfiguration)
        {
            return new AspnetFormsAuthenticationAdapter();
        }

    }
}
